namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmStmPDInit
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ucclRange = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.btnNew = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.ucscClsBrandNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucclBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.btn_download = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.waiting1 = new EVMETOR.Renbenor.Client.Common.Waiting();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btn_download);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.btnNew);
            this.pnlFooter.Location = new System.Drawing.Point(0, 221);
            this.pnlFooter.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btn_download, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.waiting1);
            this.pnlMain.Controls.Add(this.ucclBranchNO);
            this.pnlMain.Controls.Add(this.ucscClsBrandNo);
            this.pnlMain.Controls.Add(this.ucclRange);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.txtMemo);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.labelEx1);
            this.pnlMain.Controls.Add(this.txtSheetNo);
            this.pnlMain.Size = new System.Drawing.Size(551, 172);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(464, 14);
            this.btnClose.Visible = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(29, 42);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 4;
            this.labelEx1.Text = "盘点批号:";
            this.labelEx1.UserProperty = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.Enabled = false;
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(88, 37);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(196, 21);
            this.txtSheetNo.TabIndex = 3;
            this.txtSheetNo.TextType = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(309, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "盘点范围:";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(89, 113);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(431, 21);
            this.txtMemo.TabIndex = 119;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 120;
            this.label2.Text = "备    注:";
            // 
            // ucclRange
            // 
            this.ucclRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ucclRange.FormattingEnabled = true;
            this.ucclRange.Items.AddRange(new object[] {
            "全场盘点",
            "单品盘点",
            "类别盘点",
            "品牌盘点"});
            this.ucclRange.Location = new System.Drawing.Point(369, 37);
            this.ucclRange.Name = "ucclRange";
            this.ucclRange.Size = new System.Drawing.Size(150, 20);
            this.ucclRange.TabIndex = 121;
            this.ucclRange.SelectedIndexChanged += new System.EventHandler(this.ComboBoxObject_SelectedIndexChanged);
            // 
            // btnNew
            // 
            this.btnNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnNew.Location = new System.Drawing.Point(245, 14);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(88, 23);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "新建批次(&N)";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(361, 14);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ucscClsBrandNo
            // 
            this.ucscClsBrandNo.BackValue = null;
            this.ucscClsBrandNo.CtlWidth = 120;
            this.ucscClsBrandNo.isButtonEnable = true;
            this.ucscClsBrandNo.isEnable = false;
            this.ucscClsBrandNo.Location = new System.Drawing.Point(303, 75);
            this.ucscClsBrandNo.MuteChoose = true;
            this.ucscClsBrandNo.Name = "ucscClsBrandNo";
            this.ucscClsBrandNo.SearchCodeName = null;
            this.ucscClsBrandNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemCls;
            this.ucscClsBrandNo.Size = new System.Drawing.Size(220, 23);
            this.ucscClsBrandNo.TabIndex = 123;
            this.ucscClsBrandNo.Title = "类别品牌:";
            this.ucscClsBrandNo.TitleIsVisble = true;
            this.ucscClsBrandNo.Value = "";
            this.ucscClsBrandNo.evtKeyDownDgt += new EVMETOR.FOOD.Client.UControls.UCSearchCode.KeyDownDgt(this.ucscClsBrandNo_evtKeyDownDgt);
            // 
            // ucclBranchNO
            // 
            this.ucclBranchNO.BackValue = null;
            this.ucclBranchNO.CtlWidth = 160;
            this.ucclBranchNO.isButtonEnable = false;
            this.ucclBranchNO.isEnable = false;
            this.ucclBranchNO.Location = new System.Drawing.Point(24, 75);
            this.ucclBranchNO.MuteChoose = false;
            this.ucclBranchNO.Name = "ucclBranchNO";
            this.ucclBranchNO.SearchCodeName = null;
            this.ucclBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucclBranchNO.Size = new System.Drawing.Size(260, 21);
            this.ucclBranchNO.TabIndex = 125;
            this.ucclBranchNO.Title = "分店仓库:";
            this.ucclBranchNO.TitleIsVisble = true;
            this.ucclBranchNO.Value = "";
            // 
            // btn_download
            // 
            this.btn_download.ForeColor = System.Drawing.Color.Transparent;
            this.btn_download.Location = new System.Drawing.Point(6, 8);
            this.btn_download.Name = "btn_download";
            this.btn_download.Size = new System.Drawing.Size(205, 34);
            this.btn_download.TabIndex = 3;
            this.btn_download.Text = "将盘点商品下传到SX3300/SX3500/SX3700盘点机";
            this.btn_download.UseVisualStyleBackColor = true;
            this.btn_download.Click += new System.EventHandler(this.btn_download_Click);
            // 
            // waiting1
            // 
            this.waiting1.BackColor = System.Drawing.Color.FromArgb(251, 181, 70);
            this.waiting1.Location = new System.Drawing.Point(165, 105);
            this.waiting1.Name = "waiting1";
            this.waiting1.Size = new System.Drawing.Size(221, 61);
            this.waiting1.TabIndex = 126;
            // 
            // FrmStmPDInit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 270);
            this.Name = "FrmStmPDInit";
            this.Text = "盘点号申请";
            this.Load += new System.EventHandler(this.FrmInitStockCheck_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSheetNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMemo;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx ucclRange;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNew;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscClsBrandNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucclBranchNO;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btn_download;
        private EVMETOR.Renbenor.Client.Common.Waiting waiting1;
    }
}
