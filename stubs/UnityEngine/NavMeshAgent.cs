// Stand-in for Unity: a navmesh agent on open ground, moved by the physics step.
namespace UnityEngine.AI;

public class NavMeshAgent : Behaviour
{
    public float speed;
    public Vector3 destination;

    public bool Warp(Vector3 newPosition)
    {
        transform.position = newPosition;
        return true;
    }
}
