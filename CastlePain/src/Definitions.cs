/*
 * Enumerations shared by the game: difficulty levels, completion stages, the screen a difficulty
 * menu leads to, music on/off and ending-demo choices.
 */
using i = Base.Base;

namespace CastlePain
{
    #region

    public enum EGamerLevel
    {
        Easy,
        Medium,
        HardCore
    }

    public enum ECompletion
    {
        Tomb,
        Volcano,
        Bats,
        Pusher,
        Demo,
        Foragor,
        Windmill,
        Birds,
        Pool,
        Trolley,
        Chimney,
        Princess
    }

    public enum EDifficultyMenuScreen
    {
        Game,
        LocalScores,
        OnlineScores
    }

    /// <summary>
    /// Off is 0 and On is 1, so the state can be used as a volume multiplier.
    /// </summary>
    public enum VolumeStates
    {
        Off,
        On
    }

    public enum EndingDemoScreenStates
    {
        Buy,
        DoNotBuy,
        Neutral
    }

    #endregion
}
