using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace EVMETOR.Toolkit.PageTransitions
{
    /// <summary>
    /// 页面切换容器：显示一个页面并记住之前的页面（GoBack 回到上一页）；新页面以转场方式出现
    /// </summary>
    public class PageViewTransition : UserControl, IFallbackControl
    {
        private readonly Stack<UserControl> pages = new Stack<UserControl>();
        private readonly ContentPresenter presenter = new ContentPresenter();

        public PageViewTransition()
        {
            Content = presenter;
            TransitionType = PageTransitionType.Fade;
        }

        /// <summary>
        /// 默认的转场方式
        /// </summary>
        public PageTransitionType TransitionType { get; set; }

        public void ShowPage(UserControl view, PageTransitionType transitionType)
        {
            if (view == null)
            {
                return;
            }
            pages.Push(view);
            Show(view, transitionType);
        }

        public void GoBack()
        {
            if (pages.Count < 2)
            {
                return;
            }
            pages.Pop();
            Show(pages.Peek(), TransitionType);
        }

        private void Show(UserControl view, PageTransitionType transitionType)
        {
            presenter.Content = view;
            var duration = new Duration(TimeSpan.FromMilliseconds(400));
            string name = transitionType.ToString();
            if (name.Contains("Fade"))
            {
                view.BeginAnimation(OpacityProperty, new DoubleAnimation(0, 1, duration));
            }
            if (name.StartsWith("Slide"))
            {
                var move = new TranslateTransform();
                view.RenderTransform = move;
                move.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(ActualWidth, 0, duration));
            }
            else if (name.StartsWith("Grow"))
            {
                var scale = new ScaleTransform();
                view.RenderTransformOrigin = new Point(0.5, 0.5);
                view.RenderTransform = scale;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, new DoubleAnimation(0, 1, duration));
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, new DoubleAnimation(0, 1, duration));
            }
            else if (name.StartsWith("Flip"))
            {
                var scale = new ScaleTransform();
                view.RenderTransformOrigin = new Point(0.5, 0.5);
                view.RenderTransform = scale;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, new DoubleAnimation(-1, 1, duration));
            }
            else if (name.StartsWith("Spin"))
            {
                var rotate = new RotateTransform();
                view.RenderTransformOrigin = new Point(0.5, 0.5);
                view.RenderTransform = rotate;
                rotate.BeginAnimation(RotateTransform.AngleProperty, new DoubleAnimation(-360, 0, duration));
            }
        }
    }
}
