/*
 * Tests the sound scripts and a few small behaviours beside them: message-driven clips, looping
 * menu music and heartbeat, per-screen Escape messages, restart gates on repeated sounds, the
 * homing bullet and the health pack. Broadcasts go through the static Messenger and state through
 * GameData and Player statics. Time moves only through Run or Engine.Step, so each assertion reads
 * an AudioSource's isPlaying or time after a known number of 0.02 s steps.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
    [Fact]
    public void MessagesPlayTheirClipsAndTheSharedSourceTakesTheNewest()
    {
        Scene scene = new Scene();
        Run(0.02f);
        foreach (string name in new[] { "BombExplosion", "BulletHit", "PlaneExplosion", "B2Sound", "BulletFollowSound" })
            Messenger.Broadcast("Play" + name);
        foreach (string clip in new[] { "bombExplosionClip", "bulletHitClip", "planeExplosionClip", "b2Sound", "bulletFollowSound" })
            Assert.True(Source(scene.sound, clip).isPlaying, clip);

        // GameOver, NextWave, MoneyTake and DrinkMedical share one source: each broadcast after a
        // 0.1 s wait restarts it at time 0 and swaps its clip, so the newest wins.
        Messenger.Broadcast("PlayGameOver");
        AudioSource shared = Source(scene.sound, "gameOverSound");
        Assert.True(shared.isPlaying);
        foreach (string name in new[] { "NextWave", "MoneyTake", "DrinkMedical" })
        {
            Run(0.1f);
            Messenger.Broadcast("Play" + name);
            Assert.Equal(0, shared.time);
        }
        Assert.Equal("drinkMedicalClip", shared.clip.name);
    }

    [Fact]
    public void MenuMusicRepeatsOutsideGameplayAndHeartbeatRepeatsAtLowLife()
    {
        Scene scene = new Scene();
        Run(0.02f);
        AudioSource music = Source(scene.sound, "menuSound");
        Assert.True(music.isPlaying);
        // After 11.02 s more, the music is playing again near its start, so it repeats rather than
        // stopping.
        Run(11.02f);
        Assert.True(music.isPlaying);
        Assert.InRange(music.time, 0, 0.1f);

        // Entering gameplay at life 50 stops the menu music and starts the heartbeat, which
        // repeats over the next 10.02 s.
        GameData.gameState = GameState.GAMEPLAY;
        Player.lifeValue = 50;
        Run(0.02f);
        Assert.False(music.isPlaying);
        AudioSource heartbeat = Source(scene.sound, "heart_beatSound");
        Assert.True(heartbeat.isPlaying);
        Run(10.02f);
        Assert.True(heartbeat.isPlaying);
        Assert.InRange(heartbeat.time, 0, 0.1f);
    }

    [Fact]
    public void NoHeartbeatAtZeroLife()
    {
        Scene scene = new Scene();
        GameData.gameState = GameState.GAMEPLAY;
        // At zero life the heartbeat stays off, even in gameplay.
        Player.lifeValue = 0;
        Run(0.1f);
        Assert.False(Source(scene.sound, "heart_beatSound").isPlaying);
    }

    [Fact]
    public void EscapeSendsTheScreensOwnButtonMessage()
    {
        new Scene();
        List<string> sent = new List<string>();
        foreach (string screen in new[] { "Play", "Menu", "Setting", "Shop", "GameOver" })
            Messenger<string>.AddListener("Response" + screen + "Btn", button => sent.Add(screen + " " + button));
        foreach (GameState state in new[] { GameState.GAMEPLAY, GameState.GAMEMENU, GameState.GAMESETTING, GameState.GAMESHOP, GameState.GAMEOVER })
        {
            GameData.gameState = state;
            // Two steps per state let the key press be handled before the state changes.
            Engine.PressKey(KeyCode.Escape);
            Run(0.04f);
        }
        Assert.Equal(new[] { "Play BackBtn", "Menu ExitBtn", "Setting CloseBtn", "Shop CloseBtn", "GameOver Restart" }, sent);
    }

    [Fact]
    public void PlayerShotIsNotRestartedWithinATenthOfASecond()
    {
        Scene scene = new Scene();
        PlayerShootSound sound = scene.player.GetComponent<PlayerShootSound>();
        AssertShotGate(sound.ShootSound, Source(sound, "playerShoot"));
    }

    [Fact]
    public void B2AndBulletFollowSoundsRestartOnlyPastTheirGates()
    {
        Scene scene = new Scene();
        Run(0.02f);
        AudioSource b2 = Source(scene.sound, "b2Sound"), follow = Source(scene.sound, "bulletFollowSound");
        Messenger.Broadcast("PlayB2Sound");
        Messenger.Broadcast("PlayBulletFollowSound");
        // At 0.2 s neither sound restarts; BulletFollowSound does at 0.22 s, while B2Sound still
        // runs at 0.22 + 3.56 = 3.78 s and restarts at 3.82 s.
        Run(0.2f);
        Messenger.Broadcast("PlayB2Sound");
        Messenger.Broadcast("PlayBulletFollowSound");
        Assert.Equal(0.2f, b2.time, 0.001f);
        Assert.Equal(0.2f, follow.time, 0.001f);
        Run(0.02f);
        Messenger.Broadcast("PlayBulletFollowSound");
        Assert.Equal(0, follow.time);
        Run(3.56f);
        Messenger.Broadcast("PlayB2Sound");
        Assert.Equal(3.78f, b2.time, 0.001f);
        Run(0.04f);
        Messenger.Broadcast("PlayB2Sound");
        Assert.Equal(0, b2.time);
    }

    [Fact]
    public void HomingBulletIsPushedSpinsAndStopsSpinningOnAHitWithItsSound()
    {
        Scene scene = new Scene();
        Transform bullet = scene.bullet.transform;
        Run(0.02f);
        // After one step the bullet has been pushed with a force of 200 on both x and y.
        Assert.Equal(200, scene.bullet.rigidbody.force.x, 0.001f);
        Assert.Equal(200, scene.bullet.rigidbody.force.y, 0.001f);
        Quaternion before = bullet.rotation;
        Run(0.02f);
        // A changed rotation after another step shows the bullet spins.
        Assert.NotEqual(before, bullet.rotation);

        // Hitting the player plays the follow sound and freezes the rotation.
        Engine.Collide(scene.bullet.gameObject, scene.player);
        Assert.True(Source(scene.sound, "bulletFollowSound").isPlaying);
        before = bullet.rotation;
        Run(0.02f);
        Assert.Equal(before, bullet.rotation);
        // Checks the bullet is present near 2.97 s and gone by about 3.07 s.
        AssertRemovedAt(scene.bullet.gameObject, 3.02f);
    }

    [Fact]
    public void HealthPackShuttlesEveryTenSecondsAndGoesOnAnyCollision()
    {
        Scene scene = new Scene();
        Transform pack = scene.healthPack.transform;
        // After 10 s the pack is at z 15, and 4 s later it is back near z 9.
        Run(10);
        Assert.Equal(15, pack.position.z, 0.01f);
        Run(4);
        Assert.Equal(9, pack.position.z, 0.05f);

        // Any collision, here with the player, removes the pack after one step.
        Engine.Collide(scene.healthPack.gameObject, scene.player);
        Engine.Step(0.02f);
        Assert.DoesNotContain(scene.healthPack.gameObject, Engine.objects);
    }
}
