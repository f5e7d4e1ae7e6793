/*
 * Moves, aims and shoots for the player. PlayerInput calls Move and Shoot, while FixedUpdate turns
 * the body toward the look target and feeds velocity to the animator.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField] float speeed;
    [SerializeField] Animator modelAnimator;
    [SerializeField] Transform lookTarget;
    [SerializeField] Bullet bullet;
    [SerializeField] Transform firePoint;
    int ammo = 50;
    float velocity;

    Rigidbody rigidBody;

    private void Start()
    {
        rigidBody = GetComponent<Rigidbody>();
    }
    private void FixedUpdate()
    {
        // Uses the player's own height, so the body only yaws and never tilts.
        transform.LookAt(new Vector3(lookTarget.position.x, transform.position.y, lookTarget.position.z));
        modelAnimator.SetFloat("velocity",velocity);
    }

    public void Move(float x, float y)
    {

        Vector3 force = new Vector3(x * speeed, 0, y * speeed);
        rigidBody.AddForce(force);
        // Input within 0.1 of zero on both axes counts as idle and sends 0 to the animator;
        // anything beyond sends 1.
        if (x > 0.1f || x < -0.1f || y > 0.1f || y < -0.1f)
        {       
            velocity = 1;
        }
        else
        {
            velocity = 0;
        }
    }

    /// <summary>
    /// Each shot spawns a bullet at the fire point and costs one ammo; at zero, nothing spawns.
    /// </summary>
    public void Shoot() 
    {
        if (ammo > 0) 
        {
            Instantiate(bullet, firePoint.position, Quaternion.identity).Shooted(lookTarget,firePoint);
            ammo --;
        }
    }
    public string AmmoGetter() 
    {
        return ammo.ToString();
    }

    public void  AddAmmo(int addedAmount) 
    {
        ammo += addedAmount;
    }
}
