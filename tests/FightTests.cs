/*
 * Builds a player the way its prefab holds it, spawns it through PhotonNetwork and then drives the
 * game's scripts with simulated key presses, mouse input and frames. The tests check what the
 * scripts do to shared state: the weapon models, ammunition, grenades, health, the HUD text,
 * cameras, the scene name and spawned clones. Player makes a local copy by default and a remote
 * copy when given another owner id, so most tests compare the two. Each test registers the network
 * prefabs it fires or spawns before building the player, because Instantiate looks them up by
 * name.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class FightTests : SceneTest
{
    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// A BoxCollider keeps its default unit size, so a ray along +z from the origin meets a box at
    /// z = 10 on its near face at 9.5. FireHitsARemotePlayerOrTheWall expects exactly that
    /// position.
    /// </summary>
    static GameObject Box(string name, Vector3 position)
    {
        var box = new GameObject(name);
        box.AddComponent<BoxCollider>();
        box.transform.position = position;
        return box;
    }

    /// <summary>The player as its prefab holds it, spawned at the origin facing +z by the local
    /// player (view 1001, 1002…) and handed to another owner for a remote copy.</summary>
    static WeaponController Player(int ownerId = 1)
    {
        // Only one MANAGER is made even when a test builds two players. The death test later reads
        // its viescriptobj health.
        if (GameObject.Find("MANAGER") == null) new GameObject("MANAGER").AddComponent<viescriptobj>();
        // The tag lets Camera.main find the player's camera. The mouse-aimed tests cast their rays
        // through that camera.
        var go = new GameObject("fpsJEU") { tag = "MainCamera" };
        go.AddComponent<PhotonView>();
        go.AddComponent<Camera>();
        go.AddComponent<AudioSource>();
        go.AddComponent<CharacterController>();
        var w = go.AddComponent<WeaponController>();
        w.FpsController = go.AddComponent<FirstPersonController>();
        w.detecteur = go.AddComponent<detect>();
        w.pistolet1 = Child(go, "pistolet1");
        w.pistolet2 = Child(go, "pistolet2");
        w.pistolet3 = Child(go, "pistolet3");
        w.pistolet4 = Child(go, "pistolet4");
        w.pistolet5 = Child(go, "pistolet5");
        w.pistolet6 = Child(go, "pistolet6");
        w.mussleFlash = Child(go, "flash");
        w.poiteur1 = Child(go, "pointeur");
        w.tableau = Child(go, "tableau");
        w.MapRoot = Child(go, "carte");
        // The board and the map start hidden, so the first Q in MapOpensAndClosesWithQ shows them.
        w.tableau.SetActive(false);
        w.MapRoot.SetActive(false);
        w.AimCamera1 = Child(go, "visee1").AddComponent<Camera>();
        w.AimCamera2 = Child(go, "visee2").AddComponent<Camera>();
        GameObject hud = Child(go, "munitions");
        hud.AddComponent<TextMesh>();
        w.valeuraffiche = hud.AddComponent<AmmoDisplay>();
        // There is one entry per weapon model. The first weapon's magazine holds 2, which is the
        // "/2" in the HUD and reload assertions.
        w.armesNombreDeBalle = new[] { 2, 5, 5, 5, 5, 1 };
        w.armesTempDeRecharge = new[] { 1, 1, 1, 1, 1, 1 };
        w.armesIntervaleTemps = new[] { 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
        w.tirer = false;
        // The configured object becomes the template that PhotonNetwork.Instantiate copies by
        // name. The tests work with the spawned clone, not with this object.
        PhotonNetwork.PrefabCache["fpsJEU"] = Engine.Prefab(go);
        var spawned = PhotonNetwork.Instantiate("fpsJEU", new Vector3(), Quaternion.identity, 0);
        // The owner is set after spawning. Passing another id, as the tests do with 2, turns the
        // clone into a remote copy.
        spawned.GetComponent<PhotonView>().ownerId = ownerId;
        // One frame runs before the controller is handed back, so its components have started
        // before any assertion.
        Frames(1);
        return spawned.GetComponent<WeaponController>();
    }

    static GameObject[] Models(WeaponController w)
    {
        return new[] { w.pistolet1, w.pistolet2, w.pistolet3, w.pistolet4, w.pistolet5, w.pistolet6 };
    }

    /// <summary>
    /// Exactly one model may be active: model 3 means only pistolet3 shows and the other five are
    /// hidden.
    /// </summary>
    static void AssertShown(WeaponController w, int model)
    {
        for (int i = 0; i < 6; i++) Assert.Equal(i + 1 == model, Models(w)[i].activeSelf);
    }

    [Fact]
    public void WeaponSwitchShowsTheSelectedModel()
    {
        WeaponController mine = Player();
        // Slot 2 holds weapon 3, so one F press selects slot 2 and shows model 3. With five slots,
        // four more presses from 2 come back round to 1.
        mine.inventaire = new[] { 1, 3, 0, 0, 0 };
        Press("f");
        Assert.Equal(2, mine.inventaireselection);
        AssertShown(mine, 3);
        for (int i = 0; i < 4; i++) Press("f");
        Assert.Equal(1, mine.inventaireselection);
        AssertShown(mine, 1);

        WeaponController theirs = Player(2);
        // A remote copy takes its model from pistoletType, as set by the network, not from its own
        // inventory.
        theirs.pistoletType = 4;
        Frames(1);
        AssertShown(theirs, 4);
    }

    [Fact]
    public void LootIsTakenWithE()
    {
        WeaponController w = Player();
        // This pointer position makes the camera ray hit the loot box 3 units ahead. At (400, 0)
        // the ray leans down by tan 30° ≈ 0.58 per unit, so it is near y = −1.4 at the box face
        // and misses it.
        Input.mousePosition = new Vector3(400, 300, 0);
        // Health starts at 45, and after the two health pick-ups it is checked to be 100.
        w.detecteur.vie = 45;
        foreach (string loot in new[] { "recharge", "rechargeInOBJ", "grenadeRECH", "vieOBJ", "vieOBJ", "potionInObj", "armeInOBJ" })
        {
            GameObject item = Box(loot, new Vector3(0, 0, 3));
            Press("e");
            // Each piece of loot is destroyed when taken, so the next box is the only one in front
            // of the ray.
            Assert.False(item);
        }
        // Balles starts at 10, as the HUD test shows, so the loot adds 25 in all.
        Assert.Equal(35, w.balles);
        Assert.Equal(1, w.grenade);
        Assert.Equal(100, w.detecteur.vie);
        Assert.True(w.FpsController.potion);
        Assert.InRange(w.inventaire[0], 1, 6);
        Assert.Equal(1, w.inventaireselection);
        Input.mousePosition = new Vector3(400, 0, 0);
        Box("recharge", new Vector3(0, 0, 3));
        Press("e");
        // The recharge placed outside the ray is not taken, so the count stays at 35.
        Assert.Equal(35, w.balles);
    }

    [Fact]
    public void FireHitsARemotePlayerOrTheWall()
    {
        NetworkPrefab("tiryou");
        WeaponController w = Player();
        w.inventaire[0] = 1;
        // The target carries the name of a spawned player clone and has a remote owner. The shot
        // records its view id 2001 in val and spends one ball, so 10 becomes 9.
        GameObject target = Box("fpsJEU(Clone)", new Vector3(0, 0, 10));
        target.AddComponent<PhotonView>().viewID = 2001;
        target.GetComponent<PhotonView>().ownerId = 2;
        Frames(1);
        Press("mouse 0");
        Assert.Equal(2001, w.val);
        Assert.Equal(9, w.balles);
        Frames(1);
        // After that shot the magazine shows 1 of 2 and the hit count shows 1.
        Assert.Equal("Balles : 9, Chargeur : 1/2 Touche : 1.", w.valeuraffiche.GetComponent<TextMesh>().text);
        Object.Destroy(target);
        Box("mur", new Vector3(0, 0, 10));
        Frames(5);
        Press("mouse 0");
        // With the target gone, the shot's tiryou clone lands on the wall's near face at z = 9.5.
        Assert.Equal(new Vector3(0, 0, 9.5f).ToString(), GameObject.Find("tiryou(Clone)").transform.position.ToString());
    }

    [Fact]
    public void FireReloadsAnEmptyMagazineAndNeedsAmmunition()
    {
        NetworkPrefab("tiryou");
        NetworkPrefab("pro");
        WeaponController w = Player();
        w.inventaire[0] = 1;
        Box("mur", new Vector3(0, 0, 10));
        // Two shots empty the two-round magazine without starting the reload sound.
        for (int shot = 0; shot < 2; shot++)
        {
            Press("mouse 0");
            Frames(5);
        }
        Assert.False(w.GetComponent<AudioSource>().isPlaying);
        // The third press does not fire. It starts the reload instead, so balles stays at 8, the
        // magazine reads 0/2 and the sound plays until the magazine shows 2/2 again.
        Press("mouse 0");
        Assert.Equal(8, w.balles);
        Assert.Equal("0/2", w.latetatoto);
        Assert.True(w.GetComponent<AudioSource>().isPlaying);
        Frames(10);
        Assert.Equal("2/2", w.latetatoto);

        w.balles = 0;
        // With no balls left, pressing fire spawns nothing, so only the two earlier tiryou clones
        // exist.
        Press("mouse 0");
        Frames(1);
        Assert.Equal(0, w.balles);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(go => go.name == "tiryou(Clone)"));

        w.balles = 10;
        w.grenade = 2;
        // Weapon 6 fires a pro rocket and uses up a grenade, taking the count from 2 to 1.
        w.inventaire[0] = 6;
        Frames(5);
        Press("mouse 0");
        Assert.Equal(1, w.grenade);
        Assert.NotNull(GameObject.Find("pro(Clone)"));
    }

    [Fact]
    public void GrenadeIsThrownWithR()
    {
        NetworkPrefab("bombe");
        WeaponController w = Player();
        w.grenade = 2;
        // R throws one bombe and takes a grenade. With no grenades left it throws nothing more.
        Press("r");
        Assert.Equal(1, w.grenade);
        Assert.NotNull(GameObject.Find("bombe(Clone)"));
        w.grenade = 0;
        Press("r");
        Assert.Equal(0, w.grenade);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "bombe(Clone)");
    }

    [Fact]
    public void MapOpensAndClosesWithQ()
    {
        WeaponController w = Player();
        // Q toggles the state: the pointer is hidden while the board and the map show, and a
        // second press turns it back.
        Press("q");
        Assert.False(w.poiteur1.activeSelf);
        Assert.True(w.tableau.activeSelf && w.MapRoot.activeSelf);
        Press("q");
        Assert.True(w.poiteur1.activeSelf);
        Assert.False(w.tableau.activeSelf);
    }

    [Fact]
    public void AimUsesTheWeaponsCamera()
    {
        WeaponController w = Player();
        Camera own = w.GetComponent<Camera>();
        w.inventaire[0] = 2;
        // While the right button is held, the selected weapon's aim camera replaces the player's
        // own camera. Weapon 2 uses AimCamera2 and weapon 1 uses AimCamera1.
        Input.SetMouseButton(1, true);
        Frames(1);
        Assert.True(w.AimCamera2.enabled && !w.AimCamera1.enabled && !own.enabled);
        w.inventaire[0] = 1;
        Frames(1);
        Assert.True(w.AimCamera1.enabled && !w.AimCamera2.enabled);
        Input.SetMouseButton(1, false);
        Frames(1);
        Assert.True(own.enabled && !w.AimCamera1.enabled && !w.AimCamera2.enabled);
    }

    [Fact]
    public void HudShowsAmmoAndPlayersToTheOwner()
    {
        WeaponController mine = Player(), theirs = Player(2);
        Assert.Equal("Balles : 10, Chargeur : 0/0 Touche : 0.", mine.valeuraffiche.GetComponent<TextMesh>().text);
        // Only the owner's HUD is filled in; the remote copy's text stays empty.
        Assert.Equal("", theirs.valeuraffiche.GetComponent<TextMesh>().text);
        // Only objects with this tag are counted as players, and the two player clones are tagged
        // MainCamera, so the count is 2.
        new GameObject("a").tag = "joueurPrincipalé";
        new GameObject("b").tag = "joueurPrincipalé";
        var count = Child(mine.gameObject, "joueurs").AddComponent<PlayerCountDisplay>();
        TextMesh text = count.gameObject.AddComponent<TextMesh>();
        mine.grenade = 1;
        Frames(2);
        Assert.Equal("Joueurs : 2 Grenades : 1", text.text);
        // Turning grenades off drops the grenade part of the line.
        count.grenades = false;
        Frames(1);
        Assert.Equal("Joueurs : 2", text.text);
    }

    [Theory]
    [InlineData("", "mort")]
    [InlineData("modejeu1", "mortnonoff")]
    public void HitsFromTheNetworkTakeHealthDownToDeath(string scene, string death)
    {
        // The scene that is loaded decides where a death leads: "" leads to mort and modejeu1
        // leads to mortnonoff.
        Application.LoadLevel(scene);
        Frames(1);
        WeaponController mine = Player(), theirs = Player(2);
        var own = Add<serialP>("serialMoi");
        own.gameObject.AddComponent<PhotonView>();
        own.PlayerWeapon = own.monFPS = mine.gameObject;
        mine.inventaire[0] = 2;
        Input.SetAxis("Horizontal", 1);
        var remote = Add<serialP>("serialAutre");
        remote.gameObject.AddComponent<PhotonView>().ownerId = 2;
        remote.PlayerWeapon = remote.monFPS = theirs.gameObject;
        remote.jevraietplus = true;
        remote.animationAUN = remote.gameObject.AddComponent<Animator>();
        remote.animationAUN.enabled = false;
        // An x of 1001 on the remote scale names mine's view, the first view id given out, as hit.
        // After two frames mine has taken the hit: seria is 1001 and health is 70, mirrored in
        // MANAGER.
        remote.transform.localScale = new Vector3(1001, 3, 2);
        Frames(2);
        // With weapon 2 selected and Horizontal held, own's scale comes out as (0, 3, 2). The
        // remote copy then takes weapon type 2.
        Assert.Equal(new Vector3(0, 3, 2).ToString(), own.transform.localScale.ToString());
        Assert.Equal(1001, mine.detecteur.seria);
        Assert.Equal(2, theirs.pistoletType);
        Assert.True(remote.animationAUN.enabled);
        Assert.Equal(70, mine.detecteur.vie);
        Assert.Equal(70, GameObject.Find("MANAGER").GetComponent<viescriptobj>().vie);
        // Each loop drops x to 0 and raises it back to 1001, which counts as one more hit. Three
        // more hits after 70 end in the death scene.
        for (int hit = 0; hit < 3; hit++)
        {
            remote.transform.localScale = new Vector3(0, 3, 2);
            Frames(2);
            remote.transform.localScale = new Vector3(1001, 3, 2);
            Frames(2);
        }
        Frames(3);
        Assert.Equal(death, Scene);
    }

    [Fact]
    public void ExplosionKillsThePlayerItTouches()
    {
        Player(2);
        // The trigger box centred at x = 0.5 overlaps the player's unit box from x = 0 to 0.5. The
        // remote player survives, and the local player spawned later brings on mort.
        NetworkPrefab("explode").AddComponent<BoxCollider>().isTrigger = true;
        PhotonNetwork.Instantiate("explode", new Vector3(0.5f, 0, 0), Quaternion.identity, 0);
        Frames(4);
        Assert.NotEqual("mort", Scene);
        Player();
        Frames(4);
        Assert.Equal("mort", Scene);
    }

    static GameObject Crate(WeaponController owner, float x)
    {
        // The trigger box sits at x and belongs to the given owner. The recharge box starts 5
        // above it, out of reach, until the test moves it into the trigger.
        var trigger = Box("caisse", new Vector3(x, 0, 0)).AddComponent<trigA>();
        trigger.GetComponent<BoxCollider>().isTrigger = true;
        trigger.Owner = owner.gameObject;
        GameObject ammo = Box("munitions", new Vector3(x, 5, 0));
        ammo.tag = "recharge";
        return ammo;
    }

    [Fact]
    public void AmmoCrateRefillsItsOwner()
    {
        WeaponController mine = Player(), theirs = Player(2);
        GameObject mineAmmo = Crate(mine, 20), theirAmmo = Crate(theirs, 40);
        Frames(1);
        mineAmmo.transform.position = new Vector3(20, 0, 0);
        theirAmmo.transform.position = new Vector3(40, 0, 0);
        Frames(1);
        // The local owner's crate adds 20 balls to its starting 10 and destroys the ammo. The
        // remote owner's crate changes nothing, so its ammo stays.
        Assert.Equal(30, mine.balles);
        Assert.False(mineAmmo);
        Assert.Equal(10, theirs.balles);
        Assert.True(theirAmmo);
    }

    [Fact]
    public void FireAnimationPlaysWhileTheParentFires()
    {
        WeaponController w = Player();
        GameObject arm = Child(w.gameObject, "bras"), bare = Child(w.gameObject, "nu");
        arm.AddComponent<Animator>();
        arm.AddComponent<AudioSource>();
        arm.AddComponent<tiranim>();
        bare.AddComponent<Animator>();
        bare.AddComponent<AudioSource>();
        // With nonanim set the sound still plays but no animation state is ever played, so
        // playingState stays null.
        bare.AddComponent<tiranim>().nonanim = true;
        Frames(1);
        Assert.False(arm.GetComponent<AudioSource>().isPlaying);
        w.tirer = true;
        Frames(1);
        Assert.Equal("aktir", arm.GetComponent<Animator>().playingState);
        Assert.True(arm.GetComponent<AudioSource>().isPlaying && bare.GetComponent<AudioSource>().isPlaying);
        Assert.Null(bare.GetComponent<Animator>().playingState);
    }

    [Fact]
    public void OwnerOnlyObjectIsHiddenOnRemoteCopies()
    {
        WeaponController mine = Player(), theirs = Player(2);
        // The object is shown only when netGest is the local copy. For the remote copy, the object
        // that started visible ends up hidden.
        var forMine = Add<desactivenetworkview>("a");
        forMine.netGest = mine;
        forMine.obj = new GameObject("viseur");
        forMine.obj.SetActive(false);
        var forTheirs = Add<desactivenetworkview>("b");
        forTheirs.netGest = theirs;
        forTheirs.obj = new GameObject("viseurAutre");
        Frames(1);
        Assert.True(forMine.obj.activeSelf);
        Assert.False(forTheirs.obj.activeSelf);
    }

    [Theory]
    [InlineData("barrier")]
    [InlineData("Terrain (1)")]
    [InlineData("tour")]
    [InlineData("maisonA")]
    public void RocketExplodesOnTheSceneryItEnters(string scenery)
    {
        NetworkPrefab("explode").tag = "explosion";
        GameObject rocket = NetworkPrefab("pro");
        rocket.AddComponent<projectile>();
        rocket.AddComponent<BoxCollider>().isTrigger = true;
        // A 90° turn about y points both rockets along +x. The one at z = 3 belongs to another
        // owner.
        rocket = PhotonNetwork.Instantiate("pro", new Vector3(), Quaternion.Euler(0, 90, 0), 0);
        GameObject theirs = PhotonNetwork.Instantiate("pro", new Vector3(0, 0, 3), Quaternion.Euler(0, 90, 0), 0);
        theirs.GetComponent<PhotonView>().ownerId = 2;
        Box("arbre", new Vector3(5, 0, 0));
        Box(scenery, new Vector3(10, 0, 0));
        Box(scenery, new Vector3(10, 0, 3));
        Frames(2);
        // The rocket passes the arbre box at x = 5 and stands at x = 10 on the scenery without
        // exploding yet. A frame later it is gone and one explosion sits at (10, 0, 0), while the
        // remote rocket is left untouched.
        Assert.Equal(new Vector3(10, 0, 0).ToString(), rocket.transform.position.ToString());
        Assert.Null(GameObject.Find("explode(Clone)"));
        Frames(1);
        Assert.False(rocket);
        Assert.True(theirs);
        Assert.Equal(new Vector3(10, 0, 0).ToString(), GameObject.FindGameObjectsWithTag("explosion").Single().transform.position.ToString());
    }
}
