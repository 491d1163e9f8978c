/*
 * States of a game: running, over, won, or demo ended.
 */
namespace PlatformBase
{
    public enum EGameStatus
    {
        Running,
        Over,
        Success,
        DemoOver
    }
}
