// Stand-in for Unity: plain values, attributes and static settings.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }
}

public struct Quaternion
{
    public static readonly Quaternion identity = new Quaternion();
}

public class SerializeField : Attribute
{
}

public class RequireComponent : Attribute
{
    public RequireComponent(Type requiredComponent)
    {
    }
}

public static class Random
{
    public static float Range(float minInclusive, float maxInclusive)
    {
        // NextDouble stays below 1, so maxInclusive itself never comes back here, unlike Unity's
        // float Range.
        return minInclusive + (float)System.Random.Shared.NextDouble() * (maxInclusive - minInclusive);
    }
}

public static class Time
{
    public static float timeScale = 1;
}

public static class Application
{
    public static bool quitting;

    public static void Quit()
    {
        quitting = true;
    }
}

public static class Input
{
    public static Dictionary<string, float> axes = new Dictionary<string, float>();
    public static HashSet<string> buttons = new HashSet<string>();
    public static Vector3 mousePosition;

    public static float GetAxis(string axisName)
    {
        // The value comes back exactly as set, without the smoothing Unity applies to keyboard
        // axes.
        return axes.GetValueOrDefault(axisName);
    }

    public static bool GetButtonDown(string buttonName)
    {
        return buttons.Contains(buttonName);
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}
