using EVMETOR.FOOD.Client.FormBase;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmDogRegInput : FrmPopup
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
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnReg = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtRegNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.rdoRegNo = new System.Windows.Forms.RadioButton();
            this.rdoRegFile = new System.Windows.Forms.RadioButton();
            this.txtRegFile = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnFile = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnReg);
            this.pnlFooter.Location = new System.Drawing.Point(0, 216);
            this.pnlFooter.Size = new System.Drawing.Size(426, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnReg, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtRegNo);
            this.pnlMain.Controls.Add(this.btnFile);
            this.pnlMain.Controls.Add(this.txtRegFile);
            this.pnlMain.Controls.Add(this.rdoRegFile);
            this.pnlMain.Controls.Add(this.rdoRegNo);
            this.pnlMain.Size = new System.Drawing.Size(426, 167);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(314, 14);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(426, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 113;
            this.lblTitle.Text = "系统注册";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(12, 27);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(65, 12);
            this.lblNote.TabIndex = 114;
            this.lblNote.Text = "加密锁注册";
            this.lblNote.UserProperty = "";
            // 
            // btnReg
            // 
            this.btnReg.ForeColor = System.Drawing.Color.Transparent;
            this.btnReg.Location = new System.Drawing.Point(222, 14);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(75, 23);
            this.btnReg.TabIndex = 1;
            this.btnReg.Text = "注册(&R)";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // txtRegNo
            // 
            this.txtRegNo.Location = new System.Drawing.Point(90, 25);
            this.txtRegNo.Multiline = true;
            this.txtRegNo.Name = "txtRegNo";
            this.txtRegNo.Size = new System.Drawing.Size(299, 53);
            this.txtRegNo.TabIndex = 0;
            // 
            // rdoRegNo
            // 
            this.rdoRegNo.AutoSize = true;
            this.rdoRegNo.Checked = true;
            this.rdoRegNo.Location = new System.Drawing.Point(14, 26);
            this.rdoRegNo.Name = "rdoRegNo";
            this.rdoRegNo.Size = new System.Drawing.Size(77, 16);
            this.rdoRegNo.TabIndex = 3;
            this.rdoRegNo.TabStop = true;
            this.rdoRegNo.Text = "注 册 码:";
            this.rdoRegNo.UseVisualStyleBackColor = true;
            this.rdoRegNo.CheckedChanged += new System.EventHandler(this.rdoRegNo_CheckedChanged);
            // 
            // rdoRegFile
            // 
            this.rdoRegFile.AutoSize = true;
            this.rdoRegFile.Location = new System.Drawing.Point(12, 97);
            this.rdoRegFile.Name = "rdoRegFile";
            this.rdoRegFile.Size = new System.Drawing.Size(77, 16);
            this.rdoRegFile.TabIndex = 4;
            this.rdoRegFile.Text = "注册文件:";
            this.rdoRegFile.UseVisualStyleBackColor = true;
            this.rdoRegFile.CheckedChanged += new System.EventHandler(this.rdoRegFile_CheckedChanged);
            // 
            // txtRegFile
            // 
            this.txtRegFile.Enabled = false;
            this.txtRegFile.Location = new System.Drawing.Point(90, 96);
            this.txtRegFile.Multiline = true;
            this.txtRegFile.Name = "txtRegFile";
            this.txtRegFile.Size = new System.Drawing.Size(299, 53);
            this.txtRegFile.TabIndex = 5;
            // 
            // btnFile
            // 
            this.btnFile.ForeColor = System.Drawing.Color.Transparent;
            this.btnFile.Location = new System.Drawing.Point(393, 96);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(28, 23);
            this.btnFile.TabIndex = 6;
            this.btnFile.Text = "...";
            this.btnFile.UseVisualStyleBackColor = true;
            // 
            // FrmDogRegInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 265);
            this.Name = "FrmDogRegInput";
            this.Text = "FrmDogRegInput";
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton rdoRegFile;
        private System.Windows.Forms.RadioButton rdoRegNo;
        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReg;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRegNo;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnFile;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRegFile;

    }
}
