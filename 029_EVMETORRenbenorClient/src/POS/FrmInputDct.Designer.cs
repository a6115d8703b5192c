namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmInputDct
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private EVMETOR.Win.Controls.NumKeyBoard NKey;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtInput;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemSelect;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pnlSearch;
        private System.Windows.Forms.RadioButton rdoAmt;
        private System.Windows.Forms.RadioButton rdoDiscount; 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputDct));
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtInput = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.pnlItemSelect = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.rdoAmt = new System.Windows.Forms.RadioButton();
            this.rdoDiscount = new System.Windows.Forms.RadioButton();
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlSearch = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.pnlItemSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(345, 35);
            this.lbTitle.Text = "折扣(请输入0-99的折扣值)";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(186, 6);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(53, 6);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 283);
            this.plBottom.Size = new System.Drawing.Size(345, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlItemSelect);
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtInput);
            this.plMain.Size = new System.Drawing.Size(345, 248);
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(21, 69);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 5;
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("宋体", 16F);
            this.txtInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtInput.Location = new System.Drawing.Point(21, 23);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(305, 32);
            this.txtInput.TabIndex = 1;
            this.txtInput.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // pnlItemSelect
            // 
            this.pnlItemSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlItemSelect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemSelect.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlItemSelect.Controls.Add(this.rdoAmt);
            this.pnlItemSelect.Controls.Add(this.rdoDiscount);
            this.pnlItemSelect.Controls.Add(this.btnQuery);
            this.pnlItemSelect.Controls.Add(this.pnlSearch);
            this.pnlItemSelect.Location = new System.Drawing.Point(392, 81);
            this.pnlItemSelect.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.Name = "pnlItemSelect";
            this.pnlItemSelect.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.ShowBorder = true;
            this.pnlItemSelect.Size = new System.Drawing.Size(305, 52);
            this.pnlItemSelect.TabIndex = 6;
            this.pnlItemSelect.Visible = false;
            // 
            // rdoAmt
            // 
            this.rdoAmt.AutoSize = true;
            this.rdoAmt.Location = new System.Drawing.Point(147, 29);
            this.rdoAmt.Name = "rdoAmt";
            this.rdoAmt.Size = new System.Drawing.Size(71, 16);
            this.rdoAmt.TabIndex = 18;
            this.rdoAmt.Text = "议价(F2)";
            this.rdoAmt.UseVisualStyleBackColor = true;
            // 
            // rdoDiscount
            // 
            this.rdoDiscount.AutoSize = true;
            this.rdoDiscount.Checked = true;
            this.rdoDiscount.Location = new System.Drawing.Point(13, 29);
            this.rdoDiscount.Name = "rdoDiscount";
            this.rdoDiscount.Size = new System.Drawing.Size(107, 16);
            this.rdoDiscount.TabIndex = 17;
            this.rdoDiscount.TabStop = true;
            this.rdoDiscount.Text = "折扣[0-99](F1)";
            this.rdoDiscount.UseVisualStyleBackColor = true;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(622, 26);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pnlSearch.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(1, 1);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlSearch.Size = new System.Drawing.Size(303, 20);
            this.pnlSearch.TabIndex = 13;
            this.pnlSearch.Text = "折扣方式";
            this.pnlSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmInputDct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 283);
            this.Name = "FrmInputDct";
            this.Text = "FrmInputDct";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInputDct_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.pnlItemSelect.ResumeLayout(false);
            this.pnlItemSelect.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion   
    }
}
