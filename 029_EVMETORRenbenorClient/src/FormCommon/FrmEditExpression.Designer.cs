namespace EVMETOR.Renbenor.Client.FormCommon
{
    partial class FrmEditExpression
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.cbeEditCol = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxEx1 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.rbeRangeCurRow = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rbeRangeSelRow = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rbeRangeAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnApply = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lblDescr = new System.Windows.Forms.Label();
            this.cbeSelCol = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.cbeOper = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.txtInput = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnApply);
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Location = new System.Drawing.Point(0, 160);
            this.pnlFooter.Size = new System.Drawing.Size(538, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnApply, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnCancel, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.label5);
            this.pnlMain.Controls.Add(this.label4);
            this.pnlMain.Controls.Add(this.txtInput);
            this.pnlMain.Controls.Add(this.cbeOper);
            this.pnlMain.Controls.Add(this.label6);
            this.pnlMain.Controls.Add(this.cbeSelCol);
            this.pnlMain.Controls.Add(this.lblDescr);
            this.pnlMain.Controls.Add(this.groupBoxEx1);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.cbeEditCol);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Size = new System.Drawing.Size(538, 160);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(57, 12);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(538, 0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Silver;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(18, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择要修改的列";
            // 
            // cbeEditCol
            // 
            this.cbeEditCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbeEditCol.FormattingEnabled = true;
            this.cbeEditCol.Location = new System.Drawing.Point(14, 109);
            this.cbeEditCol.Name = "cbeEditCol";
            this.cbeEditCol.Size = new System.Drawing.Size(134, 20);
            this.cbeEditCol.TabIndex = 1;
            this.cbeEditCol.SelectedIndexChanged += new System.EventHandler(this.cbeEditCol_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(185, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "可供选择的列名";
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.rbeRangeCurRow);
            this.groupBoxEx1.Controls.Add(this.rbeRangeSelRow);
            this.groupBoxEx1.Controls.Add(this.rbeRangeAll);
            this.groupBoxEx1.Controls.Add(this.label3);
            this.groupBoxEx1.Location = new System.Drawing.Point(14, 35);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(410, 37);
            this.groupBoxEx1.TabIndex = 4;
            this.groupBoxEx1.TabStop = false;
            // 
            // rbeRangeCurRow
            // 
            this.rbeRangeCurRow.AutoSize = true;
            this.rbeRangeCurRow.Location = new System.Drawing.Point(281, 15);
            this.rbeRangeCurRow.Name = "rbeRangeCurRow";
            this.rbeRangeCurRow.Size = new System.Drawing.Size(59, 16);
            this.rbeRangeCurRow.TabIndex = 8;
            this.rbeRangeCurRow.Text = "当前行";
            this.rbeRangeCurRow.UseVisualStyleBackColor = true;
            this.rbeRangeCurRow.CheckedChanged += new System.EventHandler(this.rbeRangeCurRow_CheckedChanged);
            // 
            // rbeRangeSelRow
            // 
            this.rbeRangeSelRow.AutoSize = true;
            this.rbeRangeSelRow.Location = new System.Drawing.Point(191, 15);
            this.rbeRangeSelRow.Name = "rbeRangeSelRow";
            this.rbeRangeSelRow.Size = new System.Drawing.Size(59, 16);
            this.rbeRangeSelRow.TabIndex = 7;
            this.rbeRangeSelRow.Text = "选择行";
            this.rbeRangeSelRow.UseVisualStyleBackColor = true;
            this.rbeRangeSelRow.CheckedChanged += new System.EventHandler(this.rbeRangeSelRow_CheckedChanged);
            // 
            // rbeRangeAll
            // 
            this.rbeRangeAll.AutoSize = true;
            this.rbeRangeAll.Checked = true;
            this.rbeRangeAll.Location = new System.Drawing.Point(105, 15);
            this.rbeRangeAll.Name = "rbeRangeAll";
            this.rbeRangeAll.Size = new System.Drawing.Size(59, 16);
            this.rbeRangeAll.TabIndex = 6;
            this.rbeRangeAll.TabStop = true;
            this.rbeRangeAll.Text = "所有行";
            this.rbeRangeAll.UseVisualStyleBackColor = true;
            this.rbeRangeAll.CheckedChanged += new System.EventHandler(this.rbeRangeAll_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Silver;
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(6, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "公式范围：";
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(278, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(69, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnApply
            // 
            this.btnApply.ForeColor = System.Drawing.Color.Transparent;
            this.btnApply.Location = new System.Drawing.Point(428, 12);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(69, 23);
            this.btnApply.TabIndex = 13;
            this.btnApply.Text = "应用(&A)";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(353, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblDescr
            // 
            this.lblDescr.AutoSize = true;
            this.lblDescr.Location = new System.Drawing.Point(12, 9);
            this.lblDescr.Name = "lblDescr";
            this.lblDescr.Size = new System.Drawing.Size(491, 12);
            this.lblDescr.TabIndex = 17;
            this.lblDescr.Text = "说明：要修改的列=(可供选择的列 操作符 值)，比如: 数量=(箱数 X 3)、数量=(数量 = 3)";
            // 
            // cbeSelCol
            // 
            this.cbeSelCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbeSelCol.FormattingEnabled = true;
            this.cbeSelCol.Location = new System.Drawing.Point(185, 109);
            this.cbeSelCol.Name = "cbeSelCol";
            this.cbeSelCol.Size = new System.Drawing.Size(134, 20);
            this.cbeSelCol.TabIndex = 19;
            this.cbeSelCol.SelectedIndexChanged += new System.EventHandler(this.cbeSelCol_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(162, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 12);
            this.label6.TabIndex = 20;
            this.label6.Text = "=";
            // 
            // cbeOper
            // 
            this.cbeOper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbeOper.FormattingEnabled = true;
            this.cbeOper.Location = new System.Drawing.Point(325, 109);
            this.cbeOper.Name = "cbeOper";
            this.cbeOper.Size = new System.Drawing.Size(94, 20);
            this.cbeOper.TabIndex = 21;
            this.cbeOper.SelectedIndexChanged += new System.EventHandler(this.cbeOper_SelectedIndexChanged);
            // 
            // txtInput
            // 
            this.txtInput.ByteCount = 9;
            this.txtInput.Location = new System.Drawing.Point(425, 108);
            this.txtInput.MaxLength = 9;
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(100, 21);
            this.txtInput.TabIndex = 22;
            this.txtInput.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(325, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "操作符";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(428, 91);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "值";
            // 
            // FrmEditExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 209);
            this.Name = "FrmEditExpression";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "通用公式界面";
            this.Load += new System.EventHandler(this.FrmEditExpression_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbeEditCol;
        private System.Windows.Forms.Label label2;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx1;
        private System.Windows.Forms.Label label3;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rbeRangeCurRow;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rbeRangeSelRow;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rbeRangeAll;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOK;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnApply;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private System.Windows.Forms.Label lblDescr;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbeSelCol;
        private System.Windows.Forms.Label label6;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbeOper;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtInput;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
    }
}
