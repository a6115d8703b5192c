/*
 * Declares a void delegate whose only argument is a button name string.
 */
namespace EVMETOR.Win.Controls
{
    public delegate void SpecialKeyDownEvent(string BtnName);
}
