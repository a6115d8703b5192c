using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace EVMETOR.Toolkit.Helpers
{
    /// <summary>
    /// 容器内输入控件的焦点与校验辅助方法
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// 容器内的文本框获取焦点时，把光标放到文本末尾（toEnd 为 false 时放到开头）
        /// </summary>
        public static void SetCaretIndexWhenTextboxFocused(this UIElement container, bool toEnd)
        {
            container.AddHandler(UIElement.GotKeyboardFocusEvent, new KeyboardFocusChangedEventHandler((s, e) =>
            {
                var textBox = e.OriginalSource as TextBox;
                if (textBox != null)
                    textBox.CaretIndex = toEnd ? textBox.Text.Length : 0;
            }));
        }

        /// <summary>
        /// 校验容器内所有绑定，全部通过返回 true
        /// </summary>
        public static bool CheckSummaryValidation(this DependencyObject container)
        {
            bool valid = true;
            var values = container.GetLocalValueEnumerator();
            while (values.MoveNext())
            {
                var expression = BindingOperations.GetBindingExpressionBase(container, values.Current.Property);
                if (expression != null)
                    expression.ValidateWithoutUpdate();
            }
            if (Validation.GetHasError(container))
                valid = false;
            foreach (var child in LogicalTreeHelper.GetChildren(container).OfType<DependencyObject>())
            {
                if (!child.CheckSummaryValidation())
                    valid = false;
            }
            return valid;
        }
    }
}
