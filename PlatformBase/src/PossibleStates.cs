/*
 * States a character can be in, such as idle, jumping or climbing.
 */
namespace PlatformBase
{
    public enum PossibleStates
    {
        Idle,
        Jumping,
        Moving,
        Diving,
        Climbing
    }
}
