using UnityEngine;

/// <summary>
/// Pickup that gives 50 ammo to the player that enters its trigger, then hides itself until its
/// parent spawner shows it again.
/// </summary>
public class AmmoAdder : MonoBehaviour
{
    ItemSpawner parentSpawner;

    private void Start()
    {
        parentSpawner = transform.parent.GetComponent<ItemSpawner>();
    }
    private void OnTriggerEnter(Collider other)
    {
        PlayerController player = other.gameObject.GetComponent<PlayerController>();
        if (player == null)
        {
            return;
        }
        player.AddAmmo(50);
        // Started by name on the spawner, so the coroutine keeps running after this object is
        // deactivated on the next line.
        parentSpawner.StartCoroutine("RespawnItem");
        gameObject.SetActive(false);
    }
}
