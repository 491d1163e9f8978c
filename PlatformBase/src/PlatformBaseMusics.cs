/*
 * Music identifiers for winning and for the end of the demo.
 */
namespace PlatformBase
{
    public enum PlatformBaseMusics
    {
        Win,
        DemoOver
    }
}
