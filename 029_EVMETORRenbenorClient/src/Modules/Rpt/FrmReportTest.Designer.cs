namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmReportTest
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReportTest));
            this.ucItemNo = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucItemNo);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // ucItemNo
            // 
            this.ucItemNo.ByteCount = 20000;
            this.ucItemNo.CtlWidth = 124;
            this.ucItemNo.isReadOnly = false;
            this.ucItemNo.Location = new System.Drawing.Point(23, 36);
            this.ucItemNo.Name = "ucItemNo";
            this.ucItemNo.PasswordChar = '\0';
            this.ucItemNo.Size = new System.Drawing.Size(194, 22);
            this.ucItemNo.TabIndex = 90;
            this.ucItemNo.TextType = 5;
            this.ucItemNo.Title = "货  号:";
            this.ucItemNo.txtEnabled = true;
            this.ucItemNo.Value = "";
            // 
            // FrmReportTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmReportTest";
            this.Text = "FrmReportTest";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private EVMETOR.Renbenor.Client.UControls.UCTextView ucItemNo;
    }
}
