/*
 * Owns one respawnable pickup. Start replaces the prefab reference with a clone, parented to this
 * spawner and placed at its position. The collected pickup starts RespawnItem by name, which plays
 * sound and particles, waits secondsToRespawn, then shows the clone again.
 */
using System.Collections;
using UnityEngine;

public class ItemSpawner : MonoBehaviour
{
    [SerializeField] GameObject item;
    [SerializeField] float secondsToRespawn;

    ParticleSystem ps;
    AudioSource sfx;

    private void Start()
    {
        sfx = GetComponent<AudioSource>();
        item = Instantiate(item);
        item.transform.parent = this.transform;
        item.transform.position = transform.position;
        ps = GetComponent<ParticleSystem>();
    }

    IEnumerator RespawnItem()
    {
        sfx.Play();
        ps.Play();
        yield return new WaitForSeconds(secondsToRespawn);
        ps.Stop();
        item.gameObject.SetActive(true);
    }
}
