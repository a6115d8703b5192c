namespace EVMETOR.FOOD.Client.UControls
{
    partial class UCCombList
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.cbbList = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Location = new System.Drawing.Point(5, 4);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(41, 12);
            this.lbTitle.TabIndex = 4;
            this.lbTitle.Text = "label1";
            // 
            // cbbList
            // 
            this.cbbList.DropDownHeight = 75;
            this.cbbList.DropDownWidth = 120;
            this.cbbList.FormattingEnabled = true;
            this.cbbList.IntegralHeight = false;
            this.cbbList.Location = new System.Drawing.Point(65, 0);
            this.cbbList.MaxDropDownItems = 6;
            this.cbbList.Name = "cbbList";
            this.cbbList.Size = new System.Drawing.Size(123, 20);
            this.cbbList.TabIndex = 5;
            this.cbbList.SelectedIndexChanged += new System.EventHandler(this.cbbList_SelectedIndexChanged);
            // 
            // UCCombList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbbList);
            this.Controls.Add(this.lbTitle);
            this.Name = "UCCombList";
            this.Size = new System.Drawing.Size(192, 22);
            this.Load += new System.EventHandler(this.UCCombList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.ComboBox cbbList;
    }
}
