/*
 * An internal four-value state enum, visible only inside this assembly; Normal is the zero
 * default.
 */
namespace EVMETOR.Win.Controls
{
    internal enum ControlState
    {
        Normal,
        Hover,
        Pressed,
        Focused
    }
}
