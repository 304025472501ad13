namespace Jalnetix
{
    /// <summary>
    /// How an AnimationConfig plays: a cycle of sprites, or a spin of the current sprite.
    /// </summary>
    public enum AnimationType
    {
        Sprite,
        Rotation
    }
}
