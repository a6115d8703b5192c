/*
 * Contract that supplies the view control to show for a menu.
 */
using System.Windows.Controls;

namespace EVMETOR.Toolkit
{
    public interface IViewChangeHandler
    {
        UserControl ChangeView(MenuItem menu);
    }
}
