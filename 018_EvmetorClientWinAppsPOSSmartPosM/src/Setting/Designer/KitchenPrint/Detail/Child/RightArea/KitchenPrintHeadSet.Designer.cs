namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea
{
    partial class KitchenPrintHeadSet
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pisReturnReason = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common.PrintItemSet();
            this.pisBillMemo = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common.PrintItemSet();
            this.pisTakeNum = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common.PrintItemSet();
            this.pisCardNo = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common.PrintItemSet();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label = new System.Windows.Forms.Label();
            this.thcFontSize = new Evmetor.Client.WinApps.POS.SysBase.SysCtrls.PrintPreView.SelectItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pisReturnReason
            // 
            this.pisReturnReason.Checked = false;
            this.pisReturnReason.Dock = System.Windows.Forms.DockStyle.Top;
            this.pisReturnReason.FontText = "";
            this.pisReturnReason.LabelText = "退菜理由";
            this.pisReturnReason.Location = new System.Drawing.Point(0, 127);
            this.pisReturnReason.Margin = new System.Windows.Forms.Padding(0);
            this.pisReturnReason.Name = "pisReturnReason";
            this.pisReturnReason.Size = new System.Drawing.Size(370, 31);
            this.pisReturnReason.TabIndex = 2;
            // 
            // pisBillMemo
            // 
            this.pisBillMemo.Checked = false;
            this.pisBillMemo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pisBillMemo.FontText = "";
            this.pisBillMemo.LabelText = "单注";
            this.pisBillMemo.Location = new System.Drawing.Point(0, 96);
            this.pisBillMemo.Margin = new System.Windows.Forms.Padding(0);
            this.pisBillMemo.Name = "pisBillMemo";
            this.pisBillMemo.Size = new System.Drawing.Size(370, 31);
            this.pisBillMemo.TabIndex = 2;
            // 
            // pisTakeNum
            // 
            this.pisTakeNum.Checked = false;
            this.pisTakeNum.Dock = System.Windows.Forms.DockStyle.Top;
            this.pisTakeNum.FontText = "";
            this.pisTakeNum.LabelText = "取餐号、人数";
            this.pisTakeNum.Location = new System.Drawing.Point(0, 65);
            this.pisTakeNum.Margin = new System.Windows.Forms.Padding(0);
            this.pisTakeNum.Name = "pisTakeNum";
            this.pisTakeNum.Size = new System.Drawing.Size(370, 31);
            this.pisTakeNum.TabIndex = 2;
            // 
            // pisCardNo
            // 
            this.pisCardNo.Checked = false;
            this.pisCardNo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pisCardNo.FontText = "";
            this.pisCardNo.LabelText = "桌牌号";
            this.pisCardNo.Location = new System.Drawing.Point(0, 34);
            this.pisCardNo.Margin = new System.Windows.Forms.Padding(0);
            this.pisCardNo.Name = "pisCardNo";
            this.pisCardNo.Size = new System.Drawing.Size(370, 31);
            this.pisCardNo.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(15, 5, 15, 5);
            this.lblTitle.Size = new System.Drawing.Size(72, 31);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "票头";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label);
            this.panel1.Controls.Add(this.thcFontSize);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(370, 34);
            this.panel1.TabIndex = 1;
            // 
            // label
            // 
            this.label.Dock = System.Windows.Forms.DockStyle.Right;
            this.label.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label.Location = new System.Drawing.Point(163, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(57, 34);
            this.label.TabIndex = 69;
            this.label.Text = "字体";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thcFontSize
            // 
            this.thcFontSize.AutoSize = true;
            this.thcFontSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcFontSize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.thcFontSize.borderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcFontSize.CurBar = null;
            this.thcFontSize.Dock = System.Windows.Forms.DockStyle.Right;
            this.thcFontSize.IsMultiple = false;
            this.thcFontSize.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcFontSize.ItemSelectBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcFontSize.Location = new System.Drawing.Point(220, 0);
            this.thcFontSize.MinimumSize = new System.Drawing.Size(150, 0);
            this.thcFontSize.Name = "thcFontSize";
            this.thcFontSize.SelectIndex = -1;
            this.thcFontSize.SelectText = "";
            this.thcFontSize.SelectValue = "";
            this.thcFontSize.Size = new System.Drawing.Size(150, 34);
            this.thcFontSize.StringSource = "小号,中号,大号";
            this.thcFontSize.TabIndex = 70;
            // 
            // KitchenPrintHeadSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pisReturnReason);
            this.Controls.Add(this.pisBillMemo);
            this.Controls.Add(this.pisTakeNum);
            this.Controls.Add(this.pisCardNo);
            this.Controls.Add(this.panel1);
            this.Name = "KitchenPrintHeadSet";
            this.Size = new System.Drawing.Size(370, 173);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common.PrintItemSet pisCardNo;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common.PrintItemSet pisTakeNum;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common.PrintItemSet pisBillMemo;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common.PrintItemSet pisReturnReason;
        private System.Windows.Forms.Label label;
        private SysBase.SysCtrls.PrintPreView.SelectItem thcFontSize;
    }
}
