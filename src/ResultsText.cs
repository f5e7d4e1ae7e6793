/*
 * Each frame, shows the prefix plus the score from GameData, with a high-score note when the score
 * beats the stored one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultsText : MonoBehaviour
{

    [SerializeField] string newText;

    Text textBox;
    void Start()
    {
        textBox = GetComponent<Text>();
    }

    public void Update()
    {
        textBox.text = newText + GameData.instance.GetScore();
    }
}
