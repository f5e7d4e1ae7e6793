// Stand-in for Unity: the frame that the host runs, script messages, coroutines and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public int frame;
        public double at;
    }

    static List<Routine> routines = new List<Routine>();
    static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
    internal static List<GameObject> doomed = new List<GameObject>();
    static int frame;
    static double time;

    public static void Frame()
    {
        frame++;
        time += 0.02 * Time.timeScale;
        for (int i = 0; i < GameObject.all.Count; i++)
        {
            foreach (MonoBehaviour b in Scripts(GameObject.all[i]))
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
        }
        if (Time.timeScale > 0)
        {
            // FixedUpdate and the physics step run exactly once per frame here, and not at all
            // while timeScale is zero; Unity instead runs FixedUpdate zero or more times per frame
            // to keep up with elapsed time.
            SendAll("FixedUpdate");
            Physics.Step();
        }
        SendAll("Update");
        foreach (Routine r in routines.ToArray())
        {
            if (!r.owner.gameObject.activeInHierarchy)
            {
                routines.Remove(r);
            }
            else if (frame >= r.frame && time >= r.at - 1e-6)
            {
                Step(r);
            }
        }
        Input.buttons.Clear();
        Sweep();
        if (SceneManager.next >= 0)
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                Object.Destroy(go);
            }
            Sweep();
            int index = SceneManager.next;
            SceneManager.next = -1;
            SceneManager.scenes[index]();
        }
    }

    static void Sweep()
    {
        // Destroyed objects are marked and dropped without any OnDestroy message, whereas Unity
        // sends OnDestroy to their scripts.
        foreach (GameObject go in doomed.SelectMany(d => d.Tree()).ToArray())
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            GameObject.all.Remove(go);
        }
        doomed.Clear();
    }

    internal static void Wake(GameObject root)
    {
        foreach (GameObject go in root.Tree().ToArray())
        {
            foreach (MonoBehaviour b in Scripts(go))
            {
                if (go.activeInHierarchy && !b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                bool live = go.activeInHierarchy && b.enabled;
                if (live != b.live)
                {
                    b.live = live;
                    Send(b, live ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    static MonoBehaviour[] Scripts(GameObject go)
    {
        return go.components.OfType<MonoBehaviour>().ToArray();
    }

    static void SendAll(string message)
    {
        foreach (MonoBehaviour b in GameObject.all.ToArray().SelectMany(Scripts))
        {
            if (b.live && b.started)
            {
                Send(b, message);
            }
        }
    }

    internal static void Send(GameObject go, string message, params object[] args)
    {
        foreach (MonoBehaviour b in Scripts(go))
        {
            Send(b, message, args);
        }
    }

    static void Send(MonoBehaviour b, string message, params object[] args)
    {
        try
        {
            Method(b.GetType(), message)?.Invoke(b, args);
        }
        catch (TargetInvocationException e)
        {
            Console.Error.WriteLine(e.InnerException);
        }
    }

    internal static MethodInfo Method(Type type, string name)
    {
        if (!methods.TryGetValue((type, name), out MethodInfo m))
        {
            m = methods[(type, name)] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        return m;
    }

    internal static void Run(MonoBehaviour owner, IEnumerator steps)
    {
        Routine r = new Routine { owner = owner, steps = steps };
        routines.Add(r);
        Step(r);
    }

    static void Step(Routine r)
    {
        bool more = false;
        try
        {
            more = r.steps.MoveNext();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
        }
        if (!more)
        {
            routines.Remove(r);
            return;
        }
        r.frame = frame + 1;
        r.at = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
    }
}
