using UnityEngine;

[CreateAssetMenu(fileName = "Crisis", menuName = "Game/Crisis", order = 2)]
public class Crisis : ScriptableObject
{
    public AudioClip alert;
    public string message;
    public string hint;
    public float handledDuration;
    public float unhandledDuration;
    public float soundInterval;
    public int treatsOnHandled;
    public int treatsOnUnhandled;
    public bool reactorNeeded;
    public bool shieldsNeeded;
    public bool weaponsNeeded;
    public bool cryoNeeded;
    public bool helmNeeded;
    public bool reactorForbidden;
    public bool shieldsForbidden;
    public bool weaponsForbidden;
    public bool cryoForbidden;
    public bool helmForbidden;
    public bool neverEnds;
    public AudioClip[] handledSounds;
    public AudioClip[] unhandledSounds;
    public float screenShake;
    public float dps;
}
