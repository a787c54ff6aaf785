/*
 * Exercises the menu scripts by building each one on a bare GameObject, setting its fields as the
 * inspector would, running frames of 0.1 s and asserting on materials, text, network state and the
 * active scene name. Scene changes in the button, fade and timed tests go through a
 * CameSceneChange fade built by ChargeScene, and Alpha reads that fade's renderer alpha. Frame
 * counts are picked to land just before and just after the moment the script should act.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{

    /// <summary>
    /// Gives the fade a renderer with its own material, because the fade's alpha is read from that
    /// material's colour.
    /// </summary>
    static CameSceneChange ChargeScene()
    {
        var fade = Add<CameSceneChange>("ChargeScene");
        fade.gameObject.AddComponent<Renderer>().material = new Material(null);
        return fade;
    }

    static float Alpha(Component c) { return c.GetComponent<Renderer>().material.color.a; }

    [Fact]
    public void ButtonShowsHoverAndClickThenFadesToItsScene()
    {
        ChargeScene();
        var button = Add<GameUIButton>("jouer");
        Renderer look = button.gameObject.AddComponent<Renderer>();
        AudioSource sound = button.gameObject.AddComponent<AudioSource>();
        button.NormalMat = new Material(null);
        button.ClickMat = new Material(null);
        button.PRESELECTION = new Material(null);
        button.scene = "jeu";
        Frames(1);
        Assert.Same(button.NormalMat, look.material);
        // SendMessage calls the mouse handlers directly, as Unity would on pointer events, and
        // each call is followed by a frame so the material change can be seen.
        button.gameObject.SendMessage("OnMouseOver");
        Frames(1);
        Assert.Same(button.PRESELECTION, look.material);
        button.gameObject.SendMessage("OnMouseDown");
        Frames(1);
        Assert.Same(button.ClickMat, look.material);
        // Exit and up arrive in the same frame. The button is expected back on its normal material
        // but still counts the click: it plays its sound and, 12 frames (1.2 s) later, ends on its
        // scene through the fade.
        button.gameObject.SendMessage("OnMouseExit");
        button.gameObject.SendMessage("OnMouseUp");
        Frames(1);
        Assert.Same(button.NormalMat, look.material);
        Assert.True(sound.isPlaying);
        Frames(12);
        Assert.Equal("jeu", Scene);
    }

    [Fact]
    public void FadeClearsThenDarkensToTheNewScene()
    {
        CameSceneChange fade = ChargeScene();
        // Five frames of 0.1 s are 0.5 s, where the fade is expected to be halfway. After 1.1 s it
        // is fully clear.
        Frames(5);
        Assert.Equal(0.5f, Alpha(fade), 3);
        Frames(6);
        Assert.Equal(0f, Alpha(fade));
        // sceneCH starts the reverse fade, which darkens over the same time before the named scene
        // is loaded.
        fade.sceneCH("jeu");
        Frames(5);
        Assert.Equal(0.5f, Alpha(fade), 3);
        Frames(6);
        Assert.Equal("jeu", Scene);
    }

    [Fact]
    public void TimedChangeAsksForTheSceneOnceAfterItsTime()
    {
        CameSceneChange fade = ChargeScene();
        var timer = Add<ChangOto>("timer");
        timer.tempAh = 2;
        timer.sceneLoad = "jeu";
        // With tempAh = 2 and frames of 0.1 s, no change may be requested at 1.9 s and one must be
        // requested by 2.1 s. The request shows up as the fade's sceneN, and the fade loads that
        // scene about a second later.
        Frames(19);
        Assert.Equal(string.Empty, fade.sceneN);
        Frames(2);
        Assert.Equal("jeu", fade.sceneN);
        Frames(11);
        Assert.Equal("jeu", Scene);
    }

    [Fact]
    public void LoadingScreenPulsesItsTextAndLoadsAfterTwoSeconds()
    {
        var loader = Add<chargescene>("loader");
        TextMesh text = loader.gameObject.AddComponent<TextMesh>();
        Set(loader, "scene", "jeu");
        Set(loader, "loadingText", text);
        loader.slid1 = loader.gameObject.AddComponent<UnityEngine.UI.Slider>();
        // At 1.5 s the loader shows its text, with alpha pulsing as PingPong of the game time, and
        // has not loaded yet. By 2.2 s it has loaded.
        Frames(15);
        Assert.Equal("Chargement...", text.text);
        Assert.Equal(Mathf.PingPong(Time.time, 1), text.color.a, 3);
        Assert.Equal("", Scene);
        Frames(7);
        Assert.Equal("jeu", Scene);
    }

    [Fact]
    public void EscapeGoesBackToTheMenuAfterDisconnecting()
    {
        Add<retourne>("retour");
        Frames(1);
        Press("escape");
        Assert.Equal("acceuil", Scene);

        // With photon set, escape only starts the disconnect. The player is still connected right
        // after the key, and two frames later it is disconnected and on the menu scene.
        Add<retourne>("retour").photon = true;
        PhotonNetwork.ConnectUsingSettings("v.3.3.2");
        Frames(3);
        Press("escape");
        Assert.True(PhotonNetwork.connected);
        Frames(2);
        Assert.False(PhotonNetwork.connected);
        Assert.Equal("acceuil", Scene);
    }

    /// <summary>
    /// Builds a player PhotonView with the given owner and a child TextMesh carrying number, the
    /// script under test.
    /// </summary>
    static TextMesh Countdown(int ownerId)
    {
        var player = Add<PhotonView>("joueur");
        player.ownerId = ownerId;
        var text = Add<TextMesh>("texte");
        text.gameObject.AddComponent<number>();
        text.transform.parent = player.transform;
        return text;
    }

    [Fact]
    public void LobbyCountdownShowsThePlayersThenStartsTheGame()
    {
        // These two objects tagged joueurAtt are the waiting players counted in the message.
        new GameObject("a").tag = "joueurAtt";
        new GameObject("b").tag = "joueurAtt";
        TextMesh mine = Countdown(0), theirs = Countdown(2);
        PhotonNetwork.ConnectUsingSettings("v.3.3.2");
        // Two frames of 0.5 s make one second, so the countdown is expected at 19. Only the text
        // under the owner 0 view is filled and the other stays empty. After 22 more seconds the
        // game has disconnected and loaded JeuCharg.
        Frames(2, 0.5f);
        Assert.Equal("2 joueurs en attente. \n La partie commence dans 19 secondes.", mine.text);
        Assert.Equal("", theirs.text);
        Frames(44, 0.5f);
        Assert.False(PhotonNetwork.connected);
        Assert.Equal("JeuCharg", Scene);
    }

    [Fact]
    public void DestroyRemovesTheObjectOfThatName()
    {
        new GameObject("theme1");
        Add<destroy>("nettoyage");
        Frames(1);
        Assert.Null(GameObject.Find("theme1"));
    }

    [Fact]
    public void KeptObjectSurvivesASceneLoad()
    {
        Add<dontdestroy>("musique");
        new GameObject("decor");
        Frames(1);
        // One frame lets dontdestroy run before the load. After the load, only the kept object is
        // still found.
        Application.LoadLevel("jeu");
        Frames(1);
        Assert.NotNull(GameObject.Find("musique"));
        Assert.Null(GameObject.Find("decor"));
    }
}
