// Stand-in for Unity: objects, game objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    static bool Dead(Object o)
    {
        return o is null || o.destroyed;
    }

    public static bool operator ==(Object a, Object b)
    {
        return ReferenceEquals(a, b) || Dead(a) && Dead(b);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }

    public static T Instantiate<T>(T original) where T : Object
    {
        return Clone(original, null);
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        // The rotation argument is ignored and the copy faces the default direction, whereas Unity
        // gives the copy the rotation passed in.
        return Clone(original, position);
    }

    static T Clone<T>(T original, Vector3? position) where T : Object
    {
        GameObject source = original as GameObject ?? (original as Component).gameObject;
        GameObject copy = source.Copy();
        copy.name = source.name + "(Clone)";
        copy.transform.local = position ?? source.transform.position;
        copy.transform.turn = position == null ? source.transform.yaw : 0;
        Engine.Wake(copy);
        return original is Component c ? copy.components[source.components.IndexOf(c)] as T : copy as T;
    }

    /// <summary>
    /// Only game objects can be passed here, whereas Unity's Destroy also accepts components and an
    /// optional delay in seconds.
    /// </summary>
    public static void Destroy(GameObject obj)
    {
        obj.SetActive(false);
        Engine.doomed.Add(obj);
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        return FindObjectsOfType<T>().FirstOrDefault();
    }

    public static T[] FindObjectsOfType<T>() where T : Object
    {
        return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }
}

public class GameObject : Object
{
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    bool active = true;
    public string tag;
    public Transform transform;

    public GameObject()
    {
        transform = new Transform { gameObject = this };
        all.Add(this);
    }

    public GameObject gameObject
    {
        get { return this; }
    }

    public bool activeSelf
    {
        get { return active; }
    }

    public bool activeInHierarchy
    {
        get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    public void SetActive(bool value)
    {
        active = value;
        Engine.Wake(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Engine.Wake(this);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T GetComponentInParent<T>()
    {
        T found = GetComponent<T>();
        if (found == null && transform.parent != null)
        {
            found = transform.parent.gameObject.GetComponentInParent<T>();
        }
        return found;
    }

    public static GameObject Find(string name)
    {
        return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    internal IEnumerable<GameObject> Tree()
    {
        return transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);
    }

    internal GameObject Copy()
    {
        GameObject copy = new GameObject { name = name, tag = tag, active = active };
        copy.transform.local = transform.local;
        copy.transform.turn = transform.turn;
        foreach (Component c in components)
        {
            Component d = (Component)Activator.CreateInstance(c.GetType());
            d.gameObject = copy;
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Field values are copied as they are, so a reference to another part of the
                    // source tree still points at the source. Unity's Instantiate redirects such
                    // references to the matching parts of the copy.
                    f.SetValue(d, f.GetValue(c));
                }
            }
            copy.components.Add(d);
        }
        foreach (Transform child in transform.children)
        {
            Transform t = child.gameObject.Copy().transform;
            t.up = copy.transform;
            copy.transform.children.Add(t);
        }
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public T GetComponentInChildren<T>()
    {
        return gameObject.Tree().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public bool CompareTag(string tag)
    {
        return gameObject.tag == tag;
    }
}

public class Behaviour : Component
{
    bool on = true;

    public bool enabled
    {
        get { return on; }
        set
        {
            on = value;
            Engine.Wake(gameObject);
        }
    }
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started, live;

    public void StartCoroutine(IEnumerator routine)
    {
        Engine.Run(this, routine);
    }

    public void StartCoroutine(string methodName)
    {
        StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
    }
}
