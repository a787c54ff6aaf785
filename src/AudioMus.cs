using UnityEngine;
using UnityEngine.UI;

public class AudioMus : MonoBehaviour
{
    public Slider MusicVolumeSlider;

    public string nomDuCham;

    // Use this for initialization
    void Start()
    {
        // Reads the key nomDuCham. If the key was never saved, this gives 0.
        MusicVolumeSlider.value = PlayerPrefs.GetFloat(nomDuCham);
    }


    // Update is called once per frame
    void Update()
    {
        // Saves the slider value every frame under the key nomDuCham.
        PlayerPrefs.SetFloat(nomDuCham, MusicVolumeSlider.value);
    }
}
