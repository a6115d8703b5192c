namespace EVMETOR.Renbenor.Client.UControls
{
	partial class UCSet
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSet));
			this.lblFormat = new EVMETOR.Win.Controls.LabelEx(this.components);
			this.lblCode = new EVMETOR.Win.Controls.LabelEx(this.components);
			this.txtWidth = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
			this.txtHeader = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
			this.lblContext = new EVMETOR.Win.Controls.LabelEx(this.components);
			this.cboSelect = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
			this.lblText = new EVMETOR.Win.Controls.LabelEx(this.components);
			this.picBox_MoveUp = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
			this.picBox_MoveDown = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
			this.cboPrint = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picBox_MoveUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBox_MoveDown)).BeginInit();
			this.SuspendLayout();
			// 
			// lblFormat
			// 
			this.lblFormat.AutoSize = true;
			this.lblFormat.BackColor = System.Drawing.Color.Transparent;
			this.lblFormat.Location = new System.Drawing.Point(528, 7);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(0, 12);
			this.lblFormat.TabIndex = 7;
			this.lblFormat.UserProperty = "";
			this.lblFormat.Visible = false;
			// 
			// lblCode
			// 
			this.lblCode.AutoSize = true;
			this.lblCode.BackColor = System.Drawing.Color.Transparent;
			this.lblCode.Location = new System.Drawing.Point(528, 5);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(0, 12);
			this.lblCode.TabIndex = 6;
			this.lblCode.UserProperty = "";
			this.lblCode.Visible = false;
			// 
			// txtWidth
			// 
			this.txtWidth.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.txtWidth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtWidth.Location = new System.Drawing.Point(406, 0);
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.Size = new System.Drawing.Size(72, 21);
			this.txtWidth.TabIndex = 5;
			this.txtWidth.TextType = 1;
			this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
			// 
			// txtHeader
			// 
			this.txtHeader.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.txtHeader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtHeader.Location = new System.Drawing.Point(204, 0);
			this.txtHeader.Name = "txtHeader";
			this.txtHeader.Size = new System.Drawing.Size(187, 21);
			this.txtHeader.TabIndex = 3;
			// 
			// lblContext
			// 
			this.lblContext.AutoSize = true;
			this.lblContext.BackColor = System.Drawing.Color.Transparent;
			this.lblContext.Location = new System.Drawing.Point(107, 5);
			this.lblContext.Name = "lblContext";
			this.lblContext.Size = new System.Drawing.Size(53, 12);
			this.lblContext.TabIndex = 2;
			this.lblContext.Text = "labelEx2";
			this.lblContext.UserProperty = "";
			// 
			// cboSelect
			// 
			this.cboSelect.AutoSize = true;
			this.cboSelect.BackColor = System.Drawing.Color.Transparent;
			this.cboSelect.Location = new System.Drawing.Point(61, 4);
			this.cboSelect.Name = "cboSelect";
			this.cboSelect.Size = new System.Drawing.Size(15, 14);
			this.cboSelect.TabIndex = 1;
			this.cboSelect.UseVisualStyleBackColor = true;
			// 
			// lblText
			// 
			this.lblText.AutoSize = true;
			this.lblText.BackColor = System.Drawing.Color.Transparent;
			this.lblText.Location = new System.Drawing.Point(16, 5);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(53, 12);
			this.lblText.TabIndex = 0;
			this.lblText.Text = "labelEx1";
			this.lblText.UserProperty = "";
			// 
			// picBox_MoveUp
			// 
			this.picBox_MoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picBox_MoveUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picBox_MoveUp.Image = ((System.Drawing.Image)(resources.GetObject("picBox_MoveUp.Image")));
			this.picBox_MoveUp.Location = new System.Drawing.Point(493, 1);
			this.picBox_MoveUp.Name = "picBox_MoveUp";
			this.picBox_MoveUp.Size = new System.Drawing.Size(32, 19);
			this.picBox_MoveUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picBox_MoveUp.TabIndex = 8;
			this.picBox_MoveUp.TabStop = false;
			this.picBox_MoveUp.Click += new System.EventHandler(this.picBox_MoveUp_Click);
			// 
			// picBox_MoveDown
			// 
			this.picBox_MoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picBox_MoveDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picBox_MoveDown.Image = ((System.Drawing.Image)(resources.GetObject("picBox_MoveDown.Image")));
			this.picBox_MoveDown.Location = new System.Drawing.Point(526, 1);
			this.picBox_MoveDown.Name = "picBox_MoveDown";
			this.picBox_MoveDown.Size = new System.Drawing.Size(32, 19);
			this.picBox_MoveDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picBox_MoveDown.TabIndex = 9;
			this.picBox_MoveDown.TabStop = false;
			this.picBox_MoveDown.Click += new System.EventHandler(this.picBox_MoveDown_Click);
			// 
			// cboPrint
			// 
			this.cboPrint.AutoSize = true;
			this.cboPrint.BackColor = System.Drawing.Color.Transparent;
			this.cboPrint.Location = new System.Drawing.Point(84, 4);
			this.cboPrint.Name = "cboPrint";
			this.cboPrint.Size = new System.Drawing.Size(15, 14);
			this.cboPrint.TabIndex = 10;
			this.cboPrint.UseVisualStyleBackColor = true;
			// 
			// UCSet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboPrint);
			this.Controls.Add(this.picBox_MoveDown);
			this.Controls.Add(this.picBox_MoveUp);
			this.Controls.Add(this.lblFormat);
			this.Controls.Add(this.lblCode);
			this.Controls.Add(this.txtWidth);
			this.Controls.Add(this.txtHeader);
			this.Controls.Add(this.lblContext);
			this.Controls.Add(this.cboSelect);
			this.Controls.Add(this.lblText);
			this.Name = "UCSet";
			this.Size = new System.Drawing.Size(561, 22);
			((System.ComponentModel.ISupportInitialize)(this.picBox_MoveUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBox_MoveDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private EVMETOR.Win.Controls.LabelEx lblText;
		private EVMETOR.Renbenor.ExControls.CheckBoxEx cboSelect;
		private EVMETOR.Win.Controls.LabelEx lblContext;
		private EVMETOR.Renbenor.ExControls.TextBoxEx txtHeader;
		private EVMETOR.Renbenor.ExControls.TextBoxEx txtWidth;
		private EVMETOR.Win.Controls.LabelEx lblCode;
		private EVMETOR.Win.Controls.LabelEx lblFormat;
		public EVMETOR.Renbenor.ExControls.PictureBoxEx picBox_MoveUp;
		public EVMETOR.Renbenor.ExControls.PictureBoxEx picBox_MoveDown;
		private EVMETOR.Renbenor.ExControls.CheckBoxEx cboPrint;
	}
}
