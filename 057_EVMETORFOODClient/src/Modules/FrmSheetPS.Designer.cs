using EVMETOR.FOOD.Client.UControls;
namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmSheetPS
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSheetNo;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Win.Controls.LabelEx lbApprove;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoUn;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoAll;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoEn;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoStop;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbVipType;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripButton tsbDel;
        private System.Windows.Forms.ToolStripButton tsbCheck;
        private System.Windows.Forms.ToolStripButton tsbStop;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private EVMETOR.Win.Controls.LabelEx labelEx3;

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
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbApprove = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoStop = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.cmbVipType = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbDel = new System.Windows.Forms.ToolStripButton();
            this.tsbCheck = new System.Windows.Forms.ToolStripButton();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(816, 0);
            this.lblConditionTitle.Text = "门店促销单查询";
            // 
            // lblSheetListTitle
            // 
            this.lblSheetListTitle.Size = new System.Drawing.Size(816, 30);
            this.lblSheetListTitle.Visible = false;
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.toolStrip1);
            this.pnlCondition.Controls.Add(this.cmbVipType);
            this.pnlCondition.Controls.Add(this.lbApprove);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Controls.Add(this.rdoStop);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.labelEx2);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Size = new System.Drawing.Size(818, 121);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoStop, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbApprove, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cmbVipType, 0);
            this.pnlCondition.Controls.SetChildIndex(this.toolStrip1, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(598, 56);
            // 
            // btnESC
            // 
            this.btnESC.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnESC.Location = new System.Drawing.Point(712, 4);
            this.btnESC.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(631, 6);
            this.btnOk.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(816, 409);
            this.splitContainer1.SplitterDistance = 30;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.labelEx3);
            this.pnlBottom.Size = new System.Drawing.Size(816, 36);
            this.pnlBottom.Controls.SetChildIndex(this.btnOk, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnESC, 0);
            this.pnlBottom.Controls.SetChildIndex(this.labelEx3, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(824, 541);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 85;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(9, 56);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(165, 24);
            this.ucdtStart.TabIndex = 107;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 85;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 10, 10, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(9, 87);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(165, 24);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(243, 57);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(118, 21);
            this.txtSheetNo.TabIndex = 111;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(181, 61);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 110;
            this.labelEx1.Text = "方案编号:";
            this.labelEx1.UserProperty = "";
            // 
            // lbApprove
            // 
            this.lbApprove.AutoSize = true;
            this.lbApprove.BackColor = System.Drawing.Color.Transparent;
            this.lbApprove.Location = new System.Drawing.Point(182, 92);
            this.lbApprove.Name = "lbApprove";
            this.lbApprove.Size = new System.Drawing.Size(59, 12);
            this.lbApprove.TabIndex = 115;
            this.lbApprove.Text = "审核状态:";
            this.lbApprove.UserProperty = "";
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(296, 90);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 117;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未审核";
            this.rdoUn.UseVisualStyleBackColor = true;
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(243, 90);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 116;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(360, 90);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 118;
            this.rdoEn.Text = "已审核";
            this.rdoEn.UseVisualStyleBackColor = true;
            // 
            // rdoStop
            // 
            this.rdoStop.AutoSize = true;
            this.rdoStop.Location = new System.Drawing.Point(428, 90);
            this.rdoStop.Name = "rdoStop";
            this.rdoStop.Size = new System.Drawing.Size(59, 16);
            this.rdoStop.TabIndex = 118;
            this.rdoStop.Text = "已终止";
            this.rdoStop.UseVisualStyleBackColor = true;
            // 
            // cmbVipType
            // 
            this.cmbVipType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVipType.FormattingEnabled = true;
            this.cmbVipType.Location = new System.Drawing.Point(454, 58);
            this.cmbVipType.Name = "cmbVipType";
            this.cmbVipType.Size = new System.Drawing.Size(121, 20);
            this.cmbVipType.TabIndex = 119;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(393, 61);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 110;
            this.labelEx2.Text = "会员等级:";
            this.labelEx2.UserProperty = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbEdit,
            this.tsbDel,
            this.tsbCheck,
            this.tsbStop,
            this.tsbPrint,
            this.tsbExit});
            this.toolStrip1.Location = new System.Drawing.Point(1, 1);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(816, 48);
            this.toolStrip1.TabIndex = 120;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = global::EVMETOR.FOOD.Client.Properties.Resources.sheet_master_new;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(54, 45);
            this.tsbAdd.Text = "新增(&N)";
            this.tsbAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Image = global::EVMETOR.FOOD.Client.Properties.Resources.sheet_master_open;
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(51, 45);
            this.tsbEdit.Text = "编辑(&E)";
            this.tsbEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbEdit.ToolTipText = "编辑";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsbDel
            // 
            this.tsbDel.Image = global::EVMETOR.FOOD.Client.Properties.Resources.sheet_master_delete;
            this.tsbDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDel.Name = "tsbDel";
            this.tsbDel.Size = new System.Drawing.Size(53, 45);
            this.tsbDel.Text = "删单(&D)";
            this.tsbDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDel.Click += new System.EventHandler(this.tsbDel_Click);
            // 
            // tsbCheck
            // 
            this.tsbCheck.Image = global::EVMETOR.FOOD.Client.Properties.Resources.sheet_master_approve;
            this.tsbCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCheck.Name = "tsbCheck";
            this.tsbCheck.Size = new System.Drawing.Size(52, 45);
            this.tsbCheck.Text = "审核(&C)";
            this.tsbCheck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbCheck.Click += new System.EventHandler(this.tsbCheck_Click);
            // 
            // tsbStop
            // 
            this.tsbStop.Image = global::EVMETOR.FOOD.Client.Properties.Resources.sheet_master_exit;
            this.tsbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Size = new System.Drawing.Size(51, 45);
            this.tsbStop.Text = "终止(&S)";
            this.tsbStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbStop.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // tsbPrint
            // 
            this.tsbPrint.Image = global::EVMETOR.FOOD.Client.Properties.Resources.sheet_master_print;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(51, 45);
            this.tsbPrint.Text = "打印(&P)";
            this.tsbPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbPrint.Visible = false;
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbExit
            // 
            this.tsbExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbExit.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tsbExit.Image = global::EVMETOR.FOOD.Client.Properties.Resources.sheet_master_exit;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(63, 45);
            this.tsbExit.Text = "退出(Esc)";
            this.tsbExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.ForeColor = System.Drawing.Color.Red;
            this.labelEx3.Location = new System.Drawing.Point(12, 10);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(551, 12);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "注意：门店促销单只会显示门店新建的促销单据,总部新建的促销单据在门店促销单中不可查看和编辑！" +
    "\r\n";
            this.labelEx3.UserProperty = "";
            // 
            // FrmSheetPS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 541);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSheetPS";
            this.Text = "门店促销方案";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
