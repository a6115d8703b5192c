/*
 * About dialog: the designer code lays out a title and a version label, and when the form is first
 * shown the Shown handler replaces the placeholder version text and the caption with
 * GParam.ProductVersion, which Program fills from the assembly version at startup.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale
{
    public class FrmAbout : FrmBasic
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmAbout()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Runs on Shown rather than in the constructor, so it reads GParam.ProductVersion at
        /// display time.
        /// </summary>
        private void FrmAbout_Shown(object sender, EventArgs e)
        {
            lblVer.Text = GParam.ProductVersion;
            this.Text = "关于 " + GParam.ProductVersion;
        }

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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblVerTitle = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(114, 26);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(88, 16);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "示例电子秤";
            // 
            // lblVerTitle
            // 
            this.lblVerTitle.AutoSize = true;
            this.lblVerTitle.Location = new System.Drawing.Point(115, 65);
            this.lblVerTitle.Name = "lblVerTitle";
            this.lblVerTitle.Size = new System.Drawing.Size(41, 12);
            this.lblVerTitle.TabIndex = 1;
            this.lblVerTitle.Text = "版本：";
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.Location = new System.Drawing.Point(162, 65);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(65, 12);
            this.lblVer.TabIndex = 2;
            this.lblVer.Text = "2014.06.27";
            // 
            // FrmAbout
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.ClientSize = new System.Drawing.Size(438, 106);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(this.lblVerTitle);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmAbout";
            this.Text = "关于";
            this.Shown += new System.EventHandler(this.FrmAbout_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblTitle;
        private Label lblVerTitle;
        private Label lblVer;
    }
}
