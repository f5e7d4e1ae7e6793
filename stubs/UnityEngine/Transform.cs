// Stand-in for Unity: a position and a turn about the vertical axis, seen from above, in a tree of parents.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal Transform up;
    internal List<Transform> children = new List<Transform>();
    internal Vector3 local;
    internal float turn;

    internal float yaw
    {
        get { return (up == null ? 0 : up.yaw) + turn; }
    }

    public Vector3 position
    {
        get { return up == null ? local : up.position + Rotate(local, up.yaw); }
        set { local = up == null ? value : Rotate(value - up.position, -up.yaw); }
    }

    public Transform parent
    {
        get { return up; }
        set
        {
            Vector3 at = position;
            float facing = yaw;
            up?.children.Remove(this);
            up = value;
            up?.children.Add(this);
            turn = facing - (up == null ? 0 : up.yaw);
            position = at;
        }
    }

    public int childCount
    {
        get { return children.Count; }
    }

    public Vector3 forward
    {
        get { return Rotate(new Vector3(0, 0, 1), yaw); }
    }

    public Transform GetChild(int index)
    {
        return children[index];
    }

    public void LookAt(Vector3 worldPosition)
    {
        Vector3 to = worldPosition - position;
        if (to.x != 0 || to.z != 0)
        {
            // Only the turn about the vertical axis changes, ignoring height, while Unity's LookAt
            // also tilts toward the target.
            turn = (float)Math.Atan2(to.x, to.z) - (up == null ? 0 : up.yaw);
        }
    }

    static Vector3 Rotate(Vector3 v, float angle)
    {
        float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
        return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
    }
}
