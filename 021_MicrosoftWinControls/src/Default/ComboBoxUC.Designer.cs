namespace Microsoft.WinControls.Default {
    partial class ComboBoxUC {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent() {
            this.pnlcc = new System.Windows.Forms.Panel();
            this.comboBox = new Microsoft.WinControls.Default.ComboBoxEx();
            this.pnlcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlcc
            // 
            this.pnlcc.Controls.Add(this.comboBox);
            this.pnlcc.Location = new System.Drawing.Point(3, 5);
            this.pnlcc.Name = "pnlcc";
            this.pnlcc.Size = new System.Drawing.Size(304, 25);
            this.pnlcc.TabIndex = 2;
            // 
            // comboBox
            // 
            this.comboBox.BackColor = System.Drawing.Color.White;
            this.comboBox.BorderColor = System.Drawing.Color.Silver;
            this.comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox.FormattingEnabled = true;
            this.comboBox.GridParameter = null;
            this.comboBox.Items.AddRange(new object[] {
            "-999999",
            "32324342",
            "23342234",
            "342324",
            "23423",
            "324"});
            this.comboBox.Location = new System.Drawing.Point(18, 0);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(255, 22);
            this.comboBox.TabIndex = 1;
            // 
            // ComboBoxUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlcc);
            this.Name = "ComboBoxUC";
            this.Size = new System.Drawing.Size(318, 33);
            this.Load += new System.EventHandler(this.ComboBoxUC_Load);
            this.pnlcc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public ComboBoxEx comboBox;
        private System.Windows.Forms.Panel pnlcc;
    }
}
