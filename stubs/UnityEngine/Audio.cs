// Stands in for Unity's AudioSource and AudioClip: clips are silent placeholders of a length; play state,
// position, loop, volume, pitch and mute are real and follow the frame clock (Time.time).
using System;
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
        public int frequency { get { return 44100; } }
        public int channels { get { return 2; } }
        public int samples { get { return (int)(length * frequency); } }
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
    }

    public partial class AudioSource : Behaviour
    {
        float startedAt;         // Time.time at which the clip's position was 0 (scaled by pitch)
        float pausedAt = -1f;    // clip position when paused, or -1
        bool playing;
        readonly List<float> shots = new List<float>();   // end times of PlayOneShot sounds

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;

        // The clip position in seconds.
        public float time
        {
            get
            {
                if (!playing || clip == null) return 0f;
                float t = pausedAt >= 0f ? pausedAt : (Time.time - startedAt) * pitch;
                return loop ? t % Mathf.Max(clip.length, 1e-6f) : Mathf.Min(t, clip.length);
            }
            set { if (pausedAt >= 0f) pausedAt = value; else startedAt = Time.time - value / pitch; }
        }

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

        public void Play(ulong delay) { Play(); }

        public void Stop()
        {
            playing = false;
            pausedAt = -1f;
            shots.Clear();
        }

        public void Pause()
        {
            if (playing && pausedAt < 0f) pausedAt = time;
        }

        public void UnPause()
        {
            if (pausedAt < 0f) return;
            startedAt = Time.time - pausedAt / pitch;
            pausedAt = -1f;
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null && isActiveAndEnabled) shots.Add(Time.time + clip.length / pitch);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var s = go.AddComponent<AudioSource>();
            s.clip = clip;
            s.Play();
            Destroy(go, clip.length);
        }

        // Enabling starts a playOnAwake clip; disabling stops the source.
        void OnEnable() { if (playOnAwake && clip != null) Play(); }
        void OnDisable() { Stop(); }
    }
}
