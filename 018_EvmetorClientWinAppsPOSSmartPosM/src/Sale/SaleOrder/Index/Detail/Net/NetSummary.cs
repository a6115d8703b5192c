/*
 * A WinForms user control that shows the payment summary of a network order in four stacked rows:
 * item count with original total, discount or activity spend, memo or platform service, and
 * expected income. OnLoad blanks the value labels. ShowData reads the current order from the main
 * form's Bean.OrderData, fills the rows according to the order's source type, then resizes the
 * memo row and grows the parent if the rows no longer fit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Microsoft.WinControls.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Net
{
    /// <summary>
    /// 网络订单 付款总计信息
    /// </summary>
    public class NetSummary : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Source of the displayed order; ShowData reads mainForm.Bean.OrderData on every call.
        /// </summary>
        private FrmMain mainForm;
        private ViewDefault.DefaultView view;
        private NetDetail detail;

        private Label txtAmount;
        private Label lblAmount;
        private Label txtMemo;
        private Label lblMemo;
        private Label txtPay;
        private Label lblPay;
        private Label lblSum;
        private Label txtSumAmount;
        private Label txtSumCount;

        private Panel trSum;
        private Panel trPay;
        private Panel trMemo;
        private Label txtPlatformExpense;
        private Panel trAmount;
        public NetSummary(FrmMain _mainForm, ViewDefault.DefaultView _view, NetDetail _detail)
        {
            this.InitializeComponent();
            this.mainForm = _mainForm;
            this.view = _view;
            this.detail = _detail;
        }

        /// <summary>
        /// Clears the placeholder "-" texts set by the designer so nothing shows until ShowData
        /// runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
            this.SetEnabled();
        }

        /// <summary>
        /// 菜单按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttons_click(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 显示单据数据
        /// </summary>
        public void ShowData()
        {
            var data = this.mainForm.Bean.OrderData;
            // Reset on every call because the Waimai branch changes this label to "优惠:"; without
            // the reset, later orders would keep that caption.
            lblPay.Text = string.Format("活动支出:");
            if (data == null)
            {
                txtSumCount.Text = "";
                txtSumAmount.Text = "";
                txtPay.Text = "";
                txtPlatformExpense.Visible = false;
                txtMemo.Visible = true;
                lblMemo.Text = string.Format("备注:");
                txtMemo.Text = "";
                txtAmount.Text = "";
                return;
            }

            // These sources show real amounts. Candao sources are matched by the enum name
            // containing "candao" in any letter case, not by a fixed value.
            if (data.FromType == OrderFromType.ExternerSales
                || data.FromType == OrderFromType.SelfCustom
                || data.FromType.ToString().ToLower().Contains("candao")
                || data.FromType == OrderFromType.Waimai)
            {
                this.lblSum.Text = "原价合计: ";
                txtSumCount.Text = string.Format("{0}份", data.ItemList.Count);
                txtSumAmount.Text = string.Format("{0}元", data.OriginalAmount.ToString("0.####"));
                if(data.FromType == OrderFromType.Waimai)
                {
                    lblPay.Text = string.Format("优惠:");
                }
                // Shows the gap between the sale and original amounts; for example, with sale 45
                // and original 50 this is -5, shown as "-5元". The "0.####" format drops trailing
                // zeros, so 12.50 shows as "12.5".
                txtPay.Text = string.Format("{0}元", (data.SaleAmount - data.OriginalAmount).ToString("0.####"));
                txtPlatformExpense.Visible = false;
                txtMemo.Visible = true;
                lblMemo.Text = string.Format("备注:");
                txtMemo.Text = data.Memo;
                txtAmount.Text = string.Format("{0}元", data.SaleAmount.ToString("0.####"));
            }
            else
            {
                // Other sources show only the item count; every amount is a literal 0, and the
                // memo row becomes the platform service row.
                txtSumCount.Text = string.Format("{0}份", data.ItemList.Count);
                txtSumAmount.Text = string.Format("{0}元", 0);
                txtPay.Text = string.Format("{0}元", 0);
                txtPlatformExpense.Visible = true;
                txtMemo.Visible = false;
                lblMemo.Text = string.Format("平台服务:");
                txtMemo.Text = string.Format("{0}元", 0);
                txtPlatformExpense.Text = string.Format("{0}元", 0);
                txtAmount.Text = string.Format("{0}元", 0);
            }
            //自动高度
            this.trMemo.Height = Microsoft.WinControls.Common.UIAssistor.GetControlAutoHeight(this.txtMemo, this.trSum.Height);
            // Only ever enlarges the parent, by a 10-pixel margin: if trAmount.Bottom is 125 and
            // the parent is 130 high, 135 > 130, so the parent becomes 135. Parent must be set
            // before ShowData runs, or this line throws.
            if (this.trAmount.Bottom + 10 > this.Parent.Height)
            {
                this.Parent.Height = this.trAmount.Bottom + 10;
            }

            this.txtMemo.Height = Microsoft.WinControls.Common.UIAssistor.GetControlAutoHeight(this.txtMemo, this.lblMemo.Height);

            this.SetEnabled();
        }
        /// <summary>
        /// 初始化界面信息
        /// </summary>
        private void InitFace()
        {
            txtSumCount.Text = "";
            txtSumAmount.Text = "";
            txtPay.Text = "";
            txtPlatformExpense.Text = "";
            txtMemo.Text = "";
            txtAmount.Text = "";
        }

       

        /// <summary>
        /// 设置控件是否可用
        /// </summary>
        public void SetEnabled()
        {
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Rows are added in reverse, so the Top docking and the Locations stack
        /// them as sum, pay, memo, amount. Value labels are anchored top-right so they stay
        /// right-aligned as the width changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAmount = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.Label();
            this.lblMemo = new System.Windows.Forms.Label();
            this.txtPay = new System.Windows.Forms.Label();
            this.lblPay = new System.Windows.Forms.Label();
            this.lblSum = new System.Windows.Forms.Label();
            this.txtSumAmount = new System.Windows.Forms.Label();
            this.txtSumCount = new System.Windows.Forms.Label();
            this.trSum = new System.Windows.Forms.Panel();
            this.trPay = new System.Windows.Forms.Panel();
            this.trMemo = new System.Windows.Forms.Panel();
            this.trAmount = new System.Windows.Forms.Panel();
            this.txtPlatformExpense = new System.Windows.Forms.Label();
            this.trSum.SuspendLayout();
            this.trPay.SuspendLayout();
            this.trMemo.SuspendLayout();
            this.trAmount.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAmount
            // 
            this.txtAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAmount.AutoSize = true;
            this.txtAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAmount.Location = new System.Drawing.Point(294, 3);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(17, 22);
            this.txtAmount.TabIndex = 37;
            this.txtAmount.Text = "-";
            // 
            // lblAmount
            // 
            this.lblAmount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAmount.Location = new System.Drawing.Point(0, 0);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(74, 30);
            this.lblAmount.TabIndex = 36;
            this.lblAmount.Text = "预计收入";
            this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMemo
            // 
            this.txtMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMemo.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.Location = new System.Drawing.Point(74, 0);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(372, 30);
            this.txtMemo.TabIndex = 35;
            this.txtMemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMemo
            // 
            this.lblMemo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMemo.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemo.Location = new System.Drawing.Point(0, 0);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(74, 30);
            this.lblMemo.TabIndex = 34;
            this.lblMemo.Text = "备注: ";
            this.lblMemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPay
            // 
            this.txtPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPay.AutoSize = true;
            this.txtPay.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPay.Location = new System.Drawing.Point(294, 4);
            this.txtPay.Name = "txtPay";
            this.txtPay.Size = new System.Drawing.Size(15, 20);
            this.txtPay.TabIndex = 33;
            this.txtPay.Text = "-";
            // 
            // lblPay
            // 
            this.lblPay.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPay.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPay.Location = new System.Drawing.Point(0, 0);
            this.lblPay.Name = "lblPay";
            this.lblPay.Size = new System.Drawing.Size(74, 30);
            this.lblPay.TabIndex = 32;
            this.lblPay.Text = "活动支出: ";
            this.lblPay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSum
            // 
            this.lblSum.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSum.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSum.Location = new System.Drawing.Point(0, 0);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new System.Drawing.Size(74, 30);
            this.lblSum.TabIndex = 30;
            this.lblSum.Text = "合计: ";
            this.lblSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSumAmount
            // 
            this.txtSumAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSumAmount.AutoSize = true;
            this.txtSumAmount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSumAmount.Location = new System.Drawing.Point(294, 5);
            this.txtSumAmount.Name = "txtSumAmount";
            this.txtSumAmount.Size = new System.Drawing.Size(15, 20);
            this.txtSumAmount.TabIndex = 31;
            this.txtSumAmount.Text = "-";
            // 
            // txtSumCount
            // 
            this.txtSumCount.AutoSize = true;
            this.txtSumCount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSumCount.Location = new System.Drawing.Point(82, 6);
            this.txtSumCount.Name = "txtSumCount";
            this.txtSumCount.Size = new System.Drawing.Size(37, 20);
            this.txtSumCount.TabIndex = 38;
            this.txtSumCount.Text = "0份 ";
            // 
            // trSum
            // 
            this.trSum.Controls.Add(this.lblSum);
            this.trSum.Controls.Add(this.txtSumCount);
            this.trSum.Controls.Add(this.txtSumAmount);
            this.trSum.Dock = System.Windows.Forms.DockStyle.Top;
            this.trSum.Location = new System.Drawing.Point(0, 0);
            this.trSum.Name = "trSum";
            this.trSum.Size = new System.Drawing.Size(446, 30);
            this.trSum.TabIndex = 56;
            // 
            // trPay
            // 
            this.trPay.Controls.Add(this.lblPay);
            this.trPay.Controls.Add(this.txtPay);
            this.trPay.Dock = System.Windows.Forms.DockStyle.Top;
            this.trPay.Location = new System.Drawing.Point(0, 30);
            this.trPay.Name = "trPay";
            this.trPay.Size = new System.Drawing.Size(446, 30);
            this.trPay.TabIndex = 57;
            // 
            // trMemo
            // 
            this.trMemo.Controls.Add(this.txtPlatformExpense);
            this.trMemo.Controls.Add(this.txtMemo);
            this.trMemo.Controls.Add(this.lblMemo);
            this.trMemo.Dock = System.Windows.Forms.DockStyle.Top;
            this.trMemo.Location = new System.Drawing.Point(0, 60);
            this.trMemo.Name = "trMemo";
            this.trMemo.Size = new System.Drawing.Size(446, 30);
            this.trMemo.TabIndex = 58;
            // 
            // trAmount
            // 
            this.trAmount.Controls.Add(this.lblAmount);
            this.trAmount.Controls.Add(this.txtAmount);
            this.trAmount.Dock = System.Windows.Forms.DockStyle.Top;
            this.trAmount.Location = new System.Drawing.Point(0, 90);
            this.trAmount.Name = "trAmount";
            this.trAmount.Size = new System.Drawing.Size(446, 30);
            this.trAmount.TabIndex = 59;
            // 
            // txtPlatformExpense
            // 
            this.txtPlatformExpense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlatformExpense.AutoSize = true;
            this.txtPlatformExpense.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPlatformExpense.Location = new System.Drawing.Point(294, 5);
            this.txtPlatformExpense.Name = "txtPlatformExpense";
            this.txtPlatformExpense.Size = new System.Drawing.Size(15, 20);
            this.txtPlatformExpense.TabIndex = 36;
            this.txtPlatformExpense.Text = "-";
            // 
            // NetSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trAmount);
            this.Controls.Add(this.trMemo);
            this.Controls.Add(this.trPay);
            this.Controls.Add(this.trSum);
            this.Name = "NetSummary";
            this.Size = new System.Drawing.Size(446, 128);
            this.trSum.ResumeLayout(false);
            this.trSum.PerformLayout();
            this.trPay.ResumeLayout(false);
            this.trPay.PerformLayout();
            this.trMemo.ResumeLayout(false);
            this.trMemo.PerformLayout();
            this.trAmount.ResumeLayout(false);
            this.trAmount.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
