namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmStmPDInit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.ucscClsBrandNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucclBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.btn_download = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.waiting1 = new EVMETOR.Renbenor.Client.Common.Waiting();
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_footer
            // 
            this.pnlFooter.Controls.Add(this.btn_download);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.btnNew);
            this.pnlFooter.Location = new System.Drawing.Point(0, 175);
            this.pnlFooter.Size = new System.Drawing.Size(528, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btn_download, 0);
            // 
            // panel_main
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
            this.pnlMain.Location = new System.Drawing.Point(0, 42);
            this.pnlMain.Size = new System.Drawing.Size(528, 133);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(435, 14);
            this.btnClose.TabIndex = 11;
            this.btnClose.Visible = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panel_title
            // 
            this.pnlTitle.Controls.Add(this.labelEx2);
            this.pnlTitle.Size = new System.Drawing.Size(528, 42);
            //
            // labelEx1
            //
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(20, 19);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 9;
            this.labelEx1.Text = "盘点批号:";
            this.labelEx1.UserProperty = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.Enabled = false;
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(79, 14);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(196, 21);
            this.txtSheetNo.TabIndex = 2;
            this.txtSheetNo.TabStop = false;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(300, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "盘点范围:";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(80, 90);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(430, 21);
            this.txtMemo.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 3;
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
            this.ucclRange.Location = new System.Drawing.Point(360, 14);
            this.ucclRange.Name = "ucclRange";
            this.ucclRange.Size = new System.Drawing.Size(150, 20);
            this.ucclRange.TabIndex = 1;
            this.ucclRange.SelectedIndexChanged += new System.EventHandler(this.ComboBoxObject_SelectedIndexChanged);
            // 
            // btnNew
            // 
            this.btnNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnNew.Location = new System.Drawing.Point(260, 14);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(88, 23);
            this.btnNew.TabIndex = 9;
            this.btnNew.Text = "新建批次(&N)";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(354, 14);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ucscClsBrandNo
            // 
            this.ucscClsBrandNo.BackValue = null;
            this.ucscClsBrandNo.CodeName = null;
            this.ucscClsBrandNo.CtlWidth = 120;
            this.ucscClsBrandNo.isButtonEnable = true;
            this.ucscClsBrandNo.isEnable = false;
            this.ucscClsBrandNo.Location = new System.Drawing.Point(294, 52);
            this.ucscClsBrandNo.MuteChoose = true;
            this.ucscClsBrandNo.Name = "ucscClsBrandNo";
            this.ucscClsBrandNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SF_ITEM_GRANT_CLS;
            this.ucscClsBrandNo.ShowName = false;
            this.ucscClsBrandNo.Size = new System.Drawing.Size(217, 23);
            this.ucscClsBrandNo.TabIndex = 2;
            this.ucscClsBrandNo.Title = "类别品牌:";
            this.ucscClsBrandNo.TitleIsVisble = true;
            this.ucscClsBrandNo.Value = "";
            this.ucscClsBrandNo.evtKeyDownDgt += new EVMETOR.Renbenor.Client.UControls.UCSearchCode.KeyDownDgt(this.ucscClsBrandNo_evtKeyDownDgt);
            // 
            // ucclBranchNO
            // 
            this.ucclBranchNO.BackValue = null;
            this.ucclBranchNO.CodeName = null;
            this.ucclBranchNO.CtlWidth = 160;
            this.ucclBranchNO.isButtonEnable = true;
            this.ucclBranchNO.isEnable = false;
            this.ucclBranchNO.Location = new System.Drawing.Point(15, 52);
            this.ucclBranchNO.MuteChoose = false;
            this.ucclBranchNO.Name = "ucclBranchNO";
            this.ucclBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SF_BRANCH_NO_BRANCHNO_NAME;
            this.ucclBranchNO.ShowName = false;
            this.ucclBranchNO.Size = new System.Drawing.Size(260, 21);
            this.ucclBranchNO.TabIndex = 1;
            this.ucclBranchNO.TabStop = false;
            this.ucclBranchNO.Title = "仓    库:";
            this.ucclBranchNO.TitleIsVisble = true;
            this.ucclBranchNO.Value = "";
            // 
            // btn_download
            // 
            this.btn_download.ForeColor = System.Drawing.Color.Transparent;
            this.btn_download.Location = new System.Drawing.Point(6, 5);
            this.btn_download.Name = "btn_download";
            this.btn_download.Size = new System.Drawing.Size(189, 39);
            this.btn_download.TabIndex = 8;
            this.btn_download.Text = "将盘点商品下传到SX3300/SX3500/SX3700盘点机";
            this.btn_download.UseVisualStyleBackColor = true;
            this.btn_download.Click += new System.EventHandler(this.btn_download_Click);
            // 
            // waiting1
            // 
            this.waiting1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(214)))), ((int)(((byte)(116)))));
            this.waiting1.Location = new System.Drawing.Point(153, 66);
            this.waiting1.Name = "waiting1";
            this.waiting1.Size = new System.Drawing.Size(221, 61);
            this.waiting1.TabIndex = 0;
            this.waiting1.TabStop = false;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(19, 14);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(82, 14);
            this.labelEx2.TabIndex = 0;
            this.labelEx2.Text = "盘点号申请";
            this.labelEx2.UserProperty = "";
            // 
            // FrmStmPDInit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 224);
            this.Name = "FrmStmPDInit";
            this.Text = "盘点号申请";
            this.Load += new System.EventHandler(this.FrmInitStockCheck_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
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
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscClsBrandNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucclBranchNO;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btn_download;
        private EVMETOR.Renbenor.Client.Common.Waiting waiting1;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
    }
}
