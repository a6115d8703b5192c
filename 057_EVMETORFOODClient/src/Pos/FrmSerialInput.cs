/*
 * Shows a serial or IMEI input dialog made of a text box and an on-screen numeric keypad. On load
 * the keypad is linked to the text box and focus goes there. Pressing Enter or OK stores the
 * trimmed text in RetSerialNo and then runs the base OK handling, so callers read RetSerialNo
 * after the dialog closes.
 */
using System;
using NumKeyBoard = EVMETOR.Win.Controls.NumKeyBoard;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using EVMETOR.Renbenor.ExControls;
namespace EVMETOR.FOOD.Client.Pos
{
	/// <summary>
	/// 说明：输入串号/IMEI的界面
	/// </summary>
	public class FrmSerialInput : FrmChild
	{
        private NumKeyBoard NKey;
        private System.ComponentModel.IContainer components;
        private TextBoxExx txtCardId;

        /// <summary>
        /// This stays empty unless OK or Enter has run.
        /// </summary>
        private string _retSerialNo = string.Empty;

        /// <summary>
        /// 返回此次输入的串号
        /// </summary>
        public string RetSerialNo
        {
            get { return _retSerialNo; }
        }

		#region 构造和析构
		public FrmSerialInput()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();			
		}
        public FrmSerialInput(string serialNo)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because that is where txtCardId is created.
            txtCardId.Text = serialNo;
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSerialInput));
            this.txtCardId = new EVMETOR.Renbenor.ExControls.TextBoxExx(this.components);
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(335, 35);
            this.lbTitle.Text = "串号输入";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtCardId);
            this.plMain.Size = new System.Drawing.Size(335, 233);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 268);
            this.plBottom.Size = new System.Drawing.Size(335, 0);
            // 
            // txtCardId
            // 
            this.txtCardId.Font = new System.Drawing.Font("宋体", 16F);
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(15, 18);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(305, 32);
            this.txtCardId.TabIndex = 2;
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(15, 54);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 3;
            // 
            // FrmSerialInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 268);
            this.Name = "FrmSerialInput";
            this.Text = "FrmSerialInput";
            this.Load += new System.EventHandler(this.FrmSerialInput_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSerialInput_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 事件处理
        private void FrmSerialInput_Load(object sender, EventArgs e)
        {
            // The keypad is linked to the text box, and the box is focused so input lands there at
            // once.
            NKey.ControlFocus = txtCardId;
            txtCardId.Focus();
        }

        private void FrmSerialInput_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData matches only a plain Enter, so Ctrl+Enter or Shift+Enter does not confirm.
            if (e.KeyData == Keys.Enter)
            {
                btnOK_Click(sender, e);
            }
        }
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // The text is trimmed before the base handler runs, so " AB12 " is stored as "AB12".
            _retSerialNo = txtCardId.Text.Trim();
            base.btnOK_Click(sender, e);
        }
		#endregion
	}
}
