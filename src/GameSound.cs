/*
 * Plays the game's sound effects and menu music from one object. Start gives each effect its own
 * AudioSource and subscribes handlers to Messenger event names, so other code triggers sounds by
 * broadcasting those names. Four short clips share one source, `audio`, which swaps its clip on
 * each play. Update pauses or restarts the menu music and the heartbeat according to
 * GameData.gameState and Player.lifeValue, and turns the Escape key into a button message for the
 * current state.
 */
using UnityEngine;

/// <summary>
///   声音控制 
///   1 背景音乐 
///   2 游戏按钮按下调用 
///   
/// </summary>
public class GameSound : MonoBehaviour
{
    //火箭炸掉飞机
    public AudioClip bombExplosionClip;
    private AudioSource bombExplosionAudio;

    //子弹碰撞火箭
    public AudioClip bulletHitClip;
    private AudioSource bulletHitAudio;

    //飞机爆炸声音
    public AudioClip planeExplosionClip;
    private AudioSource planeExplosionAudio;

    //喝饮料声音
    public AudioClip drinkMedicalClip;

    //得到金币声音
    public AudioClip moneyTakeClip;

    // B2 飞机声音
    public AudioClip b2Sound;
    private AudioSource b2SoundAudio;

    // 敌人追踪子弹对玩家攻击
    public AudioClip bulletFollowSound;
    private AudioSource bulletFollowSoundAudio;

    // 游戏结束声音
    public AudioClip gameOverSound;

    //下一回合音乐
    public AudioClip nextWaveSound;

    //飞机射击声音
    private AudioSource audio;

    //低血量声音
    public AudioClip heart_beatSound;
    private AudioSource heart_beatSoundAudio;

	//Menu背景音乐
	public AudioClip menuSound;
	private AudioSource menuSoundAudio;
	
    // Use this for initialization
    void Start()
    {


        // This shared source gets no clip here. Each handler that uses it sets its clip just
        // before playing, so a new clip cuts off whichever one was still sounding.
        audio = gameObject.AddComponent("AudioSource") as AudioSource;
        audio.loop = false;
        audio.playOnAwake = false;
        audio.volume = 1.0f;
        audio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减

        bombExplosionAudio = gameObject.AddComponent("AudioSource") as AudioSource;
        bombExplosionAudio.loop = false;
        bombExplosionAudio.playOnAwake = false;
        bombExplosionAudio.volume = 1f;
        bombExplosionAudio.clip = bombExplosionClip;
        bombExplosionAudio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减
        // Each listener is added only after its source has been created and configured, so the
        // handler never runs against a null source.
        Messenger.AddListener("PlayBombExplosion", PlayBombExplosion);

        bulletHitAudio = gameObject.AddComponent("AudioSource") as AudioSource;
        bulletHitAudio.loop = false;
        bulletHitAudio.playOnAwake = false;
        bulletHitAudio.volume = 1f;
        bulletHitAudio.clip = bulletHitClip;
        bulletHitAudio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减
        Messenger.AddListener("PlayBulletHit", PlayBulletHit);


        planeExplosionAudio = gameObject.AddComponent("AudioSource") as AudioSource;
        planeExplosionAudio.loop = false;
        planeExplosionAudio.playOnAwake = false;
        planeExplosionAudio.volume = 1f;
        planeExplosionAudio.clip = planeExplosionClip;
        planeExplosionAudio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减
        Messenger.AddListener("PlayPlaneExplosion", PlayPlaneExplosion);

        // No Messenger listener is added for the heartbeat; only Update plays it.
        heart_beatSoundAudio = gameObject.AddComponent("AudioSource") as AudioSource;
        heart_beatSoundAudio.loop = false;
        heart_beatSoundAudio.playOnAwake = false;
        heart_beatSoundAudio.volume = 1f;
        heart_beatSoundAudio.clip = heart_beatSound;
        heart_beatSoundAudio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减

		// Loop is false, but Update restarts this clip whenever it stops outside gameplay, so the
		// menu music still repeats.
		menuSoundAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		menuSoundAudio.loop = false;
		menuSoundAudio.playOnAwake = false;
		menuSoundAudio.volume = 1f;
		menuSoundAudio.clip = menuSound;
		menuSoundAudio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减

        b2SoundAudio = gameObject.AddComponent("AudioSource") as AudioSource;
        b2SoundAudio.loop = false;
        b2SoundAudio.playOnAwake = false;
        b2SoundAudio.volume = 1f;
        b2SoundAudio.clip = b2Sound;
        b2SoundAudio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减
        Messenger.AddListener("PlayB2Sound", PlayB2Sound);

        bulletFollowSoundAudio = gameObject.AddComponent("AudioSource") as AudioSource;
        bulletFollowSoundAudio.loop = false;
        bulletFollowSoundAudio.playOnAwake = false;
        bulletFollowSoundAudio.volume = 1f;
        bulletFollowSoundAudio.clip = bulletFollowSound;
        bulletFollowSoundAudio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减
        Messenger.AddListener("PlayBulletFollowSound", PlayBulletFollowSound);

        // These four events have no source of their own; they all play through the shared `audio`.
        Messenger.AddListener("PlayGameOver", PlayGameOver);

        Messenger.AddListener("PlayNextWave", PlayNextWave);

        Messenger.AddListener("PlayMoneyTake", PlayMoneyTake);

        Messenger.AddListener("PlayDrinkMedical", PlayDrinkMedical);

    }

