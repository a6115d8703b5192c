/*
 * Cashier setup form that lists options in a list box and opens the tool matching the chosen
 * entry. Pressing Enter in the list, double-clicking it or pressing OK all call ExecFunc, which
 * strips spaces from the selected item's text and dispatches on an exact text match. The two log
 * entries open their query forms as modal dialogs, and Escape closes this form.
 */
namespace EVMETOR.FOOD.Client.Pos
{
    using EVMETOR.FOOD.Base;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 收银系统设置界面
    /// </summary>
    public class FrmSetup : FrmChild
    {
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components = null;
        private ListBox lbxDisplay;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbxDisplay = new ListBox();
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            base.SuspendLayout();
            this.lbTitle.Size = new Size(0x11b, 0x23);
            this.lbTitle.Text = "系统设置";
            this.plMain.Controls.Add(this.lbxDisplay);
            this.plMain.Size = new Size(0x11b, 0x56);
            this.btnEsc.Location = new Point(0xc3, 9);
            this.btnOK.Location = new Point(0x6a, 9);
            this.plBottom.Location = new Point(0, 0x79);
            this.plBottom.Size = new Size(0x11b, 0x2c);
            this.lbxDisplay.BackColor = Color.FromArgb(0xe9, 0xed, 0xf1);
            this.lbxDisplay.Font = new Font("宋体", 20f);
            this.lbxDisplay.FormattingEnabled = true;
            this.lbxDisplay.ItemHeight = 0x1b;
            this.lbxDisplay.Items.AddRange(new object[] { "   收银日志管理    ", "   小票打印日志    " });
            this.lbxDisplay.Location = new Point(13, 15);
            this.lbxDisplay.Name = "lbxDisplay";
            this.lbxDisplay.Size = new Size(0x101, 0x3a);
            this.lbxDisplay.TabIndex = 0;
            this.lbxDisplay.DoubleClick += new EventHandler(this.lbxDisplay_DoubleClick);
            this.lbxDisplay.KeyDown += new KeyEventHandler(this.FrmSetup_KeyDown);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x11b, 0xa5);
            base.Name = "FrmSetup";
            this.Text = "FrmSetup";
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public FrmSetup()
        {
            this.components = null;
            this.InitializeComponent();
            // Selecting index 0 guarantees ExecFunc a non-null SelectedItem, because it calls
            // ToString on it without a check.
            this.lbxDisplay.SelectionMode = SelectionMode.One;
            this.lbxDisplay.SelectedIndex = 0;
        }

        /// <summary>
        /// Wired to the list box's KeyDown rather than the form's, so Enter and Escape act only
        /// while the list has focus.
        /// </summary>
        private void FrmSetup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.ExecFunc();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void lbxDisplay_DoubleClick(object sender, EventArgs e)
        {
            this.ExecFunc();
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            this.ExecFunc();
        }

        private void ExecFunc()
        {
            string str = SIString.TryStr(this.lbxDisplay.SelectedItem.ToString());
            // All spaces are removed, so padded item text such as "   收银日志管理    " equals the bare
            // labels compared below.
            string itemText = str.Replace(" ", string.Empty).Trim();
            // Text that is empty after stripping matches no option and does nothing.
            if ((itemText != null) && (itemText != ""))
            {
                if (!(itemText == "收银参数设置"))
                {
                    if (itemText == "小票打印设置")
                    {
                        this.PrintParm();
                        return;
                    }
                    if (itemText == "外设参数设置")
                    {
                        this.DeviceParm();
                        return;
                    }
                    if (itemText == "收银日志管理")
                    {
                        this.SaleLogParm();
                        return;
                    }
                    if (itemText == "小票打印日志")
                    {
                        this.PrintLogParm();
                    }
                    return;
                }
                this.SaleParm();
            }
        }

        private void SaleParm()
        {
        }

        private void PrintParm()
        {
        }

        private void DeviceParm()
        {
        }

        private void PrintLogParm()
        {
            // The using block disposes the dialog once ShowDialog returns, which happens when the
            // user closes it.
            using (FrmPosPrintQuery frm = new FrmPosPrintQuery())
            {
                frm.ShowDialog();
            }
        }

        private void SaleLogParm()
        {
            using (FrmPoslogQuery frm = new FrmPoslogQuery())
            {
                frm.ShowDialog();
            }
        }
    }
}
