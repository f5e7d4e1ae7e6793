// Stand-in for Unity: plain physics on open ground, the plane y = 0, stepped by the frame while time runs.
using System;
using System.Collections.Generic;
using UnityEngine.AI;

namespace UnityEngine;

public enum ForceMode
{
    Force,
    Impulse
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float drag;
    public float mass = 1;

    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
    {
        velocity = velocity + force * ((mode == ForceMode.Impulse ? 1 : 0.02f) / mass);
    }
}

public class Collider : Behaviour
{
}

public class SphereCollider : Collider
{
    public float radius = 0.5f;
}

public class Camera : Component
{
    public float orthographicSize;
    public int pixelWidth, pixelHeight;

    public Ray ScreenPointToRay(Vector3 pos)
    {
        float unit = 2 * orthographicSize / pixelHeight;
        Vector3 offset = new Vector3((pos.x - pixelWidth / 2f) * unit, 0, (pos.y - pixelHeight / 2f) * unit);
        return new Ray(transform.position + offset, new Vector3(0, -1, 0));
    }
}

public struct Ray
{
    public Vector3 origin, direction;

    public Ray(Vector3 origin, Vector3 direction)
    {
        this.origin = origin;
        this.direction = direction;
    }
}

public struct RaycastHit
{
    public Vector3 point;
}

public static class Physics
{
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
        // Every downward ray hits the plane y = 0 wherever it points, whereas Unity's Raycast
        // reports only hits on colliders.
        hitInfo = new RaycastHit { point = ray.origin + ray.direction * (ray.origin.y / -ray.direction.y) };
        return ray.direction.y < 0;
    }

    internal static void Step()
    {
        foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
        {
            body.transform.position += body.velocity * 0.02f;
            body.velocity = body.velocity * Math.Max(0, 1 - body.drag * 0.02f);
        }
        foreach (NavMeshAgent agent in Object.FindObjectsOfType<NavMeshAgent>())
        {
            if (agent.enabled)
            {
                float left = Vector3.Distance(agent.destination, agent.transform.position);
                agent.transform.position += (agent.destination - agent.transform.position) * Math.Min(1, agent.speed * 0.02f / left);
            }
        }
        HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
        SphereCollider[] all = Object.FindObjectsOfType<SphereCollider>();
        for (int i = 0; i < all.Length; i++)
        {
            for (int j = i + 1; j < all.Length; j++)
            {
                SphereCollider a = all[i], b = all[j];
                bool live = a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;
                if (!live || a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null
                    || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                {
                    continue;
                }
                // Only OnTriggerEnter is sent, to any overlapping pair of spheres where one has a
                // Rigidbody; Unity also needs isTrigger and sends stay and exit messages.
                if (now.Add((a, b)) && !touching.Contains((a, b)))
                {
                    Engine.Send(a.gameObject, "OnTriggerEnter", b);
                    Engine.Send(b.gameObject, "OnTriggerEnter", a);
                }
            }
        }
        touching = now;
    }
}
