/*
 * Each time the enemy is enabled, places it at a random point inside the min/max rectangle, then
 * steers its NavMeshAgent toward the object named "Player" every physics step.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyNavMesh : MonoBehaviour
{
    GameObject target;

    [SerializeField] float spawnRadius;
    [SerializeField] Vector2 min;
    [SerializeField] Vector2 max;

    NavMeshAgent agent;

    private void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
        target = GameObject.Find("Player");
    }

    private void OnEnable()
    {
        RerollPosition();
    }

    /// <summary>
    /// Warps to a random x/z point, using min.y and max.y as the z bounds. It retries recursively
    /// while the point falls within spawnRadius of the player.
    /// </summary>
    void RerollPosition()
    {
        agent.Warp(new Vector3(Random.Range(min.x, max.x), 0, Random.Range(min.y, max.y)));
        if (Vector3.Distance(transform.position, target.transform.position) < spawnRadius) 
        {
            RerollPosition();
        }
    }


    private void FixedUpdate()
    {
        agent.destination = target.transform.position;
    }
}
