// Stand-in for the Unity engine's video and audio (UnityEngine.Video, AudioSource, UnityEngine.Audio):
// a video player that prepares and seeks on a later frame and advances while playing, audio sources
// that play a clip for its length, and mixers that keep their floats.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, playOnAwake = true;
        public float time;
        public bool isPlaying { get; private set; }
        public void Play()
        {
            time = 0;
            isPlaying = clip;
        }

        void OnEnable()
        {
            if (playOnAwake) Play();
        }

        void Update()
        {
            if (isPlaying && (time += Time.deltaTime) >= clip.length) isPlaying = false;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>
        /// Unlike Unity, which returns false for a name that is not an exposed parameter of the
        /// mixer, this stub stores any name and returns true.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            floats[name] = value;
            return true;
        }
        public bool GetFloat(string name, out float value) => floats.TryGetValue(name, out value);
    }

    public class AudioMixerSnapshot : Object
    {
        /// The snapshot that the mixer last moved to.
        public static AudioMixerSnapshot active;
        /// <summary>
        /// Switches at once and ignores timeToReach, where Unity blends toward the snapshot over
        /// that many seconds.
        /// </summary>
        public void TransitionTo(float timeToReach) => active = this;
    }
}

namespace UnityEngine.Video
{
    public enum VideoRenderMode { CameraFarPlane, CameraNearPlane, RenderTexture, MaterialOverride, APIOnly }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler prepareCompleted, seekCompleted;
        public string url;
        public bool playOnAwake = true;
        public VideoRenderMode renderMode = VideoRenderMode.MaterialOverride;
        public ulong frameCount;
        public float frameRate = 30;
        public double time;
        bool preparing, seeking;
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public double length => frameCount / frameRate;
        public long frame
        {
            get => (long)(time * frameRate + 1e-6);
            set
            {
                time = (double)value / frameRate;
                seeking = true;
            }
        }
        public void Prepare() => preparing = true;
        /// <summary>
        /// Unlike Unity, Play does not start preparation, so an unprepared player plays with
        /// isPrepared left false.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;

        void Update()
        {
            if (isPlaying) time += Time.deltaTime;
            if (seeking)
            {
                seeking = false;
                seekCompleted?.Invoke(this);
            }
            if (!preparing) return;
            preparing = false;
            isPrepared = true;
            prepareCompleted?.Invoke(this);
        }
    }
}
