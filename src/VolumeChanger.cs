/*
 * Binds this Slider to one exposed AudioMixer parameter. Start loads the value stored under
 * groupName into the slider, and each later change applies it to the mixer and saves it through
 * VolumeSaver.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class VolumeChanger : MonoBehaviour
{
    [SerializeField] AudioMixer masterMixer;
    [SerializeField] string groupName;

    [SerializeField] VolumeSaver volumeSaver;

    Slider currentSlider;
    // Start is called before the first frame update
    void Start()
    {
        currentSlider = this.gameObject.GetComponent<Slider>();
        currentSlider.value = PlayerPrefs.GetFloat(groupName);

        // The listener is added after the initial value is set, so loading that value does not
        // apply or save it again.
        currentSlider.onValueChanged.AddListener((float a)=>{SoundSet();});
    }

    public void SoundSet() 
    {
        masterMixer.SetFloat(groupName, currentSlider.value);
        volumeSaver.SaveSound(groupName, currentSlider.value);
    }
}
