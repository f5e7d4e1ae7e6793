/*
 * Reads the axes every frame and shoots on a Fire1 press. Movement is applied in FixedUpdate
 * because Move adds Rigidbody force, so the x and y fields carry input between the two.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerController))]
public class PlayerInput : MonoBehaviour
{
    PlayerController playerController;
    float x;
    float y;

    private void Awake()
    {
        playerController = GetComponent<PlayerController>();
    }

    void Update()
    {
         x = Input.GetAxis(GameData.HorizontalAxis);
         y = Input.GetAxis(GameData.VerticalAxis);

        if (Input.GetButtonDown("Fire1")) 
        {
            playerController.Shoot();
        }
    }

    private void FixedUpdate()
    {
        playerController.Move(x,y);
    }
}
