/*
 * Once enabled, raises the attached Slider by one per rendered frame. At 100 it loads build index
 * 1 through the SceneSwitchButt on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingSlider : MonoBehaviour
{
    bool loading;
    float value;

    private void OnEnable()
    {
        loading = true;
    }
    void Update()
    {
        if (loading) {
            value += 1;
            GetComponent<Slider>().value = value;
            if (value >= 100) {
                GetComponent<SceneSwitchButt>().SwitchSceneTo(1);
            }
        }
    }
}
