/*
 * Sound effect identifiers for a hit, a jump and a spring jump.
 */
namespace PlatformBase
{
    public enum PlatformBaseSounds
    {
        Hit,
        Jump,
        SpringJump
    }
}
