using PlatformanceBase;

namespace CastlePain
{
    /// <summary>
    /// Completion of the castle: the ending reached, as an ECompletion.
    /// </summary>
    public class CastlePainCompletionEnum : PlatformanceCompletionEnum
    {
        public CastlePainCompletionEnum(ECompletion a_completion) : base((int)a_completion)
        {
        }

        public ECompletion Completion
        {
            get { return (ECompletion)Value; }
        }
    }
}
