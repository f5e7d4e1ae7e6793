/*
 * Applies the stored Music and Sound mixer values at Start, and saves any volume to PlayerPrefs
 * under its group name immediately.
 */
using UnityEngine;
using UnityEngine.Audio;

public class VolumeSaver : MonoBehaviour
{
    [SerializeField] AudioMixer audioMixer;

    private void Start()
    {
        audioMixer.SetFloat("Music",PlayerPrefs.GetFloat("Music"));
        audioMixer.SetFloat("Sound", PlayerPrefs.GetFloat("Sound"));
    }

    public void SaveSound(string groupName, float value) 
    {
        PlayerPrefs.SetFloat(groupName,value);
        PlayerPrefs.Save();
    }
}
