using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmStartScale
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 213);
            this.pnlFooter.Size = new System.Drawing.Size(284, 49);
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(284, 164);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(323, 12);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(284, 49);
            // 
            // FrmStartScale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "FrmStartScale";
            this.Text = "FrmStartScale";
            this.Load += new System.EventHandler(this.FrmStartScale_Load);
            this.Shown += new System.EventHandler(this.FrmStartScale_Shown);
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
