/*
 * Runs the ship's crisis cycle. Between crises downtimer counts down, from firsttime at first.
 * Crises are then taken in their configured order, and once those run out they are picked at
 * random. During a crisis, after a reading delay, the five consumers are checked against the
 * crisis's needed and forbidden flags. Holding them right runs down the handled timer, while the
 * unhandled timer runs regardless. Sound ticks deal damage when unhandled, damage levels are
 * announced through VoiceQueue, and zero health ends the game through the Player's Score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShipController : MonoBehaviour {

    public Consumer reactor;
    public Consumer shields;
    public Consumer weapons;
    public Consumer cryo;
    public Consumer helm;

    public dogtreath_giving dispenser;
    public Alert alert;

    public float health = 1;
    [Range(0.5f,1.5f)]
    public float damageScale = 1;

    public AudioClip crisisAvertedClip;

    public Crisis[] crises;

    public float firsttime = 120;
    public float downtime = 45;
    public AudioSource[] sources;

    private Queue<Crisis> _crises;
    private Crisis _crisis;
    float _soundtimer = 0;

    public float downtimer;      // The amount of time between crisies

    /// <summary>
    /// Handling time still needed before the crisis counts as averted.
    /// </summary>
    public float crisishandledtimer;

    /// <summary>
    /// Deadline that runs once the wait is over, whether handled or not.
    /// </summary>
    public float crisisunhandledtimer;

    public float waittime = 7; // DogCaptain needs a moment to read the console

    float _waittimer;            // Timer for delay before timers run down

    bool _wasHandling = false;

    private VoiceQueue _voice;

    public Response[] damageLevels;
    private Queue<Response> _damages;

    void Start () {
        // Levels are announced in array order, each only once, as health falls.
        _damages = new Queue<Response>(damageLevels);
        _voice = FindObjectOfType<VoiceQueue>();
        downtimer = firsttime;
        _crises = new Queue<Crisis>(crises);
        if (crises.Length == 0) {
            Debug.LogError("Ship needs at least one crisis.");
        }
    }

    private void StartCrisis() {
        // Durations are scaled by 0.7 to 1.5; a handledDuration of 10 gives 7 to 15 seconds.
        crisishandledtimer = _crisis.handledDuration * UnityEngine.Random.Range(0.7f,1.5f);
        crisisunhandledtimer = _crisis.unhandledDuration * UnityEngine.Random.Range(0.7f,1.5f);
        _waittimer = waittime;
        _wasHandling = false;
        _soundtimer = _crisis.soundInterval;
        alert.SetAlert(_crisis.alert, _crisis.message, _crisis.hint);
    }

    private void EndCrisis()
    {
        downtimer = downtime * UnityEngine.Random.Range(0.7f, 1.1f);
        // A handled timer at or below zero means the crisis was averted; otherwise the unhandled
        // deadline ended it.
        if (crisishandledtimer <= 0)
        {
            dispenser.AwardBiscuits(_crisis.treatsOnHandled);
            _voice.Play(crisisAvertedClip);
        }
        else {
            dispenser.AwardBiscuits(_crisis.treatsOnUnhandled);
        }
        alert.ClearAlert();
        _crisis = null;
    }

    private void ApplyCrisis() {
        _waittimer -= Time.deltaTime;
        if (_waittimer > 0) {
            return;
        }
        
        crisisunhandledtimer -= Time.deltaTime;

        // Handled only if every needed consumer is running and no forbidden one is.
        bool handled = true;
        handled &= (!_crisis.shieldsNeeded || shields.isConsuming);
        handled &= (!_crisis.weaponsNeeded || weapons.isConsuming);
        handled &= (!_crisis.helmNeeded || helm.isConsuming);
        handled &= (!_crisis.cryoNeeded || cryo.isConsuming);
        handled &= (!_crisis.reactorNeeded || reactor.isConsuming);

        handled &= (!_crisis.shieldsForbidden || !shields.isConsuming);
        handled &= (!_crisis.weaponsForbidden || !weapons.isConsuming);
        handled &= (!_crisis.helmForbidden || !helm.isConsuming);
        handled &= (!_crisis.cryoForbidden || !cryo.isConsuming);
        handled &= (!_crisis.reactorForbidden || !reactor.isConsuming);


        if (handled) {
            crisishandledtimer -= Time.deltaTime;
            _wasHandling = true;
        }
        else if (_wasHandling) {
            // Slide time when handled badly
            _waittimer += 2f;
            crisishandledtimer += 1;
            crisisunhandledtimer += 1;
            _wasHandling = false;
        }

        _soundtimer -= Time.deltaTime;
        if (_soundtimer < 0f)
        {
            AudioSource source = sources[UnityEngine.Random.Range(0, sources.Length)];
            AudioClip[] clips = handled ? _crisis.handledSounds : _crisis.unhandledSounds;
            // A single clip repeats at a steady interval and pitch; several clips get varied
            // timing and pitch.
            float variation = clips.Length == 1 ? 1f : Random.Range(0.5f, 1.5f);
            _soundtimer = _crisis.soundInterval * variation;
            source.pitch = clips.Length == 1 ? 1f : Random.Range(0.9f, 1.1f);
            source.clip = clips[Random.Range(0, clips.Length)];
            source.Play();
            foreach (Camera cam in Camera.allCameras)
            {
                // Every camera must carry a ScreenShake.
                cam.GetComponent<ScreenShake>().amplitude = handled ? 0.02f : _crisis.screenShake * Random.Range(0.5f, 1f);
            }
            if (!handled)
            {
                // Damage uses the interval just chosen for the next tick. Example: dps 0.01, scale
                // 1 and interval 5 cost 0.05 health, or 0.01 when shields run and are not
                // forbidden.
                if (shields.isConsuming && !_crisis.shieldsForbidden){health -= _crisis.dps * 0.2f * damageScale * _soundtimer;}
                else {health -= _crisis.dps * damageScale * _soundtimer;}
            } 
        }
    }

    void Update () {
        if (_crisis == null) {
            // Between crises
            downtimer -= Time.deltaTime;
            if (downtimer < 0) {
                if (_crises.Count > 0) {
                    _crisis = _crises.Dequeue();
                }
                else {
                    // Repeat crises
                    _crisis = crises[UnityEngine.Random.Range(0, crises.Length)];
                }
                StartCrisis();
            }
        }
        else {
            // In a crisis
            if (crisishandledtimer > 0 && (_crisis.neverEnds || crisisunhandledtimer > 0)) {
                ApplyCrisis();
            }
            else {
                EndCrisis();
            }
        }

        // Example: with 4 levels and health 0.6, 2.4 < 4 and 2.4 < 3 dequeue two announcements,
        // then 2.4 < 2 fails.
        while (health * damageLevels.Length < _damages.Count && _damages.Count > 0)
        {
            _voice.Play(_damages.Dequeue());
        }

        if (health <= 0)
        {
            Score score = GameObject.FindGameObjectWithTag("Player").GetComponent<Score>();
            // Needs a Player-tagged object with Score; disabling afterwards stops further Update
            // calls.
            score.Gameover(Score.Deaths.SHIP_DESTROYED);
            //End the game.
            enabled = false;
        }
    }
}
