/*
 * Declares a void delegate that passes only the sender and no event arguments.
 */
namespace EVMETOR.Win.Controls.ComplexCombox
{
    public delegate void PopCloseHandler(object sender);
}
