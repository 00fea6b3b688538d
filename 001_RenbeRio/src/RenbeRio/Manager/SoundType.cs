/*
 * Sound categories: BG for background sound, EFFECT for effects.
 */
namespace RenbeRio.Manager
{
    public enum SoundType
    {
        BG,
        EFFECT,
    }
}
