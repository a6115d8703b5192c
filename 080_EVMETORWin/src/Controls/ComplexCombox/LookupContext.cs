using System.Collections.Generic;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls.ComplexCombox
{
    /// <summary>
    /// 下拉查找的上下文：弹出面板要列出的数据（DataSource）和列（Mapping：列标题 -> 属性名），
    /// 选中的对象（ContextValue）。选中一行时触发 CloseHandler，清除时触发 ClearHandler。
    /// </summary>
    public class LookupContext
    {
        private object _dataSource;

        public event PopCloseHandler CloseHandler;

        public event PopCloseHandler ClearHandler;

        public PopupControlHost PopupControlHost { get; set; }

        public Dictionary<string, string> Mapping { get; set; }

        /// <summary>
        /// 选中的对象
        /// </summary>
        public object ContextValue { get; private set; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                // An open panel shows the new rows at once (the list follows the typed text).
                if (PopupControlHost != null && PopupControlHost.Visible)
                {
                    PopupControlHost.BindData();
                }
            }
        }

        /// <summary>
        /// 按 Mapping 重建弹出面板的列
        /// </summary>
        public void SetColumns()
        {
            if (PopupControlHost != null)
            {
                PopupControlHost.BindData();
            }
        }

        /// <summary>
        /// 监听输入框的按键：下/上箭头移动面板中的当前行，回车选中当前行，Esc 关闭面板
        /// </summary>
        public void AddListen(TextBox textBox)
        {
            textBox.KeyDown += (s, e) =>
            {
                PopupControlHost host = PopupControlHost;
                bool open = host != null && host.Visible;
                switch (e.KeyCode)
                {
                    case Keys.Down:
                    case Keys.Up:
                        if (open)
                        {
                            host.MoveCurrentRow(e.KeyCode == Keys.Down ? 1 : -1);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Enter:
                        if (open && host.CurrentItem != null)
                        {
                            Select(host.CurrentItem);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Escape:
                        if (open)
                        {
                            host.Close();
                            e.Handled = true;
                        }
                        break;
                }
            };
        }

        /// <summary>
        /// 选中一个对象
        /// </summary>
        public void Select(object item)
        {
            ContextValue = item;
            if (CloseHandler != null)
            {
                CloseHandler(this);
            }
        }

        /// <summary>
        /// 清除选中
        /// </summary>
        public void Clear()
        {
            ContextValue = null;
            if (ClearHandler != null)
            {
                ClearHandler(this);
            }
        }
    }
}
