/*
 * Serializable settings for one animation: a sprite sequence, timing values and an AnimationType
 * that SpriteAnimator reads to choose playback.
 */
using System;
using UnityEngine;

namespace Jalnetix
{
    [Serializable]
    public  class AnimationConfig
    {
        public Sprite[] sprites;
        public float interval;
        public float delay;
        public float duration;
        public AnimationType type;

        public AnimationConfig()
        {

        }

        public int count
        {
            get { return sprites.Length; }
        }

    }
}
