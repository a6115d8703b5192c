/*
 * Declares the delegate type for handlers of up-down button paint events.
 */
namespace EVMETOR.ExControls
{
    public delegate void UpDownButtonPaintEventHandler(object sender, UpDownButtonPaintEventArgs e);
}
