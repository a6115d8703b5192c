/*
 * A checkout-button bar that uses the same layout as the desk panel. A click logs the button, and
 * for btnSave it refuses an empty sale order with a prompt; otherwise it runs the main form's
 * Action delegate. After that it refreshes this panel and the cart and moves focus to the cart.
 * Unlike the desk panel it has no reentry flag, does not change item print states and does not
 * hide the keyboard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{  
    /// <summary>
    /// 按钮栏位
    /// </summary>
    public class ActionBottomPanel_Trade : UserControl
    {
        #region 变量
        private FrmMain mainForm;
        private ChooseView view;
        private SaleCart cart;
        #endregion

        #region 构造函数
        public ActionBottomPanel_Trade(FrmMain _mainForm, ChooseView _view, SaleCart _cart)
        {
            this.InitializeComponent();

            this.mainForm = _mainForm;
            this.view = _view;
            this.cart = _cart;
        }
        #endregion

        #region 覆盖基类方法
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SetEnabled();
        }
        #endregion

        #region 按钮命令
        private void buttons_click(object sender, EventArgs e)
        {
            // Sender must be a Control; otherwise the Name lookups here and in the switch throw
            // NullReferenceException.
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name,(sender as Control).Text), GLogEnum.UIEvent);
            // Only "btnSave" is acted on; any other sender name falls straight through to the
            // refresh and focus lines.
            switch ((sender as Control).Name)
            {
                case "btnSave":
                    if (mainForm.Bean.SaleOrder.ItemList.Count == 0)
                    {
                        SysUIAssistor.ShowPromptWithOffset("请选择【菜品】！", "", 30, null, true);
                        // Returning here skips the refresh below, so the cart's enabled state and
                        // focus stay as they were.
                        return;
                    }
                    // A null Action is skipped silently, and the refresh below still runs.
                    if (mainForm.Action != null) mainForm.Action();
                    break;
            }

            this.SetEnabled();
            cart.SetEnabled();
            cart.SetFocus();
        }
        #endregion

        #region 设置使能状态
        public void SetEnabled()
        {

        }
        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tbl;
        private ButtonEx btnSave;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbl = new TableLayoutPanel();
            this.btnSave = new ButtonEx();
            this.tbl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl
            // 
            this.tbl.ColumnCount = 1;
            this.tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tbl.Controls.Add(this.btnSave, 0, 0);
            this.tbl.Dock = DockStyle.Fill;
            this.tbl.Location = new Point(0, 0);
            this.tbl.Margin = new Padding(0);
            this.tbl.Name = "tbl";
            this.tbl.RowCount = 1;
            this.tbl.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tbl.Size = new Size(351, 61);
            this.tbl.TabIndex = 30;
            // 
            // btnSave
            // 
            this.btnSave.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSave.BackColor = Color.FromArgb(255, 195, 0);
            this.btnSave.BorderColor = Color.FromArgb(255, 195, 0);
            this.btnSave.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnSave.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnSave.CornerTip.ForeColor = Color.White;
            this.btnSave.CornerTip.Height = 20;
            this.btnSave.CornerTip.MinValue = 99;
            this.btnSave.CornerTip.OffsetY = 0;
            this.btnSave.CornerTip.OffseX = 0;
            this.btnSave.CornerTip.Value = 0;
            this.btnSave.CornerTip.Width = 25;
            this.btnSave.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnSave.DisabledBorderColor = Color.Silver;
            this.btnSave.DisableForeColor = SystemColors.GrayText;
            this.btnSave.Dock = DockStyle.Fill;
            this.btnSave.FaltStyle = FlatStyle.Flat;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.btnSave.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.btnSave.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnSave.Font = new Font("微软雅黑", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnSave.IgnoreFocused = false;
            this.btnSave.IgnoreMouseOver = true;
            this.btnSave.IgnoreMouseOverOffset = false;
            this.btnSave.Image = null;
            this.btnSave.ImageGrayLevelWhenDisable = 60;
            this.btnSave.ImageOffsetX = 0;
            this.btnSave.ImageOffsetY = 0;
            this.btnSave.IsAloneLayoutImage = false;
            this.btnSave.IsCallMouseDownWhenEnter = true;
            this.btnSave.IsHideVriticalBorder = false;
            this.btnSave.IsIgnoreBrushBorder = false;
            this.btnSave.IsIgnoreEnter = false;
            this.btnSave.IsProcessImageWhenDisable = true;
            this.btnSave.IsProcessTransparentBackground = true;
            this.btnSave.IsShowTip = false;
            this.btnSave.Location = new Point(0, 0);
            this.btnSave.Margin = new Padding(0);
            this.btnSave.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.btnSave.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.btnSave.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 10;
            this.btnSave.Size = new Size(351, 61);
            this.btnSave.TabIndex = 31;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "结账";
            this.btnSave.TextOffsetX = 0;
            this.btnSave.TextOffsetY = 0;
            this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSave.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnSave.Tip.Count = 0;
            this.btnSave.Tip.Font = new Font("微软雅黑", 9F);
            this.btnSave.Tip.ForeColor = Color.White;
            this.btnSave.Tip.OffsetY = 0;
            this.btnSave.Tip.OffseX = 0;
            this.btnSave.Tip.Radius = 8;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.buttons_click);
            // 
            // ActionBottomPanel_Trade
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tbl);
            this.Name = "ActionBottomPanel_Trade";
            this.Size = new Size(351, 61);
            this.tbl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
