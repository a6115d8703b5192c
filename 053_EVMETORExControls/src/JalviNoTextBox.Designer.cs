using System.ComponentModel;
using System.Drawing;
namespace EVMETOR.ExControls
{
    partial class JalviNoTextBox
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;
        protected JalviNoBackgroundPanel panelInner;
        protected System.Windows.Forms.TextBox txtInner;
        protected System.Windows.Forms.Label lblName;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && (components != null) )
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
            this.panelInner = new EVMETOR.ExControls.JalviNoBackgroundPanel();
            this.txtInner = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.panelInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInner
            // 
            this.panelInner.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right) ) );
            this.panelInner.BackColor = System.Drawing.Color.White;
            this.panelInner.BorderColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ), ( (int)( ( (byte)( 229 ) ) ) ));
            this.panelInner.Controls.Add(this.txtInner);
            this.panelInner.Controls.Add(this.lblName);
            this.panelInner.Location = new System.Drawing.Point(0, 0);
            this.panelInner.Margin = new System.Windows.Forms.Padding(0);
            this.panelInner.Name = "panelInner";
            this.panelInner.Radius = 6;
            this.panelInner.RoundeStyle = EVMETOR.ExControls.RoundStyle.All;
            this.panelInner.Size = new System.Drawing.Size(318, 48);
            this.panelInner.TabIndex = 4;
            // 
            // txtInner
            // 
            this.txtInner.Anchor = ( (System.Windows.Forms.AnchorStyles)( (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) ) );
            this.txtInner.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInner.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.txtInner.ForeColor = System.Drawing.Color.Black;
            this.txtInner.Location = new System.Drawing.Point(73, 10);
            this.txtInner.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.txtInner.Name = "txtInner";
            this.txtInner.Size = new System.Drawing.Size(225, 29);
            this.txtInner.TabIndex = 3;
            this.txtInner.TabStop = false;
            this.txtInner.Text = "510942574998616331";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 134 ) ));
            this.lblName.Location = new System.Drawing.Point(3, 7);
            this.lblName.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(79, 30);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "货号：";
            // 
            // JalviNoTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelInner);
            this.Name = "JalviNoLabelTextBox";
            this.Size = new System.Drawing.Size(318, 48);
            this.Load += new System.EventHandler(this.JalviNoTextBox_Load);
            this.SizeChanged += new System.EventHandler(this.JalviNoTextBox_SizeChanged);
            this.panelInner.ResumeLayout(false);
            this.panelInner.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