    // Update is called once per frame
    void Update()
    {

        // During gameplay the menu music is paused. In every other state it is kept running.
        if (GameData.gameState == GameState.GAMEPLAY)
        {

			if (menuSoundAudio.isPlaying) {
				menuSoundAudio.Pause();
			}
			// The heartbeat restarts each time it ends while life is 50 or below, excluding
			// exactly 0. For example, life 30 keeps it repeating, and reaching 0 stops new plays.
			if(Player.lifeValue <= 50 && Player.lifeValue != 0 && heart_beatSoundAudio.isPlaying == false)
			{
                PlayHeart_beatSound();
			}
        }
        else
        {
			 
			// Checking isPlaying every frame restarts the music as soon as it finishes or after it
			// was paused during gameplay.
			if(menuSoundAudio.isPlaying == false)
			{
                menuSoundAudio.Play();
            }
        }
        // 按键映射接收到 ESC键
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Escape broadcasts a button-name message chosen by the current state, for example
            // "BackBtn" during gameplay. States without a case ignore the key.
            switch (GameData.gameState)
            {
                case GameState.GAMEPLAY:
                    Messenger<string>.Broadcast("ResponsePlayBtn", "BackBtn");

                    break;
                case GameState.GAMEMENU:
                    Messenger<string>.Broadcast("ResponseMenuBtn", "ExitBtn");

                    break;
                case GameState.GAMESETTING:
                    Messenger<string>.Broadcast("ResponseSettingBtn", "CloseBtn");

                    break;
                //加一个关闭商店：
                case GameState.GAMESHOP:
                    Messenger<string>.Broadcast("ResponseShopBtn", "CloseBtn");

                    break;
                case GameState.GAMEOVER:
                    Messenger<string>.Broadcast("ResponseGameOverBtn", "Restart");

                    break;



            }




        }


    }

    // 接到 得到金币消息 调用音乐
    public void PlayMoneyTake()
    {
        // Assigning the clip and calling Play restarts the shared source, so rapid coin pickups
        // each restart the clip from its beginning.
        audio.clip = moneyTakeClip;
        audio.Play();
    }

    // 接到 得到药品消息 调用音乐
    public void PlayDrinkMedical()
    {
        audio.clip = drinkMedicalClip;
        audio.Play();
    }

    // 接到 石油罐被击中爆炸消息 调用音乐
    public void PlayBombExplosion()
    {

        // This source keeps the clip set in Start, so Play restarts it without reassigning.
        bombExplosionAudio.Play();
    }

    //接到 子弹击中消息调用音乐
    public void PlayBulletHit()
    {
        bulletHitAudio.Play();
    }
    // 接到飞机爆炸消息 调用音乐
    public void PlayPlaneExplosion()
    {
        planeExplosionAudio.Play();
    }

    //心电图响
    private void PlayHeart_beatSound()
    {
        heart_beatSoundAudio.Play();
    }

    // B2 飞机的声音
    void PlayB2Sound()
    {
        // This guard limits retriggering: a call while the clip is in its first 3.8 s is ignored.
        // Calls at 0 s and 2 s give one play, and a call at 4 s restarts it.
        if (!b2SoundAudio.isPlaying || b2SoundAudio.time > 3.8f)
        {
            b2SoundAudio.Play();
        }
    }

    // 追踪子弹的声音
    public void PlayBulletFollowSound()
    {
        // The same guard with a 0.2 s window. Hits within 0.2 s of a restart are dropped, while
        // later hits restart the clip.
        if (!bulletFollowSoundAudio.isPlaying || bulletFollowSoundAudio.time > 0.2f)
        {
            bulletFollowSoundAudio.Play();
        }
    }

    // 游戏结束的声音
    public void PlayGameOver()
    {
        // Game over shares the one-shot source, so it interrupts a coin, drink or wave clip that
        // is still playing.
        audio.clip = gameOverSound;
        audio.Play();

    }

    //下一回合海浪的声音
    public void PlayNextWave()
    {

        audio.clip = nextWaveSound;
        audio.Play();
    }

}
