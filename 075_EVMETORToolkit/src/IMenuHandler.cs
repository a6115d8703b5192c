/*
 * Contract for pop-up menu click handlers that receive the clicked menu first.
 */
using System.Windows;

namespace EVMETOR.Toolkit
{
    public interface IMenuHandler
    {
        MenuItem CurrentMenu { get; set; }

        void HandleClick(object sender, RoutedEventArgs e);
    }
}
