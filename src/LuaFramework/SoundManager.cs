/*
 * Plays background music and sound effects from AudioClips cached by asset name from an asset
 * bundle. LoadAsset fills the cache through the ResourceManager's LoadBundle and remembers the
 * bundle name. When a clip's audio data turns out to be unloaded, PlayMusic and PlaySound reload
 * that bundle and retry, with mReloading preventing a second reload. Music uses one looping
 * AudioSource added to this object on first use, while effects reuse idle child AudioSources and
 * create new ones when none is free. Enable and volume settings are applied to existing sources
 * and stored for new ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Jalnetix;

namespace LuaFramework {
    public class SoundManager : Manager
    {
        //背景音乐的播放器
        private AudioSource music_audio;
        //音效播放器
        private List<AudioSource> soundAudios = new List<AudioSource>();
        //声音资源   优化音效
        private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();

        /// <summary>
        /// Read when an effect is played and copied to each new effect source; false makes
        /// PlaySound do nothing.
        /// </summary>
        private bool isSound = true;
        private float mMusicValue = 1f;
        private float mSoundValue = 1f;
        /// <summary>
        /// The last bundle name given to LoadAsset; it is the one reloaded for unloaded clips.
        /// </summary>
        private string mAssetsName = string.Empty;
        // Set while a clip's bundle is reloaded, so a clip still unloaded after it plays as it is.
        private bool mReloading = false;
        //背景音乐播放器
        private AudioSource musicAudio
        {
            get
            {
                // Unity's null check also catches a destroyed component, so a new looping source
                // is added in that case too.
                if (!music_audio)
                {
                    music_audio = gameObject.AddComponent<AudioSource>();
                    music_audio.loop = true;
                }
                return music_audio;
            }
        }

        void Start()
        {
        }

        //加载声音资源  根据指定的游戏动态加载，卸载
        public void LoadAsset(string name)
        {
            LoadAsset(name, false);
        }

        /// <summary>
        /// 加载音效资源   
        /// </summary>
        /// <param name="name"></param>
        /// <param name="addtive"></param>
        public void LoadAsset(string name, bool addtive)
        {
            try
            {
            // The name is stored even when the load then fails.
            this.mAssetsName = name;
            //资源管理器是出于活动状态
                ResourceManager man = LuaHelper.GetResManager();
            AssetBundle ab = man.LoadBundle(name);
            if (ab)
            {
                // The cache is cleared only when the bundle loaded, so a failed load keeps the old
                // clips. Only assets whose exact type is AudioClip are added.
                if (!addtive) this.sounds.Clear();
                    UnityEngine.Object[] res = ab.LoadAllAssets();
                    for (int i = 0; i < res.Length; i++)
                    {
                        if (res[i].GetType() == typeof(AudioClip))
                        {
                            Add(res[i].name, (AudioClip)res[i]);
                        }
                    }
                }
            }
            catch (Exception e) { Debug.Log("audio name: " + name + "  error:" + e.ToString()); }
        }

        //加载自己资源包被卸载了，再次加载   针对这个管理器对象还存在
        private void LoadAsset(Action func)
        {
            // The reload is not additive: the cache is refilled with the bundle's clips, then the
            // retry runs.
            LoadAsset(this.mAssetsName);
            if (func != null) func();
        }

        //存储到字典的物品改变为此场景下的音效
        public void LoadAsset()
        {
            //加载资源声音
            LoadAsset(SceneManager.currenSceneName + "sounds");
        }

        /// <summary>
        /// 播放音乐（单曲，可循环）
        /// </summary>
        /// <param name="name">名称（资源中的名称）</param>
        public void PlayMusic(string name)
        {
            //获取资源中的音频
            AudioClip clip = Get(name);
            // Unknown names do nothing. The retry runs synchronously inside LoadAsset, so it
            // finishes before mReloading is reset.
            if (clip)
            {
                //音频资源没有加载却已经播放音频片段
                if (clip.loadState == AudioDataLoadState.Unloaded && !mReloading)
                {
                    //执行加载
                    mReloading = true;
                    LoadAsset(() =>
                    {
                        PlayMusic(name);
                    });
                    mReloading = false;
                    return;
                }
                musicAudio.clip = clip;
                // While music is disabled through SetMusic, the clip is assigned but not started.
                if (musicAudio.enabled)
                    musicAudio.Play();
            }
        }

        /// <summary>
        /// 播放音效（多曲播放，可循环）
        /// </summary>
        /// <param name="name"></param>
        public void PlaySound(string name, bool loop)
        {
            if (!isSound)
                return;
            var clip = Get(name);
            if (clip)
            {
                if (clip.loadState == AudioDataLoadState.Unloaded && !mReloading)
                {
                    mReloading = true;
                    LoadAsset(() =>
                    {
                        PlaySound(name, loop);
                    });
                    mReloading = false;
                    return;
                }
                var source = GetFreeSoundSource();
                source.clip = clip;
                source.Play();
                // Setting loop after Play still applies to the sound that is playing.
                source.loop = loop;
            }
        }

        public void PlaySound(string name)
        {
            PlaySound(name, false);
        }

        /// <summary>
        /// 停止播放音效（循环播放时循环停止）
        /// </summary>
        /// <param name="name"></param>
        public void StopSound(string name)
        {
            for (int i = 0; i < soundAudios.Count; i++)
            {
                // Only sources currently playing that clip are affected; the clip name matches the
                // cache key because keys are asset names. The sources are paused rather than
                // stopped, and a paused source reports isPlaying as false, so GetFreeSoundSource
                // can reuse it.
                if (soundAudios[i].isPlaying && soundAudios[i].clip.name == name)
                {
                    soundAudios[i].loop = false;
                    soundAudios[i].Pause();
                }
            }
        }

        /// <summary>
        /// 暂停播放（声音继续播放）
        /// </summary>
        public void Pause()
        {
            PauseMuisc();
            PauseSounds();
        }

        public void PauseMuisc()
        {
            this.musicAudio.Pause();
        }

        /// <summary>
        /// Paused effect sources count as free for reuse by GetFreeSoundSource.
        /// </summary>
        public void PauseSounds()
        {
            for (int i = 0; i < soundAudios.Count; i++)
            {
                soundAudios[i].Pause();
            }
        }

        public void SetMusic(bool enabled)
        {
            musicAudio.enabled = enabled;
        }

        public void SetSound(bool enabled)
        {
            this.isSound = enabled;
            for (int i = 0; i < soundAudios.Count; i++)
            {
                soundAudios[i].enabled = enabled;
            }
        }

        public void SetVolume(float music, float sound)
        {
            this.mMusicValue = music;
            this.mSoundValue = sound;
            // The stored values are also given to effect sources created later.
            this.musicAudio.volume = this.mMusicValue;
            for (int i = 0; i < soundAudios.Count; i++)
            {
                soundAudios[i].volume = this.mSoundValue;
            }
        }

        /// <summary>
        /// 为播放音效创建音频播放器
        /// </summary>
        /// <returns>播放器</returns>
        private AudioSource GetFreeSoundSource()
        {
            // The first source that is not playing is reused. A new source takes the current
            // volume and enable state and is parented to this object.
            for (int i = 0; i < soundAudios.Count; i++)
            {
                if (!soundAudios[i].isPlaying)
                {
                    return soundAudios[i];
                }
            }

            var go = new GameObject("SoundSource");
            AudioSource source = go.AddComponent<AudioSource>();
            source.loop = false;
            source.playOnAwake = false;
            source.volume = this.mSoundValue;
            source.enabled = isSound;
            go.transform.parent = this.transform;
            soundAudios.Add(source);
            return source;
        }

        private void Add(string key, AudioClip value)
        {
            // The first clip stored under a key is kept, and null clips are ignored.
            if (this.sounds.ContainsKey(key) || value == null)
                return;
            this.sounds.Add(key, value);
        }

        /// <summary>
        /// 获取缓存内的资源   缓存的相当于真实的资源
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public AudioClip Get(string key)
        {
            if (!this.sounds.ContainsKey(key))
                return null;
            return this.sounds[key];
        }
    }
}
