/*
 * Provides a base window for dialogs. The constructor wires up handlers so that pressing the left
 * mouse button anywhere drags the window, Return moves focus forward, and Escape runs an assigned
 * cancel delegate. When the window loads, an optional storyboard resource is started. Subclasses
 * pick the animation target by setting its name before the window loads; the turn direction
 * defaults to X.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace EVMETOR.Toolkit.Windows
{
    public class DialogWindow : Window
    {
        private Storyboard _storyboard = null;

        /// <summary>
        /// This is invoked late-bound with the sender and key arguments, so its parameters must
        /// accept those two values or DynamicInvoke throws.
        /// </summary>
        public Delegate CancelCommand { get; set; }

        protected string StoryboardTargetName { get; set; }

        protected string TurnDirection { get; set; }

        public DialogWindow()
        {
            this.MouseLeftButtonDown += DialogWindow_MouseLeftButtonDown;
            this.KeyDown += DialogWindow_KeyDown;
            this.Loaded += DialogWindow_Loaded;
            
            TurnDirection = "X";
        }

        private void DialogWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The storyboard is looked up by key through the resource tree. If the resource is
            // missing or the target name is blank, no animation runs.
            _storyboard = TryFindResource("LoadingStoryboard") as Storyboard;
            if (_storyboard != null && !string.IsNullOrWhiteSpace(StoryboardTargetName))
            {
                _storyboard.SetProperties(StoryboardTargetName, TurnDirection);
                this.BeginStoryboard(_storyboard);
            }
        }

        private void DialogWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Marking the key as handled keeps Return from going any further, so it behaves
                // like Tab and advances focus instead.
                e.Handled = true;
                var focusedControl = e.OriginalSource as UIElement;
                focusedControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }

            if (e.Key == Key.Escape && CancelCommand != null)
            {
                CancelCommand.DynamicInvoke(sender, e);
            }
        }

        private void DialogWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be held down, which is always true here because
            // this handler is attached only to MouseLeftButtonDown.
            DragMove();
        }
    }
}
