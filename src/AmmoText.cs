/*
 * Each frame, sets the Text on this object to the serialized prefix followed by the player's
 * current ammo count.
 */
using UnityEngine;
using UnityEngine.UI;

public class AmmoText : MonoBehaviour
{
    [SerializeField] string newText;
    [SerializeField] PlayerController playerController;

    Text textBox;
    void Start()
    {
        textBox = GetComponent<Text>();
    }

    void Update()
    {
        textBox.text = newText + playerController.AmmoGetter();
    }
}
