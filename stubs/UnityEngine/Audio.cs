// Stand-in for the Unity engine's AudioClip and AudioSource: nothing is heard; a source keeps its clip's time,
// which Engine.Step advances, and stops at the clip's end or starts over when looping.
namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        // The host makes the blank placeholders that stand for the missing sound files.
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake;
        public float volume = 1;
        public AudioRolloffMode rolloffMode;

        public bool isPlaying { get; private set; }
        public float time { get; private set; }

        public void Play()
        {
            time = 0;
            isPlaying = clip != null;
        }

        public void Pause() { isPlaying = false; }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        internal void Advance(float deltaTime)
        {
            if (!isPlaying) return;
            time += deltaTime;
            if (time < clip.length) return;
            if (loop) time %= clip.length;
            else Stop();
        }
    }
}
