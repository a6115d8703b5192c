/*
 * Two-way direction enum; Forward is 0, so it is the default value.
 */
namespace EVMETOR.Toolkit.PageTransitions.Transitions
{
    public enum TransitionDirection
    {
        Forward,
        Backward
    }
}
