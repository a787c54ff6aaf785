using UnityEngine;
using UnityEngine.UI;

public class AudioGen : MonoBehaviour
{
    public Slider VolumeSlider;

    // Use this for initialization
    void Start()
    {
        // The slider starts from the current global volume.
        VolumeSlider.value = AudioListener.volume;
    }


    // Update is called once per frame
    void Update()
    {
        // Written every frame, so the slider overrides any other change to the global volume.
        AudioListener.volume = VolumeSlider.value;
    }
}
