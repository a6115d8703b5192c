using System.Windows.Forms;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen
{
    public partial class UCItemDetail:UserControl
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblItemName = new System.Windows.Forms.Label();
            this.lblItemNum = new System.Windows.Forms.Label();
            this.lblItemMoney = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblItemAdditional = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemName.Location = new System.Drawing.Point(7, 21);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(262, 21);
            this.lblItemName.TabIndex = 0;
            this.lblItemName.Text = "可口可乐可口可乐可口可乐可口乐...";
            // 
            // lblItemNum
            // 
            this.lblItemNum.AutoSize = true;
            this.lblItemNum.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemNum.Location = new System.Drawing.Point(277, 21);
            this.lblItemNum.Name = "lblItemNum";
            this.lblItemNum.Size = new System.Drawing.Size(50, 21);
            this.lblItemNum.TabIndex = 1;
            this.lblItemNum.Text = "x 100";
            // 
            // lblItemMoney
            // 
            this.lblItemMoney.AutoSize = true;
            this.lblItemMoney.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemMoney.Location = new System.Drawing.Point(333, 21);
            this.lblItemMoney.Name = "lblItemMoney";
            this.lblItemMoney.Size = new System.Drawing.Size(71, 21);
            this.lblItemMoney.TabIndex = 2;
            this.lblItemMoney.Text = "￥87602";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.label5.Location = new System.Drawing.Point(9, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(395, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "_________________________________________________________________";
            // 
            // lblItemAdditional
            // 
            this.lblItemAdditional.AutoSize = true;
            this.lblItemAdditional.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemAdditional.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblItemAdditional.Location = new System.Drawing.Point(8, 45);
            this.lblItemAdditional.MaximumSize = new System.Drawing.Size(395, 0);
            this.lblItemAdditional.Name = "lblItemAdditional";
            this.lblItemAdditional.Size = new System.Drawing.Size(235, 17);
            this.lblItemAdditional.TabIndex = 5;
            this.lblItemAdditional.Text = "不要葱,超辣(￥1),加蛋(￥2),加排骨(x2 ￥2)";
            // 
            // UCItemDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblItemAdditional);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblItemMoney);
            this.Controls.Add(this.lblItemNum);
            this.Controls.Add(this.lblItemName);
            this.MinimumSize = new System.Drawing.Size(407, 70);
            this.Name = "UCItemDetail";
            this.Size = new System.Drawing.Size(407, 82);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.Label lblItemNum;
        private System.Windows.Forms.Label lblItemMoney;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblItemAdditional;
    }
}
