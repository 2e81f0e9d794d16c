/*
 * Gives a plane two AudioSources built in Awake. The first loops the flight clip from creation
 * until StopFlight. The second plays the shot clip through a throttled Shoot.
 */
using UnityEngine;

public class PlaneSound : MonoBehaviour
{
    //飞机自己的音乐
    public AudioClip flightClip;

    //子弹发射的声音
    public AudioClip shootClip;

    private AudioSource audio;
    private AudioSource shootaudio;


    // Use this for initialization
    void Awake()
    {
        // Loop and clip for this source are set by FlightSound. Awake calls it last, so the flight
        // sound starts as soon as the object exists.
        audio = gameObject.AddComponent("AudioSource") as AudioSource;
        audio.loop = false;
        audio.playOnAwake = false;
        audio.volume = 1f;
        audio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减

        shootaudio = gameObject.AddComponent("AudioSource") as AudioSource;
        shootaudio.clip = shootClip;
        shootaudio.loop = false;
        shootaudio.playOnAwake = false;
        shootaudio.volume = 1f;
        shootaudio.rolloffMode = AudioRolloffMode.Linear;//设置线性衰减

        FlightSound();

    }

    // Update is called once per frame
    void Update()
    {



    }

    public void FlightSound()
    {
        audio.loop = true;
        audio.clip = flightClip;
        audio.Play();

    }

    public void StopFlight()
    {
        audio.Stop();
    }

    // 射击
    public void Shoot()
    {
        // A new shot restarts the clip only if it is idle or more than 0.1 s in. Calls inside that
        // window are dropped, which limits overlapping restarts.
        if (!shootaudio.isPlaying || shootaudio.time > 0.1f)
        {
            shootaudio.Play();
        }

    }


}
