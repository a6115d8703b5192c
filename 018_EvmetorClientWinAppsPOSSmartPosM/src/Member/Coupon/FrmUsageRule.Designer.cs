namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Coupon
{
    partial class FrmUsageRule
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.ccBaseInfo = new System.Windows.Forms.Panel();
            this.labelCouponNo = new System.Windows.Forms.Label();
            this.labelCouponNoValue = new System.Windows.Forms.Label();
            this.lblMinimumCharge = new System.Windows.Forms.Label();
            this.txtMinimumCharge = new System.Windows.Forms.Label();
            this.lblEveryoneLimitGet = new System.Windows.Forms.Label();
            this.txtEveryoneLimitGet = new System.Windows.Forms.Label();
            this.lblSuperpositionUse = new System.Windows.Forms.Label();
            this.txtSuperpositionUse = new System.Windows.Forms.Label();
            this.lblIsTotdayUse = new System.Windows.Forms.Label();
            this.txtIsTotdayUse = new System.Windows.Forms.Label();
            this.lblUseIllustrate = new System.Windows.Forms.Label();
            this.txtUseIllustrate = new System.Windows.Forms.Label();
            this.lblApplyToBranch = new System.Windows.Forms.Label();
            this.txtApplyToBranch = new System.Windows.Forms.Label();
            this.lblApplyToItem = new System.Windows.Forms.Label();
            this.txtApplyToItem = new System.Windows.Forms.Label();
            this.lblCouponName = new System.Windows.Forms.Label();
            this.txtCouponName = new System.Windows.Forms.Label();
            this.lblCouponType = new System.Windows.Forms.Label();
            this.txtCouponType = new System.Windows.Forms.Label();
            this.lblValidDate = new System.Windows.Forms.Label();
            this.txtValidDate = new System.Windows.Forms.Label();
            this.lblUsableType = new System.Windows.Forms.Label();
            this.txtUsableType = new System.Windows.Forms.Label();
            this.lblCouponValue = new System.Windows.Forms.Label();
            this.txtCouponValue = new System.Windows.Forms.Label();
            this.ccItemList = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.ccBaseInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BorderColor = System.Drawing.Color.Empty;
            this.contentPanel.Controls.Add(this.bannerWork);
            this.contentPanel.Controls.Add(this.label1);
            this.contentPanel.Size = new System.Drawing.Size(646, 680);
            this.contentPanel.Controls.SetChildIndex(this.label1, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerWork, 0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(282, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 30);
            this.label1.TabIndex = 83;
            this.label1.Text = "使用规则";
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.ccBaseInfo);
            this.bannerWork.Controls.Add(this.ccItemList);
            this.bannerWork.Location = new System.Drawing.Point(0, 50);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.bannerWork.Size = new System.Drawing.Size(646, 625);
            this.bannerWork.TabIndex = 176;
            // 
            // ccBaseInfo
            // 
            this.ccBaseInfo.Controls.Add(this.labelCouponNo);
            this.ccBaseInfo.Controls.Add(this.labelCouponNoValue);
            this.ccBaseInfo.Controls.Add(this.lblMinimumCharge);
            this.ccBaseInfo.Controls.Add(this.txtMinimumCharge);
            this.ccBaseInfo.Controls.Add(this.lblEveryoneLimitGet);
            this.ccBaseInfo.Controls.Add(this.txtEveryoneLimitGet);
            this.ccBaseInfo.Controls.Add(this.lblSuperpositionUse);
            this.ccBaseInfo.Controls.Add(this.txtSuperpositionUse);
            this.ccBaseInfo.Controls.Add(this.lblIsTotdayUse);
            this.ccBaseInfo.Controls.Add(this.txtIsTotdayUse);
            this.ccBaseInfo.Controls.Add(this.lblUseIllustrate);
            this.ccBaseInfo.Controls.Add(this.txtUseIllustrate);
            this.ccBaseInfo.Controls.Add(this.lblApplyToBranch);
            this.ccBaseInfo.Controls.Add(this.txtApplyToBranch);
            this.ccBaseInfo.Controls.Add(this.lblApplyToItem);
            this.ccBaseInfo.Controls.Add(this.txtApplyToItem);
            this.ccBaseInfo.Controls.Add(this.lblCouponName);
            this.ccBaseInfo.Controls.Add(this.txtCouponName);
            this.ccBaseInfo.Controls.Add(this.lblCouponType);
            this.ccBaseInfo.Controls.Add(this.txtCouponType);
            this.ccBaseInfo.Controls.Add(this.lblValidDate);
            this.ccBaseInfo.Controls.Add(this.txtValidDate);
            this.ccBaseInfo.Controls.Add(this.lblUsableType);
            this.ccBaseInfo.Controls.Add(this.txtUsableType);
            this.ccBaseInfo.Controls.Add(this.lblCouponValue);
            this.ccBaseInfo.Controls.Add(this.txtCouponValue);
            this.ccBaseInfo.Location = new System.Drawing.Point(0, 0);
            this.ccBaseInfo.Name = "ccBaseInfo";
            this.ccBaseInfo.Size = new System.Drawing.Size(646, 380);
            this.ccBaseInfo.TabIndex = 89;
            // 
            // labelCouponNo
            // 
            this.labelCouponNo.AutoSize = true;
            this.labelCouponNo.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.labelCouponNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.labelCouponNo.Location = new System.Drawing.Point(26, 54);
            this.labelCouponNo.Name = "labelCouponNo";
            this.labelCouponNo.Size = new System.Drawing.Size(73, 20);
            this.labelCouponNo.TabIndex = 190;
            this.labelCouponNo.Text = "优惠券号:";
            // 
            // labelCouponNoValue
            // 
            this.labelCouponNoValue.AutoSize = true;
            this.labelCouponNoValue.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.labelCouponNoValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.labelCouponNoValue.Location = new System.Drawing.Point(110, 54);
            this.labelCouponNoValue.Name = "labelCouponNoValue";
            this.labelCouponNoValue.Size = new System.Drawing.Size(18, 20);
            this.labelCouponNoValue.TabIndex = 191;
            this.labelCouponNoValue.Text = "0";
            // 
            // lblMinimumCharge
            // 
            this.lblMinimumCharge.AutoSize = true;
            this.lblMinimumCharge.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblMinimumCharge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblMinimumCharge.Location = new System.Drawing.Point(445, 87);
            this.lblMinimumCharge.Name = "lblMinimumCharge";
            this.lblMinimumCharge.Size = new System.Drawing.Size(73, 20);
            this.lblMinimumCharge.TabIndex = 188;
            this.lblMinimumCharge.Text = "最低消费:";
            // 
            // txtMinimumCharge
            // 
            this.txtMinimumCharge.AutoSize = true;
            this.txtMinimumCharge.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtMinimumCharge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtMinimumCharge.Location = new System.Drawing.Point(524, 87);
            this.txtMinimumCharge.Name = "txtMinimumCharge";
            this.txtMinimumCharge.Size = new System.Drawing.Size(39, 20);
            this.txtMinimumCharge.TabIndex = 189;
            this.txtMinimumCharge.Text = "不限";
            // 
            // lblEveryoneLimitGet
            // 
            this.lblEveryoneLimitGet.AutoSize = true;
            this.lblEveryoneLimitGet.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblEveryoneLimitGet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEveryoneLimitGet.Location = new System.Drawing.Point(26, 87);
            this.lblEveryoneLimitGet.Name = "lblEveryoneLimitGet";
            this.lblEveryoneLimitGet.Size = new System.Drawing.Size(73, 20);
            this.lblEveryoneLimitGet.TabIndex = 188;
            this.lblEveryoneLimitGet.Text = "每人限领:";
            // 
            // txtEveryoneLimitGet
            // 
            this.txtEveryoneLimitGet.AutoSize = true;
            this.txtEveryoneLimitGet.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtEveryoneLimitGet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtEveryoneLimitGet.Location = new System.Drawing.Point(108, 87);
            this.txtEveryoneLimitGet.Name = "txtEveryoneLimitGet";
            this.txtEveryoneLimitGet.Size = new System.Drawing.Size(39, 20);
            this.txtEveryoneLimitGet.TabIndex = 189;
            this.txtEveryoneLimitGet.Text = "不限";
            // 
            // lblSuperpositionUse
            // 
            this.lblSuperpositionUse.AutoSize = true;
            this.lblSuperpositionUse.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblSuperpositionUse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblSuperpositionUse.Location = new System.Drawing.Point(445, 119);
            this.lblSuperpositionUse.Name = "lblSuperpositionUse";
            this.lblSuperpositionUse.Size = new System.Drawing.Size(73, 20);
            this.lblSuperpositionUse.TabIndex = 188;
            this.lblSuperpositionUse.Text = "叠加使用:";
            // 
            // txtSuperpositionUse
            // 
            this.txtSuperpositionUse.AutoSize = true;
            this.txtSuperpositionUse.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtSuperpositionUse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtSuperpositionUse.Location = new System.Drawing.Point(524, 119);
            this.txtSuperpositionUse.Name = "txtSuperpositionUse";
            this.txtSuperpositionUse.Size = new System.Drawing.Size(24, 20);
            this.txtSuperpositionUse.TabIndex = 189;
            this.txtSuperpositionUse.Text = "否";
            // 
            // lblIsTotdayUse
            // 
            this.lblIsTotdayUse.AutoSize = true;
            this.lblIsTotdayUse.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblIsTotdayUse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblIsTotdayUse.Location = new System.Drawing.Point(445, 150);
            this.lblIsTotdayUse.Name = "lblIsTotdayUse";
            this.lblIsTotdayUse.Size = new System.Drawing.Size(73, 20);
            this.lblIsTotdayUse.TabIndex = 188;
            this.lblIsTotdayUse.Text = "当天可用:";
            // 
            // txtIsTotdayUse
            // 
            this.txtIsTotdayUse.AutoSize = true;
            this.txtIsTotdayUse.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtIsTotdayUse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtIsTotdayUse.Location = new System.Drawing.Point(524, 150);
            this.txtIsTotdayUse.Name = "txtIsTotdayUse";
            this.txtIsTotdayUse.Size = new System.Drawing.Size(24, 20);
            this.txtIsTotdayUse.TabIndex = 189;
            this.txtIsTotdayUse.Text = "否";
            // 
            // lblUseIllustrate
            // 
            this.lblUseIllustrate.AutoSize = true;
            this.lblUseIllustrate.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblUseIllustrate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblUseIllustrate.Location = new System.Drawing.Point(26, 190);
            this.lblUseIllustrate.Name = "lblUseIllustrate";
            this.lblUseIllustrate.Size = new System.Drawing.Size(73, 20);
            this.lblUseIllustrate.TabIndex = 188;
            this.lblUseIllustrate.Text = "使用说明:";
            // 
            // txtUseIllustrate
            // 
            this.txtUseIllustrate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUseIllustrate.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtUseIllustrate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtUseIllustrate.Location = new System.Drawing.Point(109, 190);
            this.txtUseIllustrate.Name = "txtUseIllustrate";
            this.txtUseIllustrate.Size = new System.Drawing.Size(524, 122);
            this.txtUseIllustrate.TabIndex = 189;
            this.txtUseIllustrate.Text = "无";
            // 
            // lblApplyToBranch
            // 
            this.lblApplyToBranch.AutoSize = true;
            this.lblApplyToBranch.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblApplyToBranch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblApplyToBranch.Location = new System.Drawing.Point(25, 321);
            this.lblApplyToBranch.Name = "lblApplyToBranch";
            this.lblApplyToBranch.Size = new System.Drawing.Size(73, 20);
            this.lblApplyToBranch.TabIndex = 188;
            this.lblApplyToBranch.Text = "适用门店:";
            // 
            // txtApplyToBranch
            // 
            this.txtApplyToBranch.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtApplyToBranch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtApplyToBranch.Location = new System.Drawing.Point(108, 321);
            this.txtApplyToBranch.Name = "txtApplyToBranch";
            this.txtApplyToBranch.Size = new System.Drawing.Size(534, 20);
            this.txtApplyToBranch.TabIndex = 189;
            this.txtApplyToBranch.Text = "无";
            // 
            // lblApplyToItem
            // 
            this.lblApplyToItem.AutoSize = true;
            this.lblApplyToItem.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblApplyToItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblApplyToItem.Location = new System.Drawing.Point(25, 355);
            this.lblApplyToItem.Name = "lblApplyToItem";
            this.lblApplyToItem.Size = new System.Drawing.Size(73, 20);
            this.lblApplyToItem.TabIndex = 188;
            this.lblApplyToItem.Text = "适用菜品:";
            // 
            // txtApplyToItem
            // 
            this.txtApplyToItem.AutoSize = true;
            this.txtApplyToItem.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtApplyToItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtApplyToItem.Location = new System.Drawing.Point(108, 355);
            this.txtApplyToItem.Name = "txtApplyToItem";
            this.txtApplyToItem.Size = new System.Drawing.Size(24, 20);
            this.txtApplyToItem.TabIndex = 189;
            this.txtApplyToItem.Text = "无";
            // 
            // lblCouponName
            // 
            this.lblCouponName.AutoSize = true;
            this.lblCouponName.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblCouponName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCouponName.Location = new System.Drawing.Point(12, 20);
            this.lblCouponName.Name = "lblCouponName";
            this.lblCouponName.Size = new System.Drawing.Size(88, 20);
            this.lblCouponName.TabIndex = 188;
            this.lblCouponName.Text = "优惠券名称:";
            // 
            // txtCouponName
            // 
            this.txtCouponName.AutoSize = true;
            this.txtCouponName.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtCouponName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtCouponName.Location = new System.Drawing.Point(108, 20);
            this.txtCouponName.Name = "txtCouponName";
            this.txtCouponName.Size = new System.Drawing.Size(24, 20);
            this.txtCouponName.TabIndex = 189;
            this.txtCouponName.Text = "无";
            // 
            // lblCouponType
            // 
            this.lblCouponType.AutoSize = true;
            this.lblCouponType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblCouponType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCouponType.Location = new System.Drawing.Point(430, 20);
            this.lblCouponType.Name = "lblCouponType";
            this.lblCouponType.Size = new System.Drawing.Size(88, 20);
            this.lblCouponType.TabIndex = 188;
            this.lblCouponType.Text = "优惠券类型:";
            // 
            // txtCouponType
            // 
            this.txtCouponType.AutoSize = true;
            this.txtCouponType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtCouponType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtCouponType.Location = new System.Drawing.Point(524, 20);
            this.txtCouponType.Name = "txtCouponType";
            this.txtCouponType.Size = new System.Drawing.Size(24, 20);
            this.txtCouponType.TabIndex = 189;
            this.txtCouponType.Text = "无";
            // 
            // lblValidDate
            // 
            this.lblValidDate.AutoSize = true;
            this.lblValidDate.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblValidDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblValidDate.Location = new System.Drawing.Point(26, 118);
            this.lblValidDate.Name = "lblValidDate";
            this.lblValidDate.Size = new System.Drawing.Size(73, 20);
            this.lblValidDate.TabIndex = 188;
            this.lblValidDate.Text = "券有效期:";
            // 
            // txtValidDate
            // 
            this.txtValidDate.AutoSize = true;
            this.txtValidDate.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtValidDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtValidDate.Location = new System.Drawing.Point(108, 118);
            this.txtValidDate.Name = "txtValidDate";
            this.txtValidDate.Size = new System.Drawing.Size(24, 20);
            this.txtValidDate.TabIndex = 189;
            this.txtValidDate.Text = "无";
            // 
            // lblUsableType
            // 
            this.lblUsableType.AutoSize = true;
            this.lblUsableType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblUsableType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblUsableType.Location = new System.Drawing.Point(26, 154);
            this.lblUsableType.Name = "lblUsableType";
            this.lblUsableType.Size = new System.Drawing.Size(73, 20);
            this.lblUsableType.TabIndex = 188;
            this.lblUsableType.Text = "可用时段:";
            // 
            // txtUsableType
            // 
            this.txtUsableType.AutoSize = true;
            this.txtUsableType.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtUsableType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtUsableType.Location = new System.Drawing.Point(108, 154);
            this.txtUsableType.Name = "txtUsableType";
            this.txtUsableType.Size = new System.Drawing.Size(24, 20);
            this.txtUsableType.TabIndex = 189;
            this.txtUsableType.Text = "无";
            // 
            // lblCouponValue
            // 
            this.lblCouponValue.AutoSize = true;
            this.lblCouponValue.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblCouponValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCouponValue.Location = new System.Drawing.Point(429, 54);
            this.lblCouponValue.Name = "lblCouponValue";
            this.lblCouponValue.Size = new System.Drawing.Size(88, 20);
            this.lblCouponValue.TabIndex = 188;
            this.lblCouponValue.Text = "优惠券面额:";
            // 
            // txtCouponValue
            // 
            this.txtCouponValue.AutoSize = true;
            this.txtCouponValue.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtCouponValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtCouponValue.Location = new System.Drawing.Point(524, 54);
            this.txtCouponValue.Name = "txtCouponValue";
            this.txtCouponValue.Size = new System.Drawing.Size(33, 20);
            this.txtCouponValue.TabIndex = 189;
            this.txtCouponValue.Text = "0元";
            // 
            // ccItemList
            // 
            this.ccItemList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ccItemList.Location = new System.Drawing.Point(0, 380);
            this.ccItemList.Name = "ccItemList";
            this.ccItemList.Size = new System.Drawing.Size(646, 245);
            this.ccItemList.TabIndex = 89;
            // 
            // FrmUsageRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 700);
            this.IsShowCloseButton = true;
            this.Name = "FrmUsageRule";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmUsageRule";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.bannerWork.ResumeLayout(false);
            this.ccBaseInfo.ResumeLayout(false);
            this.ccBaseInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
