/*
 * Holds the run's score as a static field and the high score read from the PlayerPrefs key
 * "Score". Awake loads that value and sets score to zero on every instance, including a duplicate
 * that is about to be destroyed.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{
    public const string VerticalAxis = "Vertical";
    public const string HorizontalAxis = "Horizontal";

    public static int score;
    int highScore;
    public static GameData instance;

    /// <summary>
    /// Returns the singleton, finding an existing GameData or creating a new GameObject named
    /// GameData when none exists.
    /// </summary>
    public static GameData Instance {
        get 
        {
            if (instance == null) 
            {
                instance = FindObjectOfType<GameData>();
                if (instance == null) 
                {
                    var obj = new GameObject();
                    obj.name = typeof(GameData).Name;
                    instance = obj.AddComponent<GameData>();
                }
            }
        return instance;
        }
    }
    public virtual void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else {
            Destroy(gameObject);
        }
        LoadData();
        score = 0;
    }

    /// <summary>
    /// Writes the score only when it beats the high score loaded in Awake; the highScore field
    /// itself is not updated here.
    /// </summary>
    public void SaveData() 
    {
            if (score > highScore) 
            {
            PlayerPrefs.SetInt("Score", score);
            PlayerPrefs.Save();
            }
    }

    public void LoadData()
    {
        highScore = PlayerPrefs.GetInt("Score");
    }

    /// <summary>
    /// For example, a score of 12 against a high score of 10 gives "12 it's a new high score!!". An
    /// equal or lower score shows the number alone.
    /// </summary>
    public string GetScore() 
    {
        if (score > highScore)
        {
            return (score.ToString() + " it's a new high score!!");
        }
        else 
        {
            return score.ToString();
        }
    }
}
