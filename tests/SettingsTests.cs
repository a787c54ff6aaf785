/*
 * Checks the settings scripts, each wired to a Slider, Dropdown, AudioSource, Camera or GlobalFog
 * added to its own object, against PlayerPrefs, AudioListener and QualitySettings. Each test first
 * sets a stored value or a control and runs one frame so the script reads or applies it. It then
 * changes the control and checks where the value ends up. Keys such as qualite are shared:
 * valuecinq writes the key and cmrquality reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SettingsTests : SceneTest
{
    [Fact]
    public void MasterVolumeFollowsItsSlider()
    {
        // The slider takes its starting value from AudioListener.volume, and after that the
        // listener follows the slider.
        AudioListener.volume = 0.4f;
        var volume = Add<AudioGen>("volume");
        volume.VolumeSlider = volume.gameObject.AddComponent<Slider>();
        Frames(1);
        Assert.Equal(0.4f, volume.VolumeSlider.value);
        volume.VolumeSlider.value = 0.7f;
        Frames(1);
        Assert.Equal(0.7f, AudioListener.volume);
    }

    [Fact]
    public void MusicVolumeIsReadAndSaved()
    {
        // AudioMus fills its slider from the PlayerPrefs key named in nomDuCham and writes slider
        // changes back under that same key.
        PlayerPrefs.SetFloat("VolumeMusique", 0.3f);
        var music = Add<AudioMus>("musique");
        music.nomDuCham = "VolumeMusique";
        music.MusicVolumeSlider = music.gameObject.AddComponent<Slider>();
        Frames(1);
        Assert.Equal(0.3f, music.MusicVolumeSlider.value);
        music.MusicVolumeSlider.value = 0.8f;
        Frames(1);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("VolumeMusique"));
        // A second object with another key checks that loading its stored value at start does not
        // overwrite it.
        PlayerPrefs.SetFloat("VolumeMenu", 0.6f);
        var menu = Add<AudioMus>("menu");
        menu.nomDuCham = "VolumeMenu";
        menu.MusicVolumeSlider = menu.gameObject.AddComponent<Slider>();
        Frames(1);
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("VolumeMenu"));
    }

    [Fact]
    public void MusicVolumeIsAppliedOnceOrEveryFrame()
    {
        PlayerPrefs.SetFloat("VolumeMusique", 0.5f);
        AudioMusAPLY once = Add<AudioMusAPLY>("once"), always = Add<AudioMusAPLY>("always");
        once.nomDuCham = always.nomDuCham = "VolumeMusique";
        once.m_MyAudioSource = once.gameObject.AddComponent<AudioSource>();
        always.m_MyAudioSource = always.gameObject.AddComponent<AudioSource>();
        // Without constantApplication the volume is applied once at start. With it, the volume is
        // read again every frame, so only always picks up the later 0.2.
        always.constantApplication = true;
        Frames(1);
        Assert.Equal(0.5f, once.m_MyAudioSource.volume);
        PlayerPrefs.SetFloat("VolumeMusique", 0.2f);
        Frames(1);
        Assert.Equal(0.5f, once.m_MyAudioSource.volume);
        Assert.Equal(0.2f, always.m_MyAudioSource.volume);
    }

    [Fact]
    public void QualityOptionIsSavedAndApplied()
    {
        var quality = Add<valuecinq>("qualite");
        quality.drop = quality.gameObject.AddComponent<Dropdown>();
        // Each pair is a dropdown value and the quality level it is expected to set, and the
        // dropdown value itself is saved under qualite. Values 3 and 4 both give level 5.
        foreach (var option in new[] { new[] { 1, 2 }, new[] { 2, 3 }, new[] { 3, 5 }, new[] { 4, 5 } })
        {
            quality.drop.value = option[0];
            Frames(1);
            Assert.Equal(option[0], PlayerPrefs.GetInt("qualite"));
            Assert.Equal(option[1], QualitySettings.GetQualityLevel());
        }
    }

    static theme Theme()
    {
        var shown = Add<theme>("theme");
        shown.fonce = new GameObject("fonce");
        shown.claire = new GameObject("claire");
        return shown;
    }

    [Fact]
    public void ThemeOptionShowsTheLightTheme()
    {
        theme shown = Theme();
        // With no theme2 stored, the dark object is shown. Choosing option 1 saves theme2 = 1, and
        // theme then swaps to the light object.
        Frames(1);
        Assert.True(shown.fonce.activeSelf);
        Assert.False(shown.claire.activeSelf);
        var choice = Add<valuetheme>("choix");
        choice.drop = choice.gameObject.AddComponent<Dropdown>();
        choice.drop.value = 1;
        Frames(2);
        Assert.Equal(1, PlayerPrefs.GetInt("theme2"));
        Assert.True(shown.claire.activeSelf);
        Assert.False(shown.fonce.activeSelf);
    }

    [Fact]
    public void CameraQualityReadsTheSettingAndSetsFarClipAndFog()
    {
        // For a stored 3, the test expects a far clip of 400 and fog switched on with height 0 and
        // density 0.001.
        PlayerPrefs.SetInt("qualite", 3);
        var setup = Add<cmrquality>("camera");
        setup.TargetCamera = setup.gameObject.AddComponent<Camera>();
        setup.GlobalFogEffect = setup.gameObject.AddComponent<GlobalFog>();
        setup.GlobalFogEffect.enabled = false;
        Frames(1);
        Assert.Equal(3, setup.QualityLevel);
        Assert.Equal(400, setup.TargetCamera.farClipPlane);
        Assert.Equal(0, setup.GlobalFogEffect.height);
        Assert.Equal(0.001f, setup.GlobalFogEffect.heightDensity);
        Assert.True(setup.GlobalFogEffect.enabled);
    }
}
