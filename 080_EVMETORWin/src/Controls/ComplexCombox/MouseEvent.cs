/*
 * Declares a parameterless void delegate, so handlers get no sender or event data.
 */
namespace EVMETOR.Win.Controls.ComplexCombox
{
    public delegate void MouseEvent();
}
