/*
 * Contract for page hosts that show a view with a transition and can go back.
 */
using System.Windows.Controls;

namespace EVMETOR.Toolkit.PageTransitions
{
    public interface IFallbackControl
    {
        void ShowPage(UserControl view, PageTransitionType transitionType);
        void GoBack();
    }
}
