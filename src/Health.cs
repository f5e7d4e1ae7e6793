/*
 * Tracks hit points for the player or an enemy and forwards hit and death events to
 * DeathController.
 */
using UnityEngine;
using System.Collections;

public class Health : MonoBehaviour
{
    [SerializeField] float health;
    bool invincible;
    float startHealth;

    AudioSource audioSource;
    DeathController deathController;
    void Start()
    {
        audioSource = GetComponentInChildren<AudioSource>();
        deathController = GetComponent<DeathController>();
    }


    /// <summary>
    /// Records the health value at enable time. A lethal hit restores this value, so a pooled enemy
    /// returns at full health.
    /// </summary>
    private void OnEnable() 
    {
        startHealth = health;
    }

    /// <summary>
    /// Heals only if the result stays at or below 3. At 2.5, adding 1 is refused outright rather
    /// than capped.
    /// </summary>
    public void AddHealth(float addedAmount) 
    {
        if (health + addedAmount <= 3)
        { 
        health += addedAmount;
        }
    }

    /// <summary>
    /// A hit that would leave zero or less is lethal. For example, 1 damage at 1 health restores
    /// startHealth and calls Die, with no hurt sound.
    /// </summary>
    public void TakeDamage(float damage) 
    {
        if (!invincible)
        {
            if (health - damage > 0)
            {
                health -= damage;
                audioSource.Play();
                deathController.TakeDamage();
            }
            else {
                health = startHealth;
                deathController.Die();
            }
        }
    }

    /// <summary>
    /// Started by name from DeathController; blocks all damage for 1.4 seconds.
    /// </summary>
    IEnumerator Invincibility()
    {
        invincible = true;
        yield return new WaitForSeconds(1.4f);
        invincible = false;
    }

    public float GetHealth() {
        return health;
    }

    public bool GetInvincibility()
    {
        return invincible;
    }
}
