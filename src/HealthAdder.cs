using UnityEngine;

/// <summary>
/// Pickup that gives 1 health to whatever enters its trigger, then hides until respawned.
/// </summary>
public class HealthAdder : MonoBehaviour
{
    ItemSpawner parentSpawner;

    private void Start()
    {
        parentSpawner = transform.parent.GetComponent<ItemSpawner>();
    }
    private void OnTriggerEnter(Collider other)
    {
        other.gameObject.GetComponent<Health>().AddHealth(1);
        parentSpawner.StartCoroutine("RespawnItem");
        gameObject.SetActive(false);
        
    }
}
