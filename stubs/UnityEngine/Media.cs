// Plain stand-in of the Unity engine: sound, animation and drawing keep their state only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Component
{
    private float _end;
    public AudioClip clip;
    public float pitch = 1;

    public bool isPlaying => Time.time < _end;

    public void Play() => _end = Time.time + (clip == null ? 0 : clip.length / pitch);
}

public class Animator : Component
{
    // Every trigger set, in order, for the host to read.
    public readonly List<string> triggers = new();

    public void SetTrigger(string name) => triggers.Add(name);
}

public class Material : Object
{
    private readonly Dictionary<string, Color> _colors = new();

    public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

    public Color GetColor(string name) => _colors.TryGetValue(name, out Color c) ? c : default(Color);

    public void SetColor(string name, Color value) => _colors[name] = value;
}

public class Renderer : Component
{
    public Material material = new();
}

public class MeshRenderer : Renderer { }

public class SpriteRenderer : Renderer
{
    public Sprite sprite;
}

public class Sprite : Object { }

public class TextMesh : Component
{
    public string text = string.Empty;
    public Color color;
}

public class Camera : Component
{
    public static Camera[] allCameras => Engine.Active<Camera>().Where(c => c.enabled).ToArray();
}
