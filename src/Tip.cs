/*
 * Shows a pickup or drop-off icon while a collider belonging to an Interaction overlaps, and
 * clears it on exit. Interaction also calls Toggle directly after each grab or drop.
 */
using UnityEngine;

public class Tip : MonoBehaviour {

    public Sprite pickupTip;
    public Sprite dropoffTip;
    public SpriteRenderer iconObject;

    public void Toggle(Collider other) {
        var interaction = other.GetComponentInParent<Interaction>();
        if (interaction != null) {
            if (interaction.CanDropoff()) {
                iconObject.sprite = dropoffTip;
            } else if (interaction.CanPickup()) {
                iconObject.sprite = pickupTip;
            } else {
                iconObject.sprite = null;
            }
        }
        // Chimes only when an icon is showing; the AudioSource is optional.
        if (iconObject.sprite != null) {
            var audiosource = GetComponent<AudioSource>();
            if (audiosource != null) {
                audiosource.pitch = UnityEngine.Random.Range(0.95f, 1f);
                audiosource.Play();
            }
        }
    }
    void OnTriggerEnter(Collider other) {
        Toggle(other);
    }

    void OnTriggerExit(Collider other) {
        iconObject.sprite = null;
    }
}
