/*
 * Drives the plane script through its flight path, damage, collisions and wave-based defense by
 * stepping the engine in 0.02 s frames. After each stretch of steps it checks transforms, tags,
 * sounds and shared GameData counters. Each test builds a fresh Scene on top of the reset done by
 * SceneTest's constructor, then feeds it time, hits or collisions. Statics such as
 * PlaneManager.wave are set before the Scene is made or read after the steps, so their order
 * against new Scene() matters.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AircraftTests : SceneTest
{
    [Fact]
    public void PlaneFliesOffTurnsBackBankedAndLevelsOutNearThePlayer()
    {
        Scene scene = new Scene();
        Transform plane = scene.plane.transform;
        // Run stops just short of its length, so Run(0.5f) is 25 steps, and Run(2.5f) below adds
        // 125 more, reaching 3.0 s.
        Run(0.5f);
        Assert.Equal(46, plane.position.z, 0.01f);
        Assert.Equal(0, plane.eulerAngles.y, 0.01f);

        Run(2.5f);
        // Euler angles lie in 0 to 360, so 340 is a 20 degree roll to the negative side, which the
        // loop below expects to unwind toward 0.
        Assert.Equal(340, plane.eulerAngles.z, 0.01f);
        Assert.InRange(plane.eulerAngles.y, 45, 135);

        for (int frame = 1; frame <= 310; frame++)
        {
            // Pinning the player to the plane every frame keeps the two together for all 310
            // frames, 6.2 s, of the level-out phase.
            scene.player.transform.position = plane.position;
            Engine.Step(0.02f);
            if (frame == 50) Assert.Equal(343, plane.eulerAngles.z, 0.01f);
            if (frame == 290) Assert.InRange(plane.eulerAngles.z, 357, 358);
        }
        Assert.Equal(0, plane.eulerAngles.z);

        // Dropping the plane to y = -10 is enough for a single step to retag it as destroyed.
        plane.position = new Vector3(0, -10, 0);
        Engine.Step(0.02f);
        Assert.Equal("PlaneDestroy", scene.plane.tag);
    }

    [Fact]
    public void DamageShotDownCountsTheKillOnceAndDropsTheWreck()
    {
        Scene scene = new Scene();
        List<float> blood = new List<float>();
        List<string> moveUp = new List<string>();
        Messenger<float>.AddListener("showEnemyBlood", blood.Add);
        Messenger<string>.AddListener("showMoveUpMsg", moveUp.Add);
        GameData.curSelectedGun = 1;
        Run(0.02f);

        // Five hits and then a collision with a Plane-tagged object both end in a kill, yet the
        // counters below show it is counted once.
        for (int hit = 0; hit < 5; hit++) scene.plane.SendMessage("ApplyDamage");
        Engine.Collide(scene.plane.gameObject, Tagged("Plane"));

        // Rounding to four places keeps float noise from failing the exact comparison of the
        // reported blood fractions.
        Assert.Equal(new[] { 0.6675f, 0.335f, 0.0025f, 0f }, blood.Select(b => (float)System.Math.Round(b, 4)));
        Assert.True(scene.plane.smoke.active);
        Assert.Equal((50, 1, 100), (GameData.score, GameData.shotdown, GameData.coinCount));
        Assert.Equal(new[] { "+100 coins" }, moveUp);
        Assert.True(Source(scene.sound, "moneyTakeClip").isPlaying);
        Assert.True(scene.plane.rigidbody.useGravity);
        Assert.All(scene.plane.parts, part => Assert.True(part.rigidbody.useGravity));
        // The MeshCollider is only gone after one more step, not within the hit itself.
        Engine.Step(0.02f);
        Assert.Null(scene.plane.GetComponent("MeshCollider"));
        Assert.NotNull(scene.plane.GetComponent<BoxCollider>());
    }

    [Fact]
    public void DefenseGrowsWithTheWaveUpToItsCap()
    {
        // The wave is static and is read when the Scene's plane is made, so it has to be set
        // before new Scene().
        PlaneManager.wave = 10;
        Assert.Equal(0.5f, new Scene().plane.defenseValue, 0.0001f);
        // The constructor resets only once per test, so a second scene needs its own Engine.Reset.
        Engine.Reset();
        PlaneManager.wave = 20;
        Scene scene = new Scene();
        scene.plane.ApplyDamage();
        Assert.Equal(93, scene.plane.lifeValue, 0.001f);

        // A plane made from the prefab in a later wave gets that wave's defense, not the prefab's.
        PlaneManager.wave = 4;
        // The ground hit destroys the plane, and the next step makes its replacement while wave is
        // 4; Single also proves just one live plane exists.
        Engine.Collide(scene.plane.gameObject, scene.ground);
        Engine.Step(0.02f);
        Aircraft made = Engine.objects.Single(o => o.active && o.tag == "Plane").GetComponent<Aircraft>();
        // The expected 0.2 at wave 4 and 0.5 at wave 10 both fit 0.05 per wave.
        Assert.Equal(0.2f, made.defenseValue, 0.0001f);
    }

    [Theory]
    [InlineData(70, true)]
    [InlineData(71, false)]
    public void SmokeTurnsOnAtFiftyLifeOrBelow(float life, bool smoking)
    {
        Scene scene = new Scene();
        // With defense zeroed, one hit from 70 reaches the smoke threshold and one from 71 does
        // not, bracketing its edge.
        scene.plane.defenseValue = 0;
        scene.plane.lifeValue = life;
        scene.plane.ApplyDamage();
        Assert.Equal(smoking, scene.plane.smoke.active);
    }

    [Fact]
    public void CollisionWithAPlaneKillsAndWithTheGroundBlowsUpOnce()
    {
        Scene scene = new Scene();
        Run(0.02f);
        Engine.Collide(scene.plane.gameObject, Tagged("Plane"));
        Assert.Equal(1, GameData.shotdown);

        // The second ground hit must not start a second explosion, as the Assert.Single below
        // checks.
        Engine.Collide(scene.plane.gameObject, scene.ground);
        Engine.Collide(scene.plane.gameObject, scene.ground);
        Assert.True(Source(scene.sound, "planeExplosionClip").isPlaying);
        GameObject explosion = Assert.Single(Engine.objects, o => o.name == "Explosion" && o.active);
        Assert.Equal(scene.plane.transform.position.z, explosion.transform.position.z);
        Assert.All(scene.plane.parts, part =>
        {
            // Every part gets its box collider enabled and an upward push.
            Assert.True(part.GetComponent<BoxCollider>().enabled);
            Assert.True(part.rigidbody.force.y > 0);
        });
    }

    [Fact]
    public void DestroyedPlaneStopsItsEngineAndIsReplaced()
    {
        Scene scene = new Scene();
        Run(0.02f);
        Engine.Collide(scene.plane.gameObject, scene.ground);
        Assert.False(Source(scene.plane, "flight").isPlaying);
        Assert.Equal("PlaneDestroy", scene.plane.tag);

        Engine.Step(0.02f);
        Assert.False(PlaneManager.bTestMakePlane);
        GameObject made = Assert.Single(Engine.objects, o => o.active && o.tag == "Plane");
        Assert.Equal(60, made.transform.position.z);
        Assert.True(Source(made.GetComponent<PlaneSound>(), "flight").isPlaying);

        // The plane hit the ground at 0.02 s and time is now 0.04 s, so this checks it is still
        // present near 3.97 s and gone by about 4.07 s.
        AssertRemovedAt(scene.plane.gameObject, 4.02f);
    }

    [Fact]
    public void EngineSoundLoopsAndShotIsNotRestartedWithinATenthOfASecond()
    {
        Scene scene = new Scene();
        PlaneSound sound = scene.plane.GetComponent<PlaneSound>();
        // Five seconds is 250 steps, and the flight source still playing afterwards shows it
        // loops.
        Run(5);
        Assert.True(Source(sound, "flight").isPlaying);

        // The plane's shot follows the same 0.1 s restart gate as the player's.
        AssertShotGate(sound.Shoot, Source(sound, "enemyShoot"));

        sound.StopFlight();
        Assert.False(Source(sound, "flight").isPlaying);
    }
}
