// Plain stand-in of the Unity engine: game objects and their hierarchy of positions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal bool kept;
    internal bool destroyed;
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.world.Add(this);
    }

    public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
        {
            if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
        }
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        component.name = name;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>() where T : class =>
        GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

    public static GameObject FindGameObjectWithTag(string tag) => Engine.world.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
        {
            Engine.Call(behaviour, methodName, value);
        }
    }
}

public class Transform : Component
{
    internal readonly List<Transform> children = new();
    private Transform _parent;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 forward = Vector3.forward;

    public Transform parent
    {
        get => _parent;
        set
        {
            Vector3 world = position;
            _parent?.children.Remove(this);
            _parent = value;
            _parent?.children.Add(this);
            position = world;
        }
    }

    public Vector3 position
    {
        get => _parent == null ? localPosition : _parent.position + localPosition;
        set => localPosition = _parent == null ? value : value - _parent.position;
    }

    public int childCount => children.Count;

    public void LookAt(Transform target) => forward = (target.position - position).normalized;
}
