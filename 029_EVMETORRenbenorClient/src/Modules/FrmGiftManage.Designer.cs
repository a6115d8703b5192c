namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmGiftManage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.txtSearch = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.txtSearch);
            this.pnlCondition.Size = new System.Drawing.Size(1010, 63);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(761, 29);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(3, 35);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(47, 12);
            this.labelEx1.TabIndex = 46;
            this.labelEx1.Text = "关键字:";
            this.labelEx1.UserProperty = "";
            // 
            // txtSearch
            // 
            this.txtSearch.ForeColor = System.Drawing.Color.Silver;
            this.txtSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSearch.Location = new System.Drawing.Point(53, 30);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(703, 21);
            this.txtSearch.StrDescription = "可输入礼品编码、自编码、品名作为关键字进行搜索";
            this.txtSearch.TabIndex = 47;
            this.txtSearch.Text = "可输入礼品编码、自编码、品名作为关键字进行搜索";
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // FrmGiftManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmGiftManage";
            this.Text = "FrmGiftManage";
            this.Load += new System.EventHandler(this.FrmGiftManage_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGiftManage_FormClosing);
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSearch;
    }
}
