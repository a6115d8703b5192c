/*
 * Declares the delegate type for transition events, taking the sender and a TransitionEventArgs.
 */
namespace EVMETOR.Toolkit.PageTransitions.Controls
{
    public delegate void TransitionEventHandler(object sender, TransitionEventArgs e);
}
