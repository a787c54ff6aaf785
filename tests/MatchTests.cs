/*
 * Drives the match-setup scripts through frames, clicks and keys and checks their effects. These
 * are the room they create, which team prefab they spawn and where, how a player's controls,
 * gravity and spectator view depend on ownership, swapping a waiting object on T, and timed
 * removal. A PhotonView left at its default owner acts as the local one, and owner 2 acts as a
 * remote one.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class MatchTests : SceneTest
{
    static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

    [Theory]
    [InlineData(337, "fpsjourouge(Clone)", 10)]
    [InlineData(462, "fpsjoubleu(Clone)", 20)]
    [InlineData(200, null, 0)]
    public void TeamPickerSpawnsThePickedTeam(float x, string spawned, float spawnX)
    {
        NetworkPrefab("fpsjourouge");
        NetworkPrefab("fpsjoubleu");
        var picker = Add<connectnet>("reseau");
        picker.spawnpoint = new GameObject("spawn").transform;
        picker.spawnpoint.position = new Vector3(10, 1, 0);
        picker.spawnpoint2 = new GameObject("spawn2").transform;
        picker.spawnpoint2.position = new Vector3(20, 1, 0);
        // Three frames are enough for the script to create and join a room with 20 places that
        // stays out of the public list.
        Frames(3);
        Assert.Equal("fpsmulti", PhotonNetwork.room.Name);
        Assert.Equal(20, PhotonNetwork.room.MaxPlayers);
        Assert.False(PhotonNetwork.room.IsVisible);
        Assert.True(picker.joinroomyou);
        Input.mousePosition = new Vector3(x, 300, 0);
        Press("mouse 0");
        Assert.Equal(spawned == null ? 0 : 1, GameObject.FindGameObjectsWithTag("Untagged").Count(go => go.name.EndsWith("(Clone)")));
        if (spawned == null) return;
        Assert.Equal(spawnX, At(spawned).x);
        // The spawned player takes the first view id, 1001.
        Assert.Equal(1001, GameObject.Find(spawned).GetComponent<PhotonView>().viewID);
    }

    [Fact]
    public void PairSpawnPutsTheSecondPlayerAtItsFixedPlace()
    {
        NetworkPrefab("fpsjou");
        NetworkPrefab("fpsjou2");
        Add<connectnet2>("reseau").transform.position = new Vector3(5, 2, 3);
        Frames(3);
        // fpsjou appears at the connecting object's position, while fpsjou2 always stands at the
        // fixed height of 1.31.
        Assert.Equal(new Vector3(5, 2, 3).ToString(), At("fpsjou(Clone)").ToString());
        Assert.Equal(1.31f, At("fpsjou2(Clone)").y);
    }

    [Fact]
    public void SpawnIsFixedOrBetweenTheMarkers()
    {
        NetworkPrefab("fpsjou");
        var fixedSpawn = Add<connectnet3>("reseau");
        // With pasaleatoire set, the player spawns exactly at the script's position, and maxplayer
        // sets the room size to 8.
        fixedSpawn.pasaleatoire = true;
        fixedSpawn.maxplayer = 8;
        fixedSpawn.transform.position = new Vector3(5, 2, 3);
        Frames(3);
        Assert.Equal(8, PhotonNetwork.room.MaxPlayers);
        Assert.Equal(new Vector3(5, 2, 3).ToString(), At("fpsjou(Clone)").ToString());
        Object.Destroy(fixedSpawn.gameObject);
        Object.Destroy(GameObject.Find("fpsjou(Clone)"));

        var randomSpawn = Add<connectnet3>("reseau");
        randomSpawn.n1 = new GameObject("n1");
        randomSpawn.n1.transform.position = new Vector3(0, 4, 0);
        randomSpawn.n2 = new GameObject("n2");
        randomSpawn.n2.transform.position = new Vector3(10, 0, 10);
        Frames(3);
        // Without pasaleatoire the spawn falls between the markers: x and z lie in 0 to 10, and y
        // follows n1's height of 4.
        Vector3 p = At("fpsjou(Clone)");
        Assert.InRange(p.x, 0, 10);
        Assert.InRange(p.z, 0, 10);
        Assert.Equal(4, p.y);
        // A failed random join makes the script create the room fpsmulti2vdeuxvalue.
        randomSpawn.gameObject.SendMessage("OnPhotonRandomJoinFailed");
        Assert.Equal("fpsmulti2vdeuxvalue", PhotonNetwork.room.Name);
    }

    static connectplayernet Player(int ownerId, bool attend)
    {
        // setup is expected to find the object named camattent, since the test then checks that
        // its AttentCamera is hidden.
        new GameObject("camattent");
        var setup = Add<connectplayernet>("joueur");
        GameObject go = setup.gameObject;
        go.AddComponent<PhotonView>().ownerId = ownerId;
        // The controls start enabled only for a non-zero owner, which is the opposite of what
        // setup should leave. So the assertions can only pass if setup switched them.
        go.AddComponent<FirstPersonController>().enabled = ownerId != 0;
        setup.PlayerCamera = go.AddComponent<Camera>();
        setup.PlayerAudioListener = go.AddComponent<AudioListener>();
        setup.PlayerFlareLayer = go.AddComponent<FlareLayer>();
        setup.PlayerController = go.AddComponent<CharacterController>();
        setup.PlayerRigidbody = go.AddComponent<Rigidbody>();
        setup.SpectatorObject = new GameObject("spectateur");
        setup.attend = attend;
        setup.PlayerCamera.enabled = setup.PlayerAudioListener.enabled = setup.PlayerFlareLayer.enabled = setup.PlayerController.enabled = ownerId != 0;
        Frames(1);
        return setup;
    }

    [Fact]
    public void PlayerSetupGivesTheOwnerTheControls()
    {
        connectplayernet mine = Player(0, false);
        Assert.True(mine.PlayerCamera.enabled && mine.PlayerAudioListener.enabled && mine.PlayerFlareLayer.enabled && mine.PlayerController.enabled);
        Assert.True(mine.GetComponent<FirstPersonController>().enabled);
        Assert.False(mine.PlayerRigidbody.useGravity);
        Assert.False(mine.AttentCamera.activeSelf);
        Assert.False(mine.SpectatorObject.activeSelf);

        // The scene is cleared so that the remote player's setup cannot find the first player's
        // objects.
        Engine.Reset();
        connectplayernet theirs = Player(2, false);
        Assert.False(theirs.PlayerCamera.enabled || theirs.PlayerAudioListener.enabled || theirs.PlayerFlareLayer.enabled || theirs.PlayerController.enabled);
        Assert.False(theirs.GetComponent<FirstPersonController>().enabled);
        Assert.True(theirs.PlayerRigidbody.useGravity);
        Assert.True(theirs.SpectatorObject.activeSelf);
        // With attend set, the remote copy's spectator object stays hidden.
        Assert.False(Player(2, true).SpectatorObject.activeSelf);
    }

    [Fact]
    public void SwapReplacesTheOwnersObjectOnT()
    {
        NetworkPrefab("fpsJEU");
        var mine = Add<bombeee>("attente");
        mine.gameObject.AddComponent<PhotonView>();
        mine.playerPrefabName = "fpsJEU";
        mine.transform.position = new Vector3(3, 1, 2);
        var theirs = Add<bombeee>("attenteAutre");
        theirs.gameObject.AddComponent<PhotonView>().ownerId = 2;
        Frames(1);
        Press("t");
        // T swaps the owner's waiting object for one fpsJEU clone at the same position and
        // destroys the waiting object. The remote owner's waiting object is not touched.
        Assert.Equal(new Vector3(3, 1, 2).ToString(), At("fpsJEU(Clone)").ToString());
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "fpsJEU(Clone)");
        Assert.False(mine);
        Assert.True(theirs);
    }

    [Fact]
    public void TimedRemovalTakesTheOwnersObjects()
    {
        var mine = Add<suprimer>("mine");
        mine.gameObject.AddComponent<PhotonView>();
        var theirs = Add<suprimer>("theirs");
        theirs.gameObject.AddComponent<PhotonView>().ownerId = 2;
        var timed = Add<destruction>("debris");
        timed.clockFin = 3;
        // After 19 frames everything still exists. By 21 frames the owner's suprimer object is
        // gone, while the remote one stays. The destruction object with clockFin 3 is gone by
        // frame 31.
        Frames(19);
        Assert.True(mine && theirs && timed);
        Frames(2);
        Assert.False(mine);
        Assert.True(theirs && timed);
        Frames(10);
        Assert.False(timed);
    }
}
