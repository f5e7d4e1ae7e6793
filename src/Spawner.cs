/*
 * Builds the enemy pools in Awake. For each entry, it instantiates count copies of the prefab
 * under the entry's parent, links each copy to that parent's WaveMaker and deactivates it. It then
 * asks that WaveMaker to start a wave.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Spawnables {
    public int count;
    public GameObject prefab;
    public GameObject parent;
}

public class Spawner : MonoBehaviour
{
    [SerializeField] List<Spawnables> spawnables = null;
    [SerializeField] List<GameObject> spawnablesOnScene = null;

    private void Awake()
    {

        for (int i = 0; i < spawnables.Count; i++)
        {

            for (int j = 0; j < spawnables[i].count; j++)
            {
                GameObject spawned = Instantiate(spawnables[i].prefab);
                spawnablesOnScene.Add(spawned);
                spawned.transform.parent = spawnables[i].parent.transform;
                // The link must come before SetActive(false), because the resulting OnDisable
                // reports to the WaveMaker.
                spawned.GetComponent<EnemyController>().SetWaveMaker(spawnables[i].parent.GetComponent<WaveMaker>());
                spawned.SetActive(false);
            }
            spawnables[i].parent.GetComponent<WaveMaker>().NewWave();
        }
    }
}
