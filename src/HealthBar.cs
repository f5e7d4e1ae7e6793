/*
 * Copies the linked Health value into this object's Slider every frame, so the slider's own range
 * sets the bar's scale.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    [SerializeField] Health hlth;
    UnityEngine.UI.Slider slider;
    void Start()
    {
        slider = GetComponent<UnityEngine.UI.Slider>();
    }

    void Update()
    {
        slider.value = hlth.GetHealth();
    }
}
