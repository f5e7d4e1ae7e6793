/*
 * Launches a spawned bullet: it turns toward the aim target, then gets one impulse along the fire
 * point's forward direction, scaled by fireSpeed.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    [SerializeField] float fireSpeed;
    Rigidbody rigidBody;

    private void Awake()
    {
        rigidBody = GetComponent<Rigidbody>();
    }

    public void Shooted(Transform lookTarget,Transform originPos)
    {
        transform.LookAt(lookTarget.position);
        rigidBody.AddForce(originPos.forward * fireSpeed,ForceMode.Impulse);
    }
}
