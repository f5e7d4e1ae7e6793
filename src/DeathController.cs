/*
 * Sends damage and death events to the player or enemy handler. The role is chosen once in Start
 * by whether the GameObject is named exactly "Player". A hit on the player starts both the flicker
 * and Health's invincibility window, while enemies only flicker. Coroutines are started by name on
 * the handler components.
 */
using UnityEngine;

public class DeathController : MonoBehaviour
{
    bool isPlayer;
    PlayerDie playerDie;
    EnemyDie enemyDie;
    Health health;

    void Start()
    {
        if (gameObject.name == "Player") 
        {
            isPlayer = true;
            playerDie = GetComponent<PlayerDie>();
            health = GetComponent<Health>();
        }
        else
        {
            enemyDie = GetComponent<EnemyDie>();
        }
    }

    public void Die()
    {
        if (isPlayer)
        {
            playerDie.Die();
        }
        else 
        {
            enemyDie.StartCoroutine("Die");
        }
    }

    public void TakeDamage() 
    {
        if (isPlayer)
        {
            playerDie.StartCoroutine("DamageFlickering");
            health.StartCoroutine("Invincibility");
        }
        else 
        {
            enemyDie.StartCoroutine("DamageFlickering");
        }
    }
}
