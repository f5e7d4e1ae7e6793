/*
 * Freezes or resumes game time and the MouseCast on this object together; enabling the object
 * unpauses.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{

    public void Pause() 
    {
        Time.timeScale = 0;
        GetComponent<MouseCast>().disabled = true;
    }

    public void Unpause()
    {
        Time.timeScale = 1;
        GetComponent<MouseCast>().disabled = false;
    }

    void OnEnable()
    {
        Unpause();
    }
}
