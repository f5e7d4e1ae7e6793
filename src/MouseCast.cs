/*
 * Each frame, moves the look target to the point under the mouse cursor using a camera raycast. If
 * nothing is hit, the target stays where it was. PauseButton toggles disabled.
 */
using UnityEngine;
public class MouseCast : MonoBehaviour
{
    [SerializeField] GameObject lookTarget;
    [SerializeField] Camera cam;
    public bool disabled;

    void Update()
    {
        if (!disabled)
        {
            Ray castPoint = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(castPoint, out hit))
            {
                lookTarget.transform.position = hit.point;
            }
        }
   
    }
}
