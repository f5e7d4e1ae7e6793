// Stand-in for Unity: plain sound, effect, render and animation parts whose state the host reads.
using System.Collections.Generic;

namespace UnityEngine;

public class AudioSource : Behaviour
{
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
    }
}

public class ParticleSystem : Component
{
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
    }

    public void Stop()
    {
        isPlaying = false;
    }
}

public class MeshRenderer : Behaviour
{
}

public class Animator : Behaviour
{
    Dictionary<string, float> values = new Dictionary<string, float>();

    public void SetFloat(string name, float value)
    {
        values[name] = value;
    }

    public float GetFloat(string name)
    {
        return values.GetValueOrDefault(name);
    }
}
