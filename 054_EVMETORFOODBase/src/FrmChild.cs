/*
 * A base dialog form with a title strip, a content panel and a bottom bar that holds OK and exit
 * buttons, meant for subclasses to put their controls in plMain. OK sets _isCancel to false and
 * DialogResult to OK, while the exit button and the Escape key set it to true and Cancel, and both
 * paths close the form. Other keys go to the overridable KeyDownEvent.
 */
using System;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using FrmBase = EVMETOR.Win.FrmBase;
namespace EVMETOR.FOOD.Base     
{
    public class FrmChild : FrmBase
    {
        #region 构造函数
        public FrmChild()
        {
            InitializeComponent();
            // Without key preview the form would not see keys while a child control has focus, so
            // Escape would not close it.
            KeyPreview = true;
        }
        #endregion

        private PanelEx plTitle;
        protected Label lbTitle;
        protected ButtonEx btnEsc;
        protected ButtonEx btnOK;
        private IContainer components = null;
        protected PanelEx plBottom;
        public PanelEx plMain;
        /// <summary>
        /// Starts true, so a form closed any other way, such as the title bar, still reports
        /// IsCancel as true.
        /// </summary>
        protected bool _isCancel = true;
        /// <summary>
        /// 反设置是否关闭
        /// </summary>
        public bool IsCancel
        {
            get
            {
                return _isCancel;
            }

        }
        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            _isCancel = false;
            DialogResult = DialogResult.OK;
            Close();
        }
        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {
            _isCancel = true;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FrmChild_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                // Overrides of btnEsc_Click are called here with a null sender and null event
                // args.
                btnEsc_Click(null, null);
                return;
            }
            KeyDownEvent(sender, e);
        }

        /// <summary>
        /// Does nothing here and is called for every key except Escape, so subclasses override it
        /// for their own shortcuts.
        /// </summary>
        protected virtual void KeyDownEvent(object sender, KeyEventArgs e)
        {

        }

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChild));
            this.plTitle = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.lbTitle = new System.Windows.Forms.Label();
            this.plMain = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.plBottom = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.btnEsc = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnOK = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.plTitle.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // plTitle
            // 
            this.plTitle.BackColor = System.Drawing.Color.Transparent;
            this.plTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plTitle.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.plTitle.Controls.Add(this.lbTitle);
            this.plTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTitle.Location = new System.Drawing.Point(0, 0);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new System.Drawing.Size(363, 35);
            this.plTitle.TabIndex = 1;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.Blue;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(363, 35);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "标题";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plMain
            // 
            this.plMain.BackColor = System.Drawing.Color.White;
            this.plMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.plMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMain.Location = new System.Drawing.Point(0, 35);
            this.plMain.Name = "plMain";
            this.plMain.Size = new System.Drawing.Size(363, 189);
            this.plMain.TabIndex = 2;
            // 
            // plBottom
            // 
            this.plBottom.BackColor = System.Drawing.Color.Transparent;
            this.plBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plBottom.BorderType = System.Windows.Forms.DockStyle.Top;
            this.plBottom.Controls.Add(this.btnEsc);
            this.plBottom.Controls.Add(this.btnOK);
            this.plBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plBottom.Location = new System.Drawing.Point(0, 224);
            this.plBottom.Name = "plBottom";
            this.plBottom.Size = new System.Drawing.Size(363, 50);
            this.plBottom.TabIndex = 3;
            // 
            // btnEsc
            // 
            this.btnEsc.ForeColor = System.Drawing.Color.Transparent;
            this.btnEsc.Location = new System.Drawing.Point(279, 15);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(75, 23);
            this.btnEsc.TabIndex = 1;
            this.btnEsc.Text = "退出(ESC)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(178, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmChild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 274);
            this.Controls.Add(this.plMain);
            this.Controls.Add(this.plTitle);
            this.Controls.Add(this.plBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmChild";
            this.Text = "FrmChild";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmChild_KeyDown);
            this.plTitle.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
