/*
 * Finds the Player-tagged object once in Start, then each frame eases toward a point behind and
 * above it and faces it. Without a Player it never moves.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    private Transform _target;

    public float distance;
    public float height;

    [Range(0, 1)]
    public float smoothness = 0.1f;

    private Vector3 _velocity = Vector3.zero;


    // Use this for initialization
    void Start()
    {
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            _target = player.transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (_target != null)
        {
            // The offset uses world axes, not the target's facing: distance back along -Z and
            // height up along +Y.
            Vector3 newpos = _target.position - Vector3.forward * distance + Vector3.up * height;
            // smoothness is SmoothDamp's approximate time in seconds to reach the goal.
            transform.position = Vector3.SmoothDamp(transform.position, newpos, ref _velocity, smoothness);
            transform.LookAt(_target);
        }
    }
}
