/*
 * Each frame, shows the prefix followed by the current static score.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour
{

    [SerializeField] string newText;

    Text textBox;
    void Start()
    {
        textBox = GetComponent<Text>();
    }

    void Update()
    {
        textBox.text = newText + GameData.score.ToString();
    }
}
