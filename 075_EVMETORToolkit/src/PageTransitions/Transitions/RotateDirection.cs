/*
 * Four rotation directions numbered 0 to 3; an unset value reads as Up.
 */
namespace EVMETOR.Toolkit.PageTransitions.Transitions
{
    public enum RotateDirection
    {
        Up,
        Down,
        Left,
        Right
    }
}
