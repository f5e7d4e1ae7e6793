/*
 * Loads a scene by build index, first saving a beaten high score when save is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitchButt : MonoBehaviour
{
    [SerializeField] bool save;


    public void SwitchSceneTo(int  sceneBuildIndex)
    {
        if (save) 
        {
            GameData.instance.SaveData();
        }
        SceneManager.LoadScene(sceneBuildIndex);
    }
}
