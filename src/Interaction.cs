/*
 * Lets a character carry one object at a time. Interact grabs when empty hands and drops when
 * carrying, and _payload is the only state that decides which. Grabbing takes an object from the
 * "Pickups" layer inside the grabber sphere and parents it under carry. Dropping places it into a
 * free spot on the "Dropoffs" layer, throws it if no spot overlaps, or refuses if every
 * overlapping spot is taken. Every grab or drop then refreshes nearby Tip icons. Start must run
 * first, since the layer masks and AudioSource are set there.
 */
using System;
using UnityEngine;

public class Interaction : MonoBehaviour {

    public SphereCollider grabber;
    public Transform carry;

    private Transform _payload;
    private LayerMask _pickupLayers;
    private LayerMask _dropLayers;

    private AudioSource _audio;
    public AudioClip pickupSound;
    public AudioClip dropSound;
    public AudioClip connectSound;
    public AudioClip failSound;

    void Start () {
        _audio = GetComponent<AudioSource>();
        _pickupLayers = LayerMask.GetMask("Pickups");
        _dropLayers = LayerMask.GetMask("Dropoffs");
    }

    private void UpdateTips() {
        // A zero-distance sweep with no layer mask reports every collider touching the grabber
        // sphere, so any nearby Tip is refreshed.
        RaycastHit[] overlaps = Physics.SphereCastAll(grabber.transform.position, grabber.radius, grabber.transform.forward, 0);
        foreach (RaycastHit n in overlaps) {
            Tip tip = n.collider.GetComponent<Tip>();
            if (tip != null) {
                tip.Toggle(GetComponent<Collider>());
            }
        }
    }

    private void Grab() {
        // Trigger colliders count because of QueryTriggerInteraction.Collide, and the break below
        // keeps only the first hit.
        RaycastHit[] overlaps = Physics.SphereCastAll(grabber.transform.position, grabber.radius, grabber.transform.forward, 0, _pickupLayers, QueryTriggerInteraction.Collide);
        foreach (RaycastHit n in overlaps) {
            GameObject payload = n.collider.gameObject;
            payload.transform.parent = carry;
            payload.transform.localPosition = Vector3.zero;
            payload.transform.localRotation = Quaternion.identity;
            // Kinematic with gravity off so physics does not pull the object out of the carry
            // point.
            payload.GetComponent<Rigidbody>().isKinematic = true;
            payload.GetComponent<Rigidbody>().useGravity = false;

            GetComponentInParent<Animator>().SetTrigger("grab");

            _payload = payload.transform;
            Play(pickupSound);
            break;
        }
        // Runs after _payload changes, so Tips see the new state and switch between pickup and
        // drop-off icons.
        UpdateTips();
    }

    private void Drop() {

        RaycastHit[] overlaps = Physics.SphereCastAll(grabber.transform.position, grabber.radius, grabber.transform.forward, 0, _dropLayers, QueryTriggerInteraction.Collide);
        bool filled = false;
        foreach (RaycastHit n in overlaps) {
            GameObject spot = n.collider.gameObject;
            // A spot with any child counts as occupied; remembering that makes the drop fail
            // instead of throwing.
            if (spot.transform.childCount > 0) {
                filled = true;
                continue;
            }

            _payload.transform.parent = spot.transform;
            _payload.transform.localPosition = Vector3.zero;
            _payload.transform.localRotation = Quaternion.identity;
            _payload.GetComponent<Rigidbody>().isKinematic = true;
            _payload.GetComponent<Rigidbody>().useGravity = false;
            _payload.GetComponent<Collider>().enabled = true;
            _payload = null;
            Play(connectSound);

            break;
        }
        // Example: with no drop spot in reach, filled stays false and the object is thrown with a
        // forward impulse of 4. With only occupied spots in reach, the fail sound plays and the
        // object stays carried.
        if (_payload != null) {
            if (!filled) {
                _payload.transform.parent = null;
                _payload.GetComponent<Rigidbody>().isKinematic = false;
                _payload.GetComponent<Rigidbody>().useGravity = true;
                _payload.GetComponent<Collider>().enabled = true;
                _payload.GetComponent<Rigidbody>().AddForce(transform.forward * 4f, ForceMode.Impulse);
                _payload = null;
                Play(dropSound);
            } else {
                Play(failSound);
            }
        }
        UpdateTips();
    }
    
    public void Interact() {
        // Snaps the holder to y = 0 before the overlap checks.
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        if (_payload == null) {
            Grab();
        } else {
            Drop();
        }
    }

    private void Play(AudioClip clip) {
        _audio.clip = clip;
        // A slight random pitch between 0.95 and 1 keeps repeated sounds from sounding identical.
        _audio.pitch = UnityEngine.Random.Range(0.95f, 1f);
        _audio.Play();
    }

    public bool CanDropoff() {
        return (_payload != null);
    }

    public bool CanPickup() {
        return (_payload == null);
    }

    /// <summary>
    /// True only while carrying, the same as CanDropoff.
    /// </summary>
    public bool CanInteract() {
        return CanDropoff();
    }
}
