/*
 * Resets a pooled enemy each time it is enabled by turning its collider on and showing its first
 * child model. On disable, it tells its WaveMaker that one fewer enemy is active, so SetWaveMaker
 * must run before the first disable.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    Collider thisCollider;
    WaveMaker waveMaker;
    GameObject model;
    private void Awake()
    {
        thisCollider = GetComponent<Collider>();
        model = transform.GetChild(0).gameObject;
    }

    private void OnEnable()
    {
        thisCollider.enabled = true;
        model.SetActive(true);
    }

    private void OnDisable()
    {
        waveMaker.LowerActiveChildCount(1);
    }

    public void SetWaveMaker(WaveMaker waveMakerInParent)
    {
        waveMaker = waveMakerInParent;

    }
}
