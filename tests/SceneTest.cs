using System.Linq;
using com.unity3d.player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with an empty scene at time 0, no listeners, and the game's data as at start.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        Messenger.Cleanup();
        GameData.score = GameData.shotdown = GameData.coinCount = GameData.curSelectedGun = 0;
        GameData.gameState = GameState.GAMEMENU;
        GameData.bCh = false;
        GameData.preTime = 0;
        Player.lifeValue = 100;
        PlaneManager.wave = 1;
        PlaneManager.bTestMakePlane = false;
        Zidan.gameSound = null;
        InvDatabase.list.Clear();
        UIItemSlot.carried = null;
        U3dCallAndroid.showAdsCount = 0;
        UnityPlayer.currentActivity = new UnityPlayerActivity();
    }

    protected static void Run(float seconds)
    {
        for (float end = Time.time + seconds - 0.001f; Time.time < end; ) Engine.Step(0.02f);
    }

    // The source that holds the clip of that name on the component's object.
    protected static AudioSource Source(Component on, string clip)
    {
        return on.gameObject.GetComponents<AudioSource>().SingleOrDefault(s => s.clip != null && s.clip.name == clip);
    }

    protected static void AssertRemovedAt(GameObject gone, float time)
    {
        Run(time - 0.05f - Time.time);
        Assert.Contains(gone, Engine.objects);
        Run(0.1f);
        Assert.DoesNotContain(gone, Engine.objects);
    }

    // A shot sound is not restarted within its first 0.1 s, and is after that.
    protected static void AssertShotGate(System.Action shoot, AudioSource shot)
    {
        shoot();
        Run(0.06f);
        shoot();
        Assert.Equal(0.06f, shot.time, 0.001f);
        Run(0.06f);
        shoot();
        Assert.Equal(0, shot.time);
        Assert.True(shot.isPlaying);
    }

    protected static GameObject Tagged(string tag)
    {
        GameObject other = new GameObject(tag) { tag = tag };
        other.AddComponent<BoxCollider>();
        return other;
    }
}
