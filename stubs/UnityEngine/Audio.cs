// Stands in for Unity's AudioSource and AudioClip: clips are silent placeholders of a length; play state, loop,
// volume, pitch and mute are real and follow the frame clock (Time.time).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }

    public sealed partial class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        internal AudioClip(float length) { this.length = length; }

        public float length { get; private set; }
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
    }

    public partial class AudioSource : Behaviour
    {
        bool playing;
        float startedAt;                                  // Time.time at which the clip's position was 0 (scaled by pitch)
        float pausedAt = -1f;                             // clip position while paused, else -1
        readonly List<float> shots = new List<float>();   // end times of PlayOneShot sounds

        [field: SerializeField] public AudioClip clip { get; set; }
        [field: SerializeField] public bool loop { get; set; }
        [field: SerializeField] public bool mute { get; set; }
        [field: SerializeField] public float volume { get; set; } = 1f;
        [field: SerializeField] public float pitch { get; set; } = 1f;
        [field: SerializeField] public bool playOnAwake { get; set; } = true;

        // Playing until the clip's end (never with loop), not while paused, or while a one-shot sound lasts.
        public bool isPlaying
        {
            get
            {
                shots.RemoveAll(end => end <= Time.time);
                if (shots.Count > 0) return true;
                if (!playing || pausedAt >= 0f || clip == null) return false;
                if (!loop && (Time.time - startedAt) * pitch >= clip.length) playing = false;
                return playing;
            }
        }

        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            if (clip == null) return;
            playing = true;
            pausedAt = -1f;
            startedAt = Time.time;
        }

        public void Stop()
        {
            playing = false;
            pausedAt = -1f;
            shots.Clear();
        }

        public void Pause()
        {
            if (playing && pausedAt < 0f) pausedAt = (Time.time - startedAt) * pitch;
        }

        public void UnPause()
        {
            if (pausedAt < 0f) return;
            startedAt = Time.time - pausedAt / pitch;
            pausedAt = -1f;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip != null && isActiveAndEnabled) shots.Add(Time.time + clip.length / pitch);
        }

        // Enabling starts a playOnAwake clip; disabling stops the source.
        void OnEnable() { if (playOnAwake && clip != null) Play(); }
        void OnDisable() { Stop(); }
    }
}
