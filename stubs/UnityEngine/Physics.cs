// Plain stand-in of the Unity engine: colliders meet by distance, and nothing moves a body.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

public enum ForceMode { Force, Impulse }

public class Collider : Component
{
    public bool isTrigger;
}

public class SphereCollider : Collider
{
    public float radius = 0.5f;
}

public class Rigidbody : Component
{
    public bool isKinematic;
    public bool useGravity = true;
    public float mass = 1;
    public Vector3 velocity;

    public void AddForce(Vector3 force, ForceMode mode)
    {
        if (mode == ForceMode.Impulse) velocity += force * (1 / mass);
    }
}

public struct RaycastHit
{
    public Collider collider { get; internal set; }
}

public struct LayerMask
{
    private static readonly Dictionary<string, int> _layers = new();
    public int value;

    public static implicit operator int(LayerMask mask) => mask.value;

    public static implicit operator LayerMask(int value) => new LayerMask { value = value };

    // Each new name gets the next user layer.
    public static int NameToLayer(string layerName)
    {
        if (!_layers.TryGetValue(layerName, out int layer)) _layers[layerName] = layer = 8 + _layers.Count;
        return layer;
    }

    public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
}

public static class Physics
{
    public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance,
        int layerMask = -1, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) =>
        Engine.Active<Collider>().Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && Meets(c, origin, radius))
            .Select(c => new RaycastHit { collider = c }).ToArray();

    internal static float Radius(Collider c) => (c as SphereCollider)?.radius ?? 0;

    internal static bool Meets(Collider c, Vector3 point, float radius) => (c.transform.position - point).magnitude <= radius + Radius(c);
}
