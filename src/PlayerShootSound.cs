/*
 * Builds one non-looping AudioSource in Awake for the shot clip. ShootSound replays it at most
 * once per 0.1 s of playback.
 */
using UnityEngine;

public class PlayerShootSound : MonoBehaviour
{
    //子弹发射的声音
    public AudioClip Shoot;
    private AudioSource ShootAudio;

    // Use this for initialization
    void Awake()
    {
        ShootAudio = gameObject.AddComponent("AudioSource") as AudioSource;
        ShootAudio.loop = false;
        ShootAudio.playOnAwake = false;
        ShootAudio.clip = Shoot;
        ShootAudio.volume = 1f;
        ShootAudio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减
    }

    // Update is called once per frame
    void Update()
    {



    }



    // 射击
    public void ShootSound()
    {
        // The shot restarts only when the source is silent or past 0.1 s, so calls within the
        // first 0.1 s are ignored.
        if (!ShootAudio.isPlaying || ShootAudio.time > 0.1f)
        {
            ShootAudio.Play();
        }

    }


}
