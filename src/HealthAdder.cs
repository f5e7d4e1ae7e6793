using UnityEngine;

/// <summary>
/// Pickup that gives 1 health to whatever with health enters its trigger, then hides until
/// respawned.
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
        Health health = other.gameObject.GetComponent<Health>();
        if (health == null)
        {
            return;
        }
        health.AddHealth(1);
        parentSpawner.StartCoroutine("RespawnItem");
        gameObject.SetActive(false);
        
    }
}
