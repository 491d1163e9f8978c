using PlatformanceBase;

namespace CastlePain
{
    /// <summary>
    /// A castle game starts at the first completion, Tomb.
    /// </summary>
    public class CastlePainCompletionEnumCreator : PlatformanceCompletionEnumCreator
    {
        public override PlatformanceCompletionEnum Create()
        {
            return new CastlePainCompletionEnum(ECompletion.Tomb);
        }
    }
}
