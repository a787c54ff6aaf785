/*
 * Drives in-game scripts frame by frame and checks transforms, physics and materials: a minimap
 * icon, a timed spawner, a spinning bust, a wheel steered by the arrow keys, and the
 * MaterialFactory cache. Positions and angles are compared to a few decimal places because they
 * come from float rotation and timing. Input is held with Input.SetKey across many frames rather
 * than Press, so the key stays down while the wheel speeds up.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class WorldTests : SceneTest
{
    /// <summary>
    /// Each case gives the map choice, the player's x and the icon's expected local x. In every
    /// case a yaw of 30 degrees is expected to turn the icon to 240 about z.
    /// </summary>
    [Theory]
    [InlineData(false, -962.0859f, -0.482f)]
    [InlineData(false, 920.7581f, 0.513f)]
    [InlineData(true, -183.124f, -0.482f)]
    public void MinimapPlacesAndTurnsThePlayersIcon(bool secondMap, float x, float iconX)
    {
        var icon = Add<MiniMapObjet>("icone");
        var player = Add<minimap>("joueur");
        player.core = icon;
        player.quatresj = secondMap;
        player.transform.position = new Vector3(x, 0, 0);
        player.transform.eulerAngles = new Vector3(0, 30, 0);
        Frames(2);
        Assert.Equal(iconX, icon.transform.localPosition.x, 3);
        Assert.Equal(240, icon.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void SpawnerDropsOneCopyBetweenTheMarkersAfterItsTime()
    {
        var crate = new GameObject("caisse");
        // The crate is registered with Engine.Prefab, and copies of it are looked up under the
        // name caisse(Clone).
        Engine.Prefab(crate);
        var spawner = Add<MASTERivo>("spawner");
        spawner.SpawnPrefab = crate.transform;
        spawner.SpawnMin = new GameObject("min");
        spawner.SpawnMin.transform.position = new Vector3(0, 2, 0);
        spawner.SpawnMax = new GameObject("max");
        spawner.SpawnMax.transform.position = new Vector3(10, 8, 10);
        // There must be no copy at 6.9 s and exactly one at 7.1 s. Its x and z fall between the
        // two markers, while its y is expected to equal the lower marker's 2.
        Frames(69);
        Assert.Null(GameObject.Find("caisse(Clone)"));
        Frames(2);
        Vector3 p = GameObject.Find("caisse(Clone)").transform.position;
        Assert.InRange(p.x, 0, 10);
        Assert.InRange(p.z, 0, 10);
        Assert.Equal(2, p.y);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "caisse(Clone)");
    }

    [Fact]
    public void BustSpinsAboutZ()
    {
        var bust = Add<buste>("buste");
        // 0.5 s of frames is expected to turn the bust 20 degrees about z.
        Frames(5);
        Assert.Equal(20, bust.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void WheelSpinsWithTheArrowsAndSendsItsMotion()
    {
        var wheel = Add<ExampleWheelController>("roue");
        Rigidbody body = wheel.gameObject.AddComponent<Rigidbody>();
        wheel.acceleration = 10;
        wheel.motionVectorRenderer = wheel.gameObject.AddComponent<Renderer>();
        wheel.motionVectorRenderer.material = new Material(null);
        Func<float> motion = () => wheel.motionVectorRenderer.material.GetFloat(Shader.PropertyToID("_MotionAmount"));
        // Holding up for 1 s with acceleration 10 gives an angular velocity of -10 about x and a
        // motion amount of 0.1. After 4 s the amount is expected at 0.25, not 0.4. Holding down
        // for 5 s then ends at +10 and -0.1.
        Input.SetKey("up", true);
        Frames(10);
        Assert.Equal(-10, body.angularVelocity.x, 3);
        Assert.Equal(0.1f, motion(), 3);
        Frames(30);
        Assert.Equal(0.25f, motion());
        Input.SetKey("up", false);
        Input.SetKey("down", true);
        Frames(50);
        Assert.Equal(10, body.angularVelocity.x, 3);
        Assert.Equal(-0.1f, motion(), 3);
    }

    [Fact]
    public void MaterialFactoryCachesOneMaterialPerShader()
    {
        // The shader must be added to the build for Get to find it, and a name that is not found
        // throws ArgumentException.
        Shader.AddToBuild("Hidden/Post FX/Bloom");
        var factory = new MaterialFactory();
        Material bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Missing"));
        // Dispose destroys the cached material. After a frame, Unity's null check makes it compare
        // false, and Get builds a new one.
        factory.Dispose();
        Frames(1);
        Assert.False(bloom);
        Assert.NotSame(bloom, factory.Get("Hidden/Post FX/Bloom"));
    }
}
