/*
 * Starts this object's AudioSource and restores the saved music volume ("CurVol") and the global
 * sound volume ("Sound") into the sliders, both defaulting to 1. Each frame it writes the slider
 * values back to the AudioSource, AudioListener and PlayerPrefs. soundSlider is optional, while
 * MusicSlider must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeControl : MonoBehaviour
{

    public Slider MusicSlider, soundSlider;
    // Use this for initialization
    void Awake()
    {
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("CurVol", 1);
        MusicSlider.value = GetComponent<AudioSource>().volume;
        Debug.Log("No Slider Dectected");
        if (soundSlider)
        {
            // AudioListener.volume scales every sound in the game, not just this source.
            AudioListener.volume = PlayerPrefs.GetFloat("Sound", 1);
            soundSlider.value = AudioListener.volume;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // PlayerPrefs keys are set every frame, even when the slider value has not changed.
        VolumControl(MusicSlider.value);
        if (soundSlider)
        {
            SoundControl(soundSlider.value);
        }
    }

    public void VolumControl(float volumControl)
    {
        GetComponent<AudioSource>().volume = volumControl;

        PlayerPrefs.SetFloat("CurVol", volumControl);
    }

    public void SoundControl(float SoundControl)
    {
        AudioListener.volume = SoundControl;

        PlayerPrefs.SetFloat("Sound", SoundControl);
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.SetFloat("CurVol", GetComponent<AudioSource>().volume);
        // Save writes the keys to disk; the values set in Update are not guaranteed to persist
        // until this or a later save.
        PlayerPrefs.Save();

        PlayerPrefs.SetFloat("Sound", AudioListener.volume);
        PlayerPrefs.Save();


        PlayerPrefs.Save();
    }
}
