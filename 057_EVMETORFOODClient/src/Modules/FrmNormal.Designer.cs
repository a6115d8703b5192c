namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmNormal
    {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNormal));
            this.groupBoxEx1 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.dgvList = new EVMETOR.ExControls.DataGridViewEx();
            this.btnChoose = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.groupBoxEx2 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.dgvNormal = new EVMETOR.ExControls.DataGridViewEx();
            this.btnUp = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDown = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnClear = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.groupBoxEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNormal)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.btnClear);
            this.pnlFooter.Controls.Add(this.btnDown);
            this.pnlFooter.Controls.Add(this.btnUp);
            this.pnlFooter.Location = new System.Drawing.Point(0, 433);
            this.pnlFooter.Controls.SetChildIndex(this.btnUp, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnDown, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClear, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.groupBoxEx2);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnChoose);
            this.pnlMain.Controls.Add(this.groupBoxEx1);
            this.pnlMain.Size = new System.Drawing.Size(551, 384);
            // 
            // btnClose
            // 
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Controls.Add(this.lblTitle);
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.dgvList);
            this.groupBoxEx1.Location = new System.Drawing.Point(11, 6);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(223, 372);
            this.groupBoxEx1.TabIndex = 0;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "所有菜单(F1)";
            // 
            // dgvList
            // 
            this.dgvList.AllowPaging = false;
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Direction = null;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.DtSource = null;
            this.dgvList.Editcolor = System.Drawing.Color.Snow;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.FooterVisible = false;
            this.dgvList.IsDataLoading = false;
            this.dgvList.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvList.ListColumn")));
            this.dgvList.Location = new System.Drawing.Point(3, 17);
            this.dgvList.Name = "dgvList";
            this.dgvList.PageCount = 0;
            this.dgvList.PageIndex = 1;
            this.dgvList.PageSize = 20;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowNoVisible = true;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.Size = new System.Drawing.Size(217, 352);
            this.dgvList.SortName = null;
            this.dgvList.SummaryRowSpace = 0;
            this.dgvList.TabIndex = 0;
            this.dgvList.TotalCount = 0;
            this.dgvList.UserKeyDowns = false;
            // 
            // btnChoose
            // 
            this.btnChoose.ForeColor = System.Drawing.Color.Transparent;
            this.btnChoose.Location = new System.Drawing.Point(243, 136);
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Size = new System.Drawing.Size(75, 30);
            this.btnChoose.TabIndex = 1;
            this.btnChoose.Text = "-->";
            this.btnChoose.UseVisualStyleBackColor = true;
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(243, 217);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "<--";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBoxEx2
            // 
            this.groupBoxEx2.Controls.Add(this.dgvNormal);
            this.groupBoxEx2.Location = new System.Drawing.Point(328, 6);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new System.Drawing.Size(210, 372);
            this.groupBoxEx2.TabIndex = 1;
            this.groupBoxEx2.TabStop = false;
            this.groupBoxEx2.Text = "常用菜单（8个）(F2)";
            // 
            // dgvNormal
            // 
            this.dgvNormal.AllowPaging = false;
            this.dgvNormal.AllowUserToAddRows = false;
            this.dgvNormal.AllowUserToDeleteRows = false;
            this.dgvNormal.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvNormal.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvNormal.BackgroundColor = System.Drawing.Color.White;
            this.dgvNormal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNormal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvNormal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNormal.Direction = null;
            this.dgvNormal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNormal.DtSource = null;
            this.dgvNormal.Editcolor = System.Drawing.Color.Snow;
            this.dgvNormal.EnableHeadersVisualStyles = false;
            this.dgvNormal.FooterVisible = false;
            this.dgvNormal.IsDataLoading = false;
            this.dgvNormal.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvNormal.ListColumn")));
            this.dgvNormal.Location = new System.Drawing.Point(3, 17);
            this.dgvNormal.Name = "dgvNormal";
            this.dgvNormal.PageCount = 0;
            this.dgvNormal.PageIndex = 1;
            this.dgvNormal.PageSize = 20;
            this.dgvNormal.RowHeadersVisible = false;
            this.dgvNormal.RowNoVisible = true;
            this.dgvNormal.RowTemplate.Height = 23;
            this.dgvNormal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNormal.Size = new System.Drawing.Size(204, 352);
            this.dgvNormal.SortName = null;
            this.dgvNormal.SummaryRowSpace = 0;
            this.dgvNormal.TabIndex = 0;
            this.dgvNormal.TotalCount = 0;
            this.dgvNormal.UserKeyDowns = false;
            // 
            // btnUp
            // 
            this.btnUp.ForeColor = System.Drawing.Color.Transparent;
            this.btnUp.Location = new System.Drawing.Point(37, 12);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 1;
            this.btnUp.Text = "上移(&U)";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.ForeColor = System.Drawing.Color.Transparent;
            this.btnDown.Location = new System.Drawing.Point(126, 12);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 2;
            this.btnDown.Text = "下移(&D)";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnClear
            // 
            this.btnClear.ForeColor = System.Drawing.Color.Transparent;
            this.btnClear.Location = new System.Drawing.Point(286, 12);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "清除(&C)";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(373, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(26, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "常用功能";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(28, 26);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(77, 12);
            this.lblNote.TabIndex = 1;
            this.lblNote.Text = "常用功能设置";
            this.lblNote.UserProperty = "";
            // 
            // FrmNormal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 482);
            this.Name = "FrmNormal";
            this.Text = "FrmNormal";
            this.Load += new System.EventHandler(this.FrmNormal_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.groupBoxEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.groupBoxEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNormal)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx1;
        private EVMETOR.ExControls.DataGridViewEx dgvList;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnChoose;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx2;
        private EVMETOR.ExControls.DataGridViewEx dgvNormal;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnUp;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnClear;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDown;
        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
    }
}
