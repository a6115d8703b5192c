using System.Windows.Forms;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen
{
    public partial class UCPicPlay : UserControl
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
            this.picBoxAutoPlay = new System.Windows.Forms.PictureBox();
            this.ucPicNum = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen.UCPicNum();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxAutoPlay)).BeginInit();
            this.SuspendLayout();
            // 
            // picBoxAutoPlay
            // 
            this.picBoxAutoPlay.BackColor = System.Drawing.Color.White;
            this.picBoxAutoPlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBoxAutoPlay.Location = new System.Drawing.Point(0, 0);
            this.picBoxAutoPlay.Name = "picBoxAutoPlay";
            this.picBoxAutoPlay.Size = new System.Drawing.Size(493, 474);
            this.picBoxAutoPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxAutoPlay.TabIndex = 1;
            this.picBoxAutoPlay.TabStop = false;
            // 
            // ucPicNum
            // 
            this.ucPicNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ucPicNum.AutoSize = true;
            this.ucPicNum.BackColor = System.Drawing.Color.Transparent;
            this.ucPicNum.Location = new System.Drawing.Point(193, 415);
            this.ucPicNum.Name = "ucPicNum";
            this.ucPicNum.Size = new System.Drawing.Size(87, 15);
            this.ucPicNum.TabIndex = 2;
            // 
            // UCPicPlay
            // 
            this.Controls.Add(this.ucPicNum);
            this.Controls.Add(this.picBoxAutoPlay);
            this.Name = "UCPicPlay";
            ((System.ComponentModel.ISupportInitialize)(this.picBoxAutoPlay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private PictureBox picBoxAutoPlay;
        private UCPicNum ucPicNum;
    }
}
