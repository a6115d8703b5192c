/*
 * Collects a return reason of at most 50 characters. Clicking a preset chip appends its text to
 * the description box, and every change to the inner TextBox updates a characters-left counter.
 * Confirm or Cancel sets the dialog result. OnLoad wires the length check, and callers read or
 * preset the text through InfoStr.
 */
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using CSharpCustomPanelControl;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.ReturnCause
{
    public partial class FrmRetunCauseInfo :  FlatMaskBase
    {
        public FrmRetunCauseInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the description box directly. A value set before the form loads does
        /// not refresh the counter, because the TextChanged handler is attached only in OnLoad.
        /// </summary>
        public string InfoStr
        {
            get { return this.txtDescription.Text; }
            set { this.txtDescription.Text = value; }
        }

        private void textBox_textChanged(object sender, EventArgs e)
        {
            int length = this.txtDescription.TextBox.Text.Length;
            // Exceeding 50 cuts the text to 50 characters and moves the caret to the end; setting
            // Text re-enters this handler.
            if (length > 50)
            {
                txtLeftWorkCount.ForeColor = Color.Red;
                this.txtDescription.TextBox.Text = this.txtDescription.TextBox.Text.Substring(0, 50);
                this.txtDescription.TextBox.Select(50, length - 1);
                length = this.txtDescription.TextBox.Text.Length;
            }
            else if (length > 40)
            {
                txtLeftWorkCount.ForeColor = Color.Red;
            }
            else
            {
                txtLeftWorkCount.ForeColor = SystemColors.AppWorkspace;
            }

            // Shows how many characters are left. For example, 43 typed characters show "7字" in
            // red, since any length above 40 turns the counter red.
            txtLeftWorkCount.Text = (50 - length).ToString() + "字";

        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            if (sender is CSharpCustomPanelControl.CustomPanel)
            {
                // A chip that makes the total exactly 50 is still appended.
                if(this.txtDescription.Text.Length + (sender as CSharpCustomPanelControl.CustomPanel).MyText.Length > 50)
                {
                    return;
                }
                this.txtDescription.Text = this.txtDescription.Text + (sender as CSharpCustomPanelControl.CustomPanel).MyText;
            }
            else if (sender is ButtonEx)
            {
                var senderBtn = sender as ButtonEx;
                // Logs the clicked button's name and text before acting on it.
                GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Trade.Detail.ReturnCause.FrmRetunCauseInfo", (sender as Control).Name, (sender as Control).Text), GLogEnum.Info);

                switch (senderBtn.Name)
                {
                    case "btnConfirm":

                        // Setting DialogResult ends a modal ShowDialog call with this result. A
                        // ButtonEx with any other name is only logged.
                        base.DialogResult = System.Windows.Forms.DialogResult.OK;
                        break;

                    case "btnCancel":
                        base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        break;
                }
            }
        }
        private void InitFace()
        {
            // The limit check is attached to the inner TextBox, not to the wrapper control.
            this.txtDescription.TextBox.TextChanged += new EventHandler(textBox_textChanged);

            //设置输入文字左对齐
            this.txtDescription.TextBox.TextAlign = HorizontalAlignment.Left;
            //可多行
            this.txtDescription.TextBox.Multiline = true;

        }
    }
}
