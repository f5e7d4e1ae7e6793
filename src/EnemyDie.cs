/*
 * Plays an enemy's death and hit feedback; DeathController starts these coroutines by name.
 */
using System.Collections;
using UnityEngine;

public class EnemyDie : MonoBehaviour
{
    [SerializeField] int reward;
    ParticleSystem _particleSystem;
    EnemyNavMesh enemyNavMesh;
    SphereCollider sphereCollider;
    AudioSource audioSource;
    GameObject model;
    MeshRenderer modelMeshRenderer;

    private void Start()
    {
        _particleSystem = GetComponent<ParticleSystem>();
        enemyNavMesh = GetComponent<EnemyNavMesh>();
        sphereCollider = GetComponent<SphereCollider>();
        audioSource = GetComponent<AudioSource>();
        model = transform.GetChild(0).gameObject;
        modelMeshRenderer = model.GetComponent<MeshRenderer>();
    }

    /// <summary>
    /// Adds the reward to the shared score and at once hides the model and disables the sphere
    /// collider. After two seconds it deactivates the object, which lets the particles and sound
    /// finish first. The deactivation also makes EnemyController report the loss to its WaveMaker.
    /// </summary>
    public IEnumerator Die()
    {
        _particleSystem.Play();
        GameData.score += reward;
        model.SetActive(false);
        enemyNavMesh.enabled = true;
        sphereCollider.enabled = false;
        audioSource.Play();
        yield return new WaitForSeconds(2f);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the model's renderer for 0.15 seconds as hit feedback.
    /// </summary>
    public IEnumerator DamageFlickering() 
    {
        modelMeshRenderer.enabled = false;
        yield return new WaitForSeconds(0.15f);
        modelMeshRenderer.enabled = true;
    }
}
