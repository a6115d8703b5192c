/*
 * A header strip that shows the table/card number and the order number of the main form's current
 * sale order. RefreshFace and SetEnabled both copy CardNo and OrderNo from the live order into the
 * value labels; until one of them runs, the designer placeholders "A01" and "---" are shown.
 * Clicking the strip hides the cart list's options popup if it is open. A btnClear click clears
 * the cart and then returns focus to the choose list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public class CartHeader_Trade : UserControl
    {
        #region 变量
        /// <summary>
        /// Shared with the owning screen; every refresh reads the order afresh through
        /// mainForm.Bean rather than caching it here.
        /// </summary>
        private FrmMain mainForm;
        private ChooseView view;
        private SaleCart cart;
        private CartHeader header;
        private SaleOrderProxy orderProxy = new SaleOrderProxy();
        #endregion

        #region 覆盖基类方法
        /// <summary>
        /// Load
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
        }
        #endregion

        #region 构造函数
        public CartHeader_Trade(FrmMain _mainForm, ChooseView _view, SaleCart _cart, CartHeader _header)
        {
            this.InitializeComponent();

            this.mainForm = _mainForm;
            this.view = _view;
            this.cart = _cart;
            this.header = _header;
        }
        #endregion

        /// <summary>
        /// 按钮栏按钮单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, MouseEventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name,(sender as Control).Text), GLogEnum.UIEvent);
            // Only "btnClear" does work; focus still moves to the choose list after any other
            // sender.
            switch ((sender as Control).Name)
            {
                case "btnClear":
                    CancelOrder();
                    break;
            }
            //焦点回到【菜品列表】
            this.view.chooseList.SetFocus();
        }

        /// <summary>
        /// SetEnabled also calls RefreshData, so either entry point leaves the labels matching the
        /// current order.
        /// </summary>
        public void RefreshFace()
        {
            this.RefreshData();
            this.SetEnabled();
        }

        /// <summary>
        /// 设置使能状态
        /// </summary>
        public void SetEnabled()
        {
            SaleOrderData snap = mainForm.Bean.SaleOrder;

            // After the labels are updated, GC.Collect forces a full blocking collection on the
            // calling UI thread, and this happens on every SetEnabled call.
            this.RefreshData();

            //GC回收
            System.GC.Collect();
        }

        #region 初始化界面
        private void InitFace()
        {
        }
        #endregion

        #region 取消订单
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <returns></returns>
        private void CancelOrder()
        {
            SaleOrderData order = mainForm.Bean.SaleOrder;

            //清空
            cart.Clear(true, "");
            // The cart is cleared by its own Clear call just above; SetEnabled follows so the cart
            // updates its controls after clearing.
            cart.SetEnabled();
        }
        #endregion

        #region 显示临时性数据
        private void RefreshData()
        {
            // Values are read from the order at call time; a null CardNo or OrderNo shows as an
            // empty label, because WinForms turns a null Text into an empty string.
            SaleOrderData order = mainForm.Bean.SaleOrder;
            //桌/牌
            this.txtDesk.Text = order.CardNo;
            //单号
            this.txtOrderNo.Text = order.OrderNo;
        }
        #endregion

        private void CartHeader_Trade_Click(object sender, EventArgs e)
        {
            // The popup may not exist yet, so it is checked for null first; this handler only ever
            // hides it and never shows it.
            if (this.cart.cartList.frmoptions != null)
            {
                if (this.cart.cartList.frmoptions.Visible == true)
                {
                    this.cart.cartList.frmoptions.Visible = false;
                }
            }
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private Label lblOrderNo;
        private Label txtDesk;
        private Label lblDesk;
        private Label txtOrderNo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblDesk and lblOrderNo hold fixed captions; txtDesk and txtOrderNo hold the values that
        /// RefreshData overwrites. Click is wired on the strip itself, so clicks that land on a
        /// child label do not raise it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOrderNo = new Label();
            this.txtDesk = new Label();
            this.lblDesk = new Label();
            this.txtOrderNo = new Label();
            this.SuspendLayout();
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.AutoSize = true;
            this.lblOrderNo.BackColor = Color.Transparent;
            this.lblOrderNo.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderNo.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblOrderNo.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.spchar12;
            this.lblOrderNo.ImageAlign = ContentAlignment.BottomRight;
            this.lblOrderNo.Location = new Point(6, 34);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new Size(43, 20);
            this.lblOrderNo.TabIndex = 154;
            this.lblOrderNo.Text = "单号 ";
            this.lblOrderNo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtDesk
            // 
            this.txtDesk.AutoSize = true;
            this.txtDesk.BackColor = Color.Transparent;
            this.txtDesk.Font = new Font("微软雅黑", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.txtDesk.ForeColor = Color.FromArgb(75, 75, 75);
            this.txtDesk.Location = new Point(70, 8);
            this.txtDesk.Name = "txtDesk";
            this.txtDesk.Padding = new Padding(0, 1, 0, 0);
            this.txtDesk.Size = new Size(38, 20);
            this.txtDesk.TabIndex = 151;
            this.txtDesk.Text = "A01";
            this.txtDesk.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDesk
            // 
            this.lblDesk.AutoSize = true;
            this.lblDesk.BackColor = Color.Transparent;
            this.lblDesk.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblDesk.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblDesk.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.spchar12;
            this.lblDesk.ImageAlign = ContentAlignment.BottomRight;
            this.lblDesk.Location = new Point(6, 8);
            this.lblDesk.Name = "lblDesk";
            this.lblDesk.Size = new Size(60, 20);
            this.lblDesk.TabIndex = 152;
            this.lblDesk.Text = "桌/牌号";
            this.lblDesk.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.AutoSize = true;
            this.txtOrderNo.BackColor = Color.Transparent;
            this.txtOrderNo.Font = new Font("微软雅黑", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderNo.ForeColor = Color.FromArgb(75, 75, 75);
            this.txtOrderNo.Location = new Point(51, 34);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new Size(30, 19);
            this.txtOrderNo.TabIndex = 153;
            this.txtOrderNo.Text = "---";
            this.txtOrderNo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CartHeader_Trade
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(232, 233, 238);
            this.Controls.Add(this.lblOrderNo);
            this.Controls.Add(this.txtDesk);
            this.Controls.Add(this.lblDesk);
            this.Controls.Add(this.txtOrderNo);
            this.Name = "CartHeader_Trade";
            this.Size = new Size(411, 62);
            this.Click += new EventHandler(this.CartHeader_Trade_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
