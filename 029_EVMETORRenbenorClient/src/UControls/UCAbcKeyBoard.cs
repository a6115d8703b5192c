/*
 * A search box above an on-screen keyboard. Each change to the box's text is forwarded to
 * EventTextChange subscribers with the box as sender. Filter gives the trimmed text, or "%" when
 * nothing is entered. The back button hides the containing control if there is one, otherwise this
 * control.
 */
using EVMETOR.Renbenor.ExControls;
using System;
using System.Windows.Forms;


namespace EVMETOR.Renbenor.Client.UControls
{
    public partial class UCAbcKeyBoard : UserControl
    {
        /// <summary>
        /// Keyboard的输入推送时间 事件处理委拖
        /// </summary>
        public event EventTextChangeHandler EventTextChange;

        public BackEvent backEvent;

        //触发事件
        private void txtInputZjm_TextChanged(object sender, EventArgs e)
        {
            if (EventTextChange != null)
            {
                EventTextChange(sender, e);
            }
        }

        public string Filter
        {
            get 
            {
                string filter = txtInputZjm.Text.Trim();
                if (!string.IsNullOrWhiteSpace(filter))
                {
                    return filter;
                }

                // Blank or whitespace-only input gives "%", e.g. "   " gives "%", while " ab "
                // gives "ab".
                return "%";
            }
        }

        public UCAbcKeyBoard()
        {
            InitializeComponent();
        }

        private void btnCloseBack_Click(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                // The whole container is hidden, not only the keyboard; the control hides itself
                // only when it has no parent.
                this.Parent.Visible = false;
                return;
            }

            this.Visible = false;
        }


        /// <summary>
        /// 清除所有的输入
        /// </summary>
        public void Clear()
        {
            this.txtInputZjm.Clear();
        }


        /// <summary>
        /// 全选框中的文本
        /// </summary>
        public void SelectAll()
        {
            if (!txtInputZjm.Focused)
            {
                // Focus comes first so the selection is made in the box that will take the next
                // keystrokes.
                txtInputZjm.Focus();
            }

            this.txtInputZjm.SelectAll();
        }
    }
}
