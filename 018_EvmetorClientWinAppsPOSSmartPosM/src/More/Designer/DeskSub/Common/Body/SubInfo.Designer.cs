namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body
{
    partial class SubInfo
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new Microsoft.WinControls.Default.TextBoxUC();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtPhone = new Microsoft.WinControls.Default.TextBoxUC();
            this.lblNum = new System.Windows.Forms.Label();
            this.txtNum = new Microsoft.WinControls.Default.TextBoxUC();
            this.lblMealTimeType = new System.Windows.Forms.Label();
            this.cbmMealTimeType = new Microsoft.WinControls.Default.ComboBoxUC();
            this.lblMealTime = new System.Windows.Forms.Label();
            this.cbmMealTime = new Microsoft.WinControls.Default.ComboBoxUC();
            this.lblLateTime = new System.Windows.Forms.Label();
            this.cbmLateTime = new Microsoft.WinControls.Default.ComboBoxUC();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new Microsoft.WinControls.Default.TextBoxUC();
            this.panelSub = new System.Windows.Forms.Panel();
            this.btnSub = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.panelUpdate = new System.Windows.Forms.Panel();
            this.btnUpdate = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.panelSub.SuspendLayout();
            this.panelUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblCaption.Location = new System.Drawing.Point(12, 8);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(240, 28);
            this.lblCaption.Text = "预订信息";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 46);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(70, 30);
            this.lblName.Text = "预订人";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(86, 46);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(170, 30);
            this.txtName.TabIndex = 0;
            // 
            // lblPhone
            // 
            this.lblPhone.Location = new System.Drawing.Point(12, 86);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(70, 30);
            this.lblPhone.Text = "电话";
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(86, 86);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(170, 30);
            this.txtPhone.TabIndex = 1;
            // 
            // lblNum
            // 
            this.lblNum.Location = new System.Drawing.Point(12, 126);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(70, 30);
            this.lblNum.Text = "人数";
            this.lblNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNum
            // 
            this.txtNum.Location = new System.Drawing.Point(86, 126);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(170, 30);
            this.txtNum.TabIndex = 2;
            // 
            // lblMealTimeType
            // 
            this.lblMealTimeType.Location = new System.Drawing.Point(12, 166);
            this.lblMealTimeType.Name = "lblMealTimeType";
            this.lblMealTimeType.Size = new System.Drawing.Size(70, 30);
            this.lblMealTimeType.Text = "餐别";
            this.lblMealTimeType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbmMealTimeType
            // 
            this.cbmMealTimeType.Location = new System.Drawing.Point(86, 166);
            this.cbmMealTimeType.Name = "cbmMealTimeType";
            this.cbmMealTimeType.Size = new System.Drawing.Size(170, 30);
            this.cbmMealTimeType.TabIndex = 3;
            // 
            // lblMealTime
            // 
            this.lblMealTime.Location = new System.Drawing.Point(12, 206);
            this.lblMealTime.Name = "lblMealTime";
            this.lblMealTime.Size = new System.Drawing.Size(70, 30);
            this.lblMealTime.Text = "时间";
            this.lblMealTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbmMealTime
            // 
            this.cbmMealTime.Location = new System.Drawing.Point(86, 206);
            this.cbmMealTime.Name = "cbmMealTime";
            this.cbmMealTime.Size = new System.Drawing.Size(170, 30);
            this.cbmMealTime.TabIndex = 4;
            // 
            // lblLateTime
            // 
            this.lblLateTime.Location = new System.Drawing.Point(12, 246);
            this.lblLateTime.Name = "lblLateTime";
            this.lblLateTime.Size = new System.Drawing.Size(70, 30);
            this.lblLateTime.Text = "保留(分钟)";
            this.lblLateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbmLateTime
            // 
            this.cbmLateTime.Location = new System.Drawing.Point(86, 246);
            this.cbmLateTime.Name = "cbmLateTime";
            this.cbmLateTime.Size = new System.Drawing.Size(170, 30);
            this.cbmLateTime.TabIndex = 5;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 286);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(70, 30);
            this.lblDescription.Text = "备注";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(86, 286);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(170, 30);
            this.txtDescription.TabIndex = 6;
            // 
            // panelSub
            // 
            this.panelSub.Controls.Add(this.btnSub);
            this.panelSub.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSub.Name = "panelSub";
            this.panelSub.Size = new System.Drawing.Size(269, 60);
            this.panelSub.TabIndex = 7;
            // 
            // btnSub
            // 
            this.btnSub.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSub.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnSub.Location = new System.Drawing.Point(12, 10);
            this.btnSub.Name = "btnSub";
            this.btnSub.Size = new System.Drawing.Size(244, 40);
            this.btnSub.Text = "预订";
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            // 
            // panelUpdate
            // 
            this.panelUpdate.Controls.Add(this.btnUpdate);
            this.panelUpdate.Controls.Add(this.btnCancel);
            this.panelUpdate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelUpdate.Name = "panelUpdate";
            this.panelUpdate.Size = new System.Drawing.Size(269, 60);
            this.panelUpdate.TabIndex = 8;
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnUpdate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnUpdate.Location = new System.Drawing.Point(12, 10);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(117, 40);
            this.btnUpdate.Text = "修改预订";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(139, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 40);
            this.btnCancel.Text = "取消预订";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SubInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblNum);
            this.Controls.Add(this.txtNum);
            this.Controls.Add(this.lblMealTimeType);
            this.Controls.Add(this.cbmMealTimeType);
            this.Controls.Add(this.lblMealTime);
            this.Controls.Add(this.cbmMealTime);
            this.Controls.Add(this.lblLateTime);
            this.Controls.Add(this.cbmLateTime);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.panelSub);
            this.Controls.Add(this.panelUpdate);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.Name = "SubInfo";
            this.Size = new System.Drawing.Size(269, 641);
            this.panelSub.ResumeLayout(false);
            this.panelUpdate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblNum;
        private System.Windows.Forms.Label lblMealTimeType;
        private System.Windows.Forms.Label lblMealTime;
        private System.Windows.Forms.Label lblLateTime;
        private System.Windows.Forms.Label lblDescription;
        public Microsoft.WinControls.Default.TextBoxUC txtName;
        public Microsoft.WinControls.Default.TextBoxUC txtPhone;
        public Microsoft.WinControls.Default.TextBoxUC txtNum;
        public Microsoft.WinControls.Default.TextBoxUC txtDescription;
        public Microsoft.WinControls.Default.ComboBoxUC cbmMealTimeType;
        public Microsoft.WinControls.Default.ComboBoxUC cbmMealTime;
        public Microsoft.WinControls.Default.ComboBoxUC cbmLateTime;
        public System.Windows.Forms.Panel panelSub;
        public System.Windows.Forms.Panel panelUpdate;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSub;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnUpdate;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
    }
}
