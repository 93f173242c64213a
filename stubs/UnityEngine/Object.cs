// Plain stand-in of the Unity engine: objects, components and behaviours.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;

    public static void Destroy(Object obj, float t = 0) => Engine.Destroy((GameObject)obj, t);

    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

    public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();
}

public class Component : Object
{
    public bool enabled = true;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

    public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();

    public T GetComponentInParent<T>() where T : class
    {
        for (Transform t = transform; t != null; t = t.parent)
        {
            T found = t.GetComponent<T>();
            if (found != null) return found;
        }
        return null;
    }
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

public class ScriptableObject : Object { }

public class WaitForSeconds
{
    public readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class RequireComponent : Attribute
{
    public readonly Type type;

    public RequireComponent(Type type) => this.type = type;
}

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max) { }
}

public class CreateAssetMenuAttribute : Attribute
{
    public string fileName;
    public string menuName;
    public int order;
}

public class AsyncOperation
{
    public bool allowSceneActivation = true;
    public bool isDone { get; internal set; }
    public float progress => isDone ? 1 : 0.9f;
}
