/*
 * Deals damage to colliders tagged Damagable on trigger contact. Bullets find Health on the hit
 * object or a parent, destroy themselves on a hit, and expire two seconds after Start. Non-bullets
 * use Health on the hit object itself and stay alive.
 */
using System.Collections;
using UnityEngine;

public class DamageDealler : MonoBehaviour
{
    [SerializeField] float damage;
    [SerializeField] bool isBullet;

    private void Start()
    {
        if (isBullet) 
        {
            StartCoroutine(Selfdestruct());
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.CompareTag("Damagable")) 
        {
            if (isBullet)
            {
                collision.gameObject.GetComponentInParent<Health>().TakeDamage(damage);
                Destroy(gameObject);
            }
            else 
            {
                collision.gameObject.GetComponent<Health>().TakeDamage(damage);
            }
        }
    }

    private IEnumerator Selfdestruct() 
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
