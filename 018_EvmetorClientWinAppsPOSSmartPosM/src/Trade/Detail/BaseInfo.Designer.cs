namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail
{
    partial class BaseInfo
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
            this.txtMemo = new System.Windows.Forms.Label();      
            this.lblMemo = new System.Windows.Forms.Label();
            this.searchcc = new Microsoft.WinControls.Default.PanelEx();
            this.txtOrderType = new System.Windows.Forms.Label();
            this.txtOrderFromType = new System.Windows.Forms.Label();
            this.lblOrderType = new System.Windows.Forms.Label();
            this.lblOrderFromType = new System.Windows.Forms.Label();
            this.txtConsumerCount = new System.Windows.Forms.Label();
            this.txtDesk = new System.Windows.Forms.Label();
            this.lblConsumerCount = new System.Windows.Forms.Label();
            this.lblDesk = new System.Windows.Forms.Label();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.Label();           
            this.lblOperator = new System.Windows.Forms.Label();
            this.txtOperator = new System.Windows.Forms.Label();
            this.lblAccountTime = new System.Windows.Forms.Label();
            this.txtAccountTime = new System.Windows.Forms.Label();
            this.lblMember = new System.Windows.Forms.Label();
            this.txtMember = new System.Windows.Forms.Label();
            this.searchcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMemo
            // 
            this.txtMemo.AutoSize = true;
            this.txtMemo.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtMemo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtMemo.Location = new System.Drawing.Point(104, 106);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(24, 20);
            this.txtMemo.TabIndex = 187;
            this.txtMemo.Text = "无";
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblMemo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblMemo.Location = new System.Drawing.Point(24, 106);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(73, 20);
            this.lblMemo.TabIndex = 184;
            this.lblMemo.Text = "订单备注:";
            // 
            // searchcc
            // 
            this.searchcc.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.searchcc.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.searchcc.ArrowHeight = 0;
            this.searchcc.ArrowOffset = 50;
            this.searchcc.ArrowWidth = 0;
            this.searchcc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.searchcc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(66)))), ((int)(((byte)(54)))));
            this.searchcc.BottomBorderIndent = 0;
            this.searchcc.Controls.Add(this.txtOrderType);
            this.searchcc.Controls.Add(this.txtOrderFromType);
            this.searchcc.Controls.Add(this.lblOrderType);
            this.searchcc.Controls.Add(this.lblOrderFromType);
            this.searchcc.Controls.Add(this.txtConsumerCount);
            this.searchcc.Controls.Add(this.txtDesk);
            this.searchcc.Controls.Add(this.lblConsumerCount);
            this.searchcc.Controls.Add(this.lblDesk);
            this.searchcc.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Bottom;
            this.searchcc.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchcc.HeaderBackColor = System.Drawing.Color.Empty;
            this.searchcc.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.searchcc.HeaderBottomLineOffsetWidth = 0;
            this.searchcc.HeaderBottomLineOffsetX = 0;
            this.searchcc.HeaderBottomLineOffsetY = 0;
            this.searchcc.HeaderBottomLineVisible = false;
            this.searchcc.HeaderHeight = 0;
            this.searchcc.HeaderWidth = 0;
            this.searchcc.IsHideBottomBorder = false;
            this.searchcc.IsHideLeftBorder = false;
            this.searchcc.IsHideRightBorder = false;
            this.searchcc.IsHideTopBorder = false;
            this.searchcc.IsIgnoreBorder = false;
            this.searchcc.IsIgnoreFillHeaderBackColor = false;
            this.searchcc.LeftBorderIndent = 0;
            this.searchcc.Location = new System.Drawing.Point(0, 0);
            this.searchcc.Margin = new System.Windows.Forms.Padding(0);
            this.searchcc.Name = "searchcc";
            this.searchcc.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.searchcc.Radius = 10;
            this.searchcc.RightBorderIndent = 0;
            this.searchcc.ShadowColor = System.Drawing.Color.Empty;
            this.searchcc.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.RightBottom;
            this.searchcc.ShadowWidth = 0;
            this.searchcc.Size = new System.Drawing.Size(575, 45);
            this.searchcc.TabIndex = 180;
            // 
            // txtOrderType
            // 
            this.txtOrderType.AutoSize = true;
            this.txtOrderType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtOrderType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.txtOrderType.Location = new System.Drawing.Point(93, 12);
            this.txtOrderType.Name = "txtOrderType";
            this.txtOrderType.Size = new System.Drawing.Size(24, 20);
            this.txtOrderType.TabIndex = 199;
            this.txtOrderType.Text = "无";
            // 
            // txtOrderFromType
            // 
            this.txtOrderFromType.AutoSize = true;
            this.txtOrderFromType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtOrderFromType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.txtOrderFromType.Location = new System.Drawing.Point(196, 12);
            this.txtOrderFromType.Name = "txtOrderFromType";
            this.txtOrderFromType.Size = new System.Drawing.Size(24, 20);
            this.txtOrderFromType.TabIndex = 198;
            this.txtOrderFromType.Text = "无";
            // 
            // lblOrderType
            // 
            this.lblOrderType.AutoSize = true;
            this.lblOrderType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblOrderType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblOrderType.Location = new System.Drawing.Point(26, 12);
            this.lblOrderType.Name = "lblOrderType";
            this.lblOrderType.Size = new System.Drawing.Size(73, 20);
            this.lblOrderType.TabIndex = 197;
            this.lblOrderType.Text = "销售类型:";
            // 
            // lblOrderFromType
            // 
            this.lblOrderFromType.AutoSize = true;
            this.lblOrderFromType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblOrderFromType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblOrderFromType.Location = new System.Drawing.Point(156, 12);
            this.lblOrderFromType.Name = "lblOrderFromType";
            this.lblOrderFromType.Size = new System.Drawing.Size(43, 20);
            this.lblOrderFromType.TabIndex = 196;
            this.lblOrderFromType.Text = "来源:";
            // 
            // txtConsumerCount
            // 
            this.txtConsumerCount.AutoSize = true;
            this.txtConsumerCount.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtConsumerCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.txtConsumerCount.Location = new System.Drawing.Point(332, 12);
            this.txtConsumerCount.Name = "txtConsumerCount";
            this.txtConsumerCount.Size = new System.Drawing.Size(18, 20);
            this.txtConsumerCount.TabIndex = 195;
            this.txtConsumerCount.Text = "0";
            // 
            // txtDesk
            // 
            this.txtDesk.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDesk.AutoSize = true;
            this.txtDesk.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtDesk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.txtDesk.Location = new System.Drawing.Point(422, 12);
            this.txtDesk.Name = "txtDesk";
            this.txtDesk.Size = new System.Drawing.Size(24, 20);
            this.txtDesk.TabIndex = 194;
            this.txtDesk.Text = "无";
            // 
            // lblConsumerCount
            // 
            this.lblConsumerCount.AutoSize = true;
            this.lblConsumerCount.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblConsumerCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblConsumerCount.Location = new System.Drawing.Point(262, 12);
            this.lblConsumerCount.Name = "lblConsumerCount";
            this.lblConsumerCount.Size = new System.Drawing.Size(73, 20);
            this.lblConsumerCount.TabIndex = 193;
            this.lblConsumerCount.Text = "就餐人数:";
            // 
            // lblDesk
            // 
            this.lblDesk.AutoSize = true;
            this.lblDesk.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblDesk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblDesk.Location = new System.Drawing.Point(367, 12);
            this.lblDesk.Name = "lblDesk";
            this.lblDesk.Size = new System.Drawing.Size(58, 20);
            this.lblDesk.TabIndex = 192;
            this.lblDesk.Text = "桌牌号:";
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.AutoSize = true;
            this.lblOrderNo.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblOrderNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblOrderNo.Location = new System.Drawing.Point(25, 56);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(73, 20);
            this.lblOrderNo.TabIndex = 188;
            this.lblOrderNo.Text = "订单编号:";
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.AutoSize = true;
            this.txtOrderNo.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtOrderNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtOrderNo.Location = new System.Drawing.Point(104, 56);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(195, 20);
            this.txtOrderNo.TabIndex = 189;
            this.txtOrderNo.Text = "MB000000000000000001";       
            // 
            // lblOperator
            // 
            this.lblOperator.AutoSize = true;
            this.lblOperator.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblOperator.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblOperator.Location = new System.Drawing.Point(339, 56);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(58, 20);
            this.lblOperator.TabIndex = 191;
            this.lblOperator.Text = "操作员:";
            // 
            // txtOperator
            // 
            this.txtOperator.AutoSize = true;
            this.txtOperator.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtOperator.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtOperator.Location = new System.Drawing.Point(397, 56);
            this.txtOperator.Name = "txtOperator";
            this.txtOperator.Size = new System.Drawing.Size(45, 20);
            this.txtOperator.TabIndex = 192;
            this.txtOperator.Text = "1001";
            // 
            // lblAccountTime
            // 
            this.lblAccountTime.AutoSize = true;
            this.lblAccountTime.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblAccountTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblAccountTime.Location = new System.Drawing.Point(25, 82);
            this.lblAccountTime.Name = "lblAccountTime";
            this.lblAccountTime.Size = new System.Drawing.Size(73, 20);
            this.lblAccountTime.TabIndex = 183;
            this.lblAccountTime.Text = "结帐时间:";
            // 
            // txtAccountTime
            // 
            this.txtAccountTime.AutoSize = true;
            this.txtAccountTime.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.txtAccountTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtAccountTime.Location = new System.Drawing.Point(104, 82);
            this.txtAccountTime.Name = "txtAccountTime";
            this.txtAccountTime.Size = new System.Drawing.Size(135, 20);
            this.txtAccountTime.TabIndex = 190;
            this.txtAccountTime.Text = "2019-01-09 10：00";           
            // 
            // lblMember
            // 
            this.lblMember.AutoSize = true;
            this.lblMember.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblMember.Location = new System.Drawing.Point(354, 82);
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(43, 20);
            this.lblMember.TabIndex = 191;
            this.lblMember.Text = "会员:";
            // 
            // txtMember
            // 
            this.txtMember.AutoSize = true;
            this.txtMember.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtMember.Location = new System.Drawing.Point(398, 82);
            this.txtMember.Name = "txtMember";
            this.txtMember.Size = new System.Drawing.Size(24, 20);
            this.txtMember.TabIndex = 191;
            this.txtMember.Text = "无";
            // 
            // BaseInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtOperator);
            this.Controls.Add(this.txtMember);
            this.Controls.Add(this.lblMember);         
            this.Controls.Add(this.lblOperator);
            this.Controls.Add(this.txtAccountTime);
            this.Controls.Add(this.txtOrderNo);
            this.Controls.Add(this.lblOrderNo);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.lblMemo);
            this.Controls.Add(this.lblAccountTime);
            this.Controls.Add(this.searchcc);
            this.Name = "BaseInfo";
            this.Size = new System.Drawing.Size(575, 133);
            this.searchcc.ResumeLayout(false);
            this.searchcc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private Microsoft.WinControls.Default.PanelEx searchcc;
        private System.Windows.Forms.Label txtOrderType;
        private System.Windows.Forms.Label txtOrderFromType;
        private System.Windows.Forms.Label lblOrderType;
        private System.Windows.Forms.Label lblOrderFromType;
        private System.Windows.Forms.Label txtConsumerCount;
        private System.Windows.Forms.Label txtDesk;
        private System.Windows.Forms.Label lblConsumerCount;
        private System.Windows.Forms.Label lblDesk;
        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.Label txtOrderNo;             
        private System.Windows.Forms.Label lblOperator;
        private System.Windows.Forms.Label txtOperator;
        private System.Windows.Forms.Label lblAccountTime;
        private System.Windows.Forms.Label txtAccountTime;
        private System.Windows.Forms.Label lblMember;
        private System.Windows.Forms.Label txtMember;
        private System.Windows.Forms.Label txtMemo;
        private System.Windows.Forms.Label lblMemo;
    }
}
