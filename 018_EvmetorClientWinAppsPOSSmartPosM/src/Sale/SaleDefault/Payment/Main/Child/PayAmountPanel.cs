/*
 * Shows a one-line summary of the payments already on the current order in a single label and
 * mirrors the order on the second screen when that form is open. RefreshData reads
 * Bean.SaleOrder.PayList on each call and rebuilds the text from scratch. InitData and SetEnabled
 * are empty, so InitFace and InitData have no effect here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Payment.Main.Child
{
    public class PayAmountPanel : UserControl
    {        FrmPay mainForm;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblContent;

public PayAmountPanel(FrmPay _mainForm)
{
    InitializeComponent();
    this.mainForm = _mainForm;
}

protected override void OnLoad(EventArgs e)
{
    base.OnLoad(e);
}

protected override void OnSizeChanged(EventArgs e)
{
    base.OnSizeChanged(e);
    // Centres the label vertically with a 2-pixel downward nudge; at the designer size (panel 56,
    // label 56) Top becomes (56 - 56) / 2 + 2 = 2.
    this.lblContent.Top = (this.Height - this.lblContent.Height) / 2 + 2;
}

        public void InitData(Dictionary<string, object> _dict)
        {

        }

      

        public void RefreshData()
        {
          List<PayItemData>  payList = mainForm.Bean.SaleOrder.PayList;
            // With no payments the label is cleared, and the second screen is refreshed before
            // returning.
            if (payList == null || payList.Count == 0)
            {
                this.lblContent.Text = "";
                if (FrmSecondScreen.Frm != null)    //刷新双屏
                {
                    FrmSecondScreen.Frm.RefreshUI(mainForm.Bean.SaleOrder, false);
                }
                return ;
            }
            StringBuilder txt = new StringBuilder();
            // Payments with a null PayMode are skipped entirely and do not affect where the
            // separator goes.
            foreach (PayItemData item in payList)
            {
                if (item.PayMode != null)
                {
                    // Builds each entry from the trimmed mode name and the amount's default
                    // string; two payments give text like "A:¥10，B:¥5".
                    string itemString = string.Format("{0}:¥{1}", item.PayMode.PayModeName.Trim(), item.PayAmount);
                    // The separator is placed before every shown item except the first.
                    if (txt.Length > 0)
                    {
                        txt.Append("，");
                    }
                    txt.Append(itemString);
                }
            }

            this.lblContent.Text = txt.ToString();

            // FrmSecondScreen.Frm is null when no second screen is open, so the refresh runs only
            // while that form exists.
            if (FrmSecondScreen.Frm != null)    //刷新双屏
            {
                FrmSecondScreen.Frm.RefreshUI(mainForm.Bean.SaleOrder, false);
            }
        }
      
        public void SetEnabled()
        {

        }

        /// <summary>
        /// Clears only the label; the order's pay list and the second screen are not touched.
        /// </summary>
        public void ClearContent()
        {
            this.lblContent.Text = "";
        }


        public void InitFace()
        {
            this.SetEnabled();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblContent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblContent
            // 
            this.lblContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblContent.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(9)))));
            this.lblContent.Location = new System.Drawing.Point(0, 0);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(257, 56);
            this.lblContent.TabIndex = 0;
            this.lblContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PayAmountPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblContent);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PayAmountPanel";
            this.Size = new System.Drawing.Size(257, 56);
            this.ResumeLayout(false);

        }   
    }
}
