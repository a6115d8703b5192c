namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmItemQuery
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
            this.txtQuery = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chkQuery = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.lblValid_days = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtValid_days = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chkEliminate = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.chkEliminate);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.txtValid_days);
            this.pnlCondition.Controls.Add(this.lblValid_days);
            this.pnlCondition.Controls.Add(this.chkQuery);
            this.pnlCondition.Controls.Add(this.txtQuery);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 89);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.chkQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblValid_days, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtValid_days, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.chkEliminate, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 443);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 42);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(523, 34);
            this.btnSearch.Size = new System.Drawing.Size(66, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(490, 62);
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(154, 35);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(144, 21);
            this.txtQuery.TabIndex = 95;
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(7, 38);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new System.Drawing.Size(149, 12);
            this.lbtrans.TabIndex = 94;
            this.lbtrans.Text = "输入编码、名称或助记码：";
            this.lbtrans.UserProperty = "";
            // 
            // chkQuery
            // 
            this.chkQuery.AutoSize = true;
            this.chkQuery.BackColor = System.Drawing.Color.Transparent;
            this.chkQuery.Checked = true;
            this.chkQuery.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQuery.Location = new System.Drawing.Point(304, 38);
            this.chkQuery.Name = "chkQuery";
            this.chkQuery.Size = new System.Drawing.Size(72, 16);
            this.chkQuery.TabIndex = 96;
            this.chkQuery.Text = "模糊查询";
            this.chkQuery.UseVisualStyleBackColor = true;
            // 
            // lblValid_days
            // 
            this.lblValid_days.AutoSize = true;
            this.lblValid_days.BackColor = System.Drawing.Color.Transparent;
            this.lblValid_days.Location = new System.Drawing.Point(381, 40);
            this.lblValid_days.Name = "lblValid_days";
            this.lblValid_days.Size = new System.Drawing.Size(65, 12);
            this.lblValid_days.TabIndex = 97;
            this.lblValid_days.Text = "建档天数：";
            this.lblValid_days.UserProperty = "";
            // 
            // txtValid_days
            // 
            this.txtValid_days.ByteCount = 6;
            this.txtValid_days.Location = new System.Drawing.Point(446, 35);
            this.txtValid_days.Name = "txtValid_days";
            this.txtValid_days.Size = new System.Drawing.Size(44, 21);
            this.txtValid_days.TabIndex = 98;
            this.txtValid_days.TextType = EVMETOR.Renbenor.ExControls.InputType.IntegerNumber;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(492, 40);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(29, 12);
            this.labelEx1.TabIndex = 99;
            this.labelEx1.Text = "(天)";
            this.labelEx1.UserProperty = "";
            // 
            // chkEliminate
            // 
            this.chkEliminate.AutoSize = true;
            this.chkEliminate.BackColor = System.Drawing.Color.Transparent;
            this.chkEliminate.Checked = true;
            this.chkEliminate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEliminate.Location = new System.Drawing.Point(304, 66);
            this.chkEliminate.Name = "chkEliminate";
            this.chkEliminate.Size = new System.Drawing.Size(108, 16);
            this.chkEliminate.TabIndex = 100;
            this.chkEliminate.Text = "不显示淘汰商品";
            this.chkEliminate.UseVisualStyleBackColor = true;
            // 
            // FrmItemQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmItemQuery";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.TextBoxEx txtQuery;
        private EVMETOR.Win.Controls.LabelEx lbtrans;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkQuery;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValid_days;
        private EVMETOR.Win.Controls.LabelEx lblValid_days;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkEliminate;
    }
}
