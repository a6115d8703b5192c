namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmItemBarcode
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtQuery = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.chkQuery = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.chkQuery);
            this.pnlCondition.Controls.Add(this.txtQuery);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 65);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.chkQuery, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 467);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(444, 31);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(9, 36);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new System.Drawing.Size(149, 12);
            this.lbtrans.TabIndex = 92;
            this.lbtrans.Text = "输入编码、名称或助记码：";
            this.lbtrans.UserProperty = "";
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(156, 33);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(282, 21);
            this.txtQuery.TabIndex = 93;
            // 
            // chkQuery
            // 
            this.chkQuery.AutoSize = true;
            this.chkQuery.BackColor = System.Drawing.Color.Transparent;
            this.chkQuery.Checked = true;
            this.chkQuery.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQuery.Location = new System.Drawing.Point(530, 35);
            this.chkQuery.Name = "chkQuery";
            this.chkQuery.Size = new System.Drawing.Size(72, 16);
            this.chkQuery.TabIndex = 94;
            this.chkQuery.Text = "模糊查询";
            this.chkQuery.UseVisualStyleBackColor = true;
            // 
            // FrmItemBarcode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmItemBarcode";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx lbtrans;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkQuery;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtQuery;
    }
}
