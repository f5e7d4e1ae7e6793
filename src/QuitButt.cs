/*
 * Quits the application, first saving a beaten high score when save is set.
 */
using UnityEngine;

public class QuitButt : MonoBehaviour
{
    [SerializeField] bool save;

    public void quit()
    {
        if (save) 
        {
            GameData.instance.SaveData();
        }
        Application.Quit();
    }
}
