using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace EVMETOR.Toolkit.PageTransitions.Controls
{
    /// <summary>
    /// 内容控件：换内容时按当前转场（Transition）让新内容出现
    /// </summary>
    public class TransitionElement : ContentControl
    {
        /// <summary>
        /// 当前转场；为 null 时直接换内容
        /// </summary>
        public Transition Transition { get; set; }

        /// <summary>
        /// 取转场方式对应的转场
        /// </summary>
        public Transition GetTransition(PageTransitionType transitionType)
        {
            return new Transition { TransitionType = transitionType };
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            var element = newContent as UIElement;
            if (Transition == null || element == null)
            {
                return;
            }
            element.BeginAnimation(OpacityProperty, new DoubleAnimation(0, 1, Transition.Duration));
        }
    }

    /// <summary>
    /// 一种转场：方式和时长
    /// </summary>
    public class Transition
    {
        public Transition()
        {
            Duration = new Duration(TimeSpan.FromMilliseconds(500));
        }

        public PageTransitionType TransitionType { get; set; }

        public Duration Duration { get; set; }
    }

    /// <summary>
    /// 转场事件参数（TransitionEventHandler）
    /// </summary>
    public class TransitionEventArgs : EventArgs
    {
    }
}
