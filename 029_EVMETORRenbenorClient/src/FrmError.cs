/*
 * Shows a popup describing a runtime error. The constructor first builds the controls through
 * InitializeComponent, then fills the labels and read-only text boxes from its arguments, the
 * current operator id, the current time and a log file path under the application base directory.
 * The text to copy is kept in a field and used only when the footer button is clicked. The close
 * button is inherited from FrmPopup and only relabelled here, and Dispose releases the container
 * that the designer code registers its controls with.
 */
using System;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client
{
    /// <summary>
    /// 错误信息显示窗口
    /// </summary>
    public class FrmError : FrmPopup
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Empty until the constructor stores its last argument; the click handler treats an empty
        /// string as nothing to copy.
        /// </summary>
        private string mCopyToClipInfo = "";

        private LabelEx labelEx2;
        private LabelEx lblErrorTitle;
        private PictureBox picView;

        private LabelEx labelEx3;
        private LabelEx labelEx1;
        private LabelEx labelEx5;
        private LabelEx labelEx4;
        private LabelEx labelEx6;
        private LabelEx lblMethod;
        private LabelEx lblFrmInfo;
        private LabelEx lblErrorMess;
        private LabelEx lblDate;
        private LabelEx lblOperator;
        private ExControls.PanelEx panelEx1;
        private TextBoxEx txtErrorInfo;
        private LabelEx labelEx7;
        private LabelEx labelEx8;
        private ButtonEx btnCopyToClipboard;
        private LabelEx labelEx9;
        private TextBox txtErrorPath;
        private Label lblVer;


        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmError(string errorMess, string frmInfo, string method, string errorTarget, string copyToClipInfo)
        {
            // Must run first: every control field is null until InitializeComponent creates it, so
            // any of the assignments below would throw if moved above this call.
            this.InitializeComponent();
            this.lblVer.Text = "版本编号: V3 " + SIVersion.GetLocalVersion();
            this.picView.Image = global::EVMETOR.Renbenor.Client.Properties.Resources.exception_display;
            this.lblOperator.Text = GOper.OperId;
            // Stamped with the moment this form is built, in the current culture's default
            // DateTime format.
            this.lblDate.Text = System.DateTime.Now.ToString();
            this.lblErrorMess.Text = errorMess;
            this.lblFrmInfo.Text = frmInfo;
            this.lblMethod.Text = method;
            this.txtErrorInfo.Text = errorTarget;
            // Only displays this path; nothing in this form writes the log file.
            this.txtErrorPath.Text = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"ErrLog\ErrLog.txt";
            this.mCopyToClipInfo = copyToClipInfo;
            this.Focus();
        }

        #region 按键处理--------------------

        /// <summary>
        /// 复制至剪切板按钮点击事件
        /// </summary>
        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            if (this.mCopyToClipInfo != "")
            {
                Clipboard.SetDataObject(this.mCopyToClipInfo, true);
            }
        }

        #endregion--------------------------

        #region 自动生成的方法

        /// <summary>
        /// 资源释放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器View支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picView = new System.Windows.Forms.PictureBox();
            this.lblErrorTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblOperator = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblDate = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblErrorMess = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblFrmInfo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblMethod = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.txtErrorInfo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnCopyToClipboard = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtErrorPath = new System.Windows.Forms.TextBox();
            this.lblVer = new System.Windows.Forms.Label();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnCopyToClipboard);
            this.pnlFooter.Location = new System.Drawing.Point(0, 322);
            this.pnlFooter.Size = new System.Drawing.Size(504, 48);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnCopyToClipboard, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtErrorPath);
            this.pnlMain.Controls.Add(this.labelEx9);
            this.pnlMain.Controls.Add(this.labelEx8);
            this.pnlMain.Controls.Add(this.labelEx7);
            this.pnlMain.Controls.Add(this.panelEx1);
            this.pnlMain.Controls.Add(this.lblMethod);
            this.pnlMain.Controls.Add(this.lblFrmInfo);
            this.pnlMain.Controls.Add(this.lblErrorMess);
            this.pnlMain.Controls.Add(this.lblDate);
            this.pnlMain.Controls.Add(this.lblOperator);
            this.pnlMain.Controls.Add(this.labelEx6);
            this.pnlMain.Controls.Add(this.labelEx5);
            this.pnlMain.Controls.Add(this.labelEx4);
            this.pnlMain.Controls.Add(this.labelEx3);
            this.pnlMain.Controls.Add(this.labelEx2);
            this.pnlMain.Location = new System.Drawing.Point(0, 64);
            this.pnlMain.Size = new System.Drawing.Size(504, 258);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(282, 13);
            this.btnClose.Text = "确定(&O)";
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblVer);
            this.pnlTitle.Controls.Add(this.labelEx1);
            this.pnlTitle.Controls.Add(this.lblErrorTitle);
            this.pnlTitle.Controls.Add(this.picView);
            this.pnlTitle.Size = new System.Drawing.Size(504, 64);
            // 
            // picView
            // 
            this.picView.Location = new System.Drawing.Point(12, 12);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(39, 39);
            this.picView.TabIndex = 1;
            this.picView.TabStop = false;
            // 
            // lblErrorTitle
            // 
            this.lblErrorTitle.AutoSize = true;
            this.lblErrorTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblErrorTitle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblErrorTitle.Location = new System.Drawing.Point(58, 13);
            this.lblErrorTitle.Name = "lblErrorTitle";
            this.lblErrorTitle.Size = new System.Drawing.Size(97, 14);
            this.lblErrorTitle.TabIndex = 2;
            this.lblErrorTitle.Text = "系统错误信息";
            this.lblErrorTitle.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(20, 13);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 3;
            this.labelEx2.Text = "操 作 人:";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.Location = new System.Drawing.Point(61, 34);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(179, 12);
            this.labelEx1.TabIndex = 3;
            this.labelEx1.Text = "警告:系统在运行过程中发生错误";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(257, 13);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 4;
            this.labelEx3.Text = "操作日期:";
            this.labelEx3.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(20, 58);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 5;
            this.labelEx4.Text = "错误信息:";
            this.labelEx4.UserProperty = "";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(19, 35);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(59, 12);
            this.labelEx5.TabIndex = 6;
            this.labelEx5.Text = "窗    口:";
            this.labelEx5.UserProperty = "";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(256, 35);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 7;
            this.labelEx6.Text = "方    法:";
            this.labelEx6.UserProperty = "";
            // 
            // lblOperator
            // 
            this.lblOperator.AutoSize = true;
            this.lblOperator.BackColor = System.Drawing.Color.Transparent;
            this.lblOperator.Location = new System.Drawing.Point(85, 13);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(23, 12);
            this.lblOperator.TabIndex = 8;
            this.lblOperator.Text = "123";
            this.lblOperator.UserProperty = "";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Location = new System.Drawing.Point(322, 13);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(23, 12);
            this.lblDate.TabIndex = 9;
            this.lblDate.Text = "123";
            this.lblDate.UserProperty = "";
            // 
            // lblErrorMess
            // 
            this.lblErrorMess.BackColor = System.Drawing.Color.Transparent;
            this.lblErrorMess.Location = new System.Drawing.Point(84, 58);
            this.lblErrorMess.Name = "lblErrorMess";
            this.lblErrorMess.Size = new System.Drawing.Size(390, 45);
            this.lblErrorMess.TabIndex = 10;
            this.lblErrorMess.Text = "123";
            this.lblErrorMess.UserProperty = "";
            // 
            // lblFrmInfo
            // 
            this.lblFrmInfo.AutoSize = true;
            this.lblFrmInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblFrmInfo.Location = new System.Drawing.Point(85, 35);
            this.lblFrmInfo.Name = "lblFrmInfo";
            this.lblFrmInfo.Size = new System.Drawing.Size(23, 12);
            this.lblFrmInfo.TabIndex = 11;
            this.lblFrmInfo.Text = "123";
            this.lblFrmInfo.UserProperty = "";
            // 
            // lblMethod
            // 
            this.lblMethod.AutoSize = true;
            this.lblMethod.BackColor = System.Drawing.Color.Transparent;
            this.lblMethod.Location = new System.Drawing.Point(321, 35);
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.Size = new System.Drawing.Size(23, 12);
            this.lblMethod.TabIndex = 12;
            this.lblMethod.Text = "123";
            this.lblMethod.UserProperty = "";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.txtErrorInfo);
            this.panelEx1.Location = new System.Drawing.Point(85, 121);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(391, 107);
            this.panelEx1.TabIndex = 13;
            // 
            // txtErrorInfo
            // 
            this.txtErrorInfo.BackColor = System.Drawing.SystemColors.Menu;
            this.txtErrorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtErrorInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtErrorInfo.Location = new System.Drawing.Point(0, 0);
            this.txtErrorInfo.Multiline = true;
            this.txtErrorInfo.Name = "txtErrorInfo";
            this.txtErrorInfo.ReadOnly = true;
            this.txtErrorInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrorInfo.Size = new System.Drawing.Size(391, 107);
            this.txtErrorInfo.TabIndex = 3;
            this.txtErrorInfo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx7.Location = new System.Drawing.Point(20, 124);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(59, 12);
            this.labelEx7.TabIndex = 14;
            this.labelEx7.Text = "详细信息:";
            this.labelEx7.UserProperty = "";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(16, 99);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(467, 12);
            this.labelEx8.TabIndex = 15;
            this.labelEx8.Text = "-----------------------------------------------------------------------------";
            this.labelEx8.UserProperty = "";
            // 
            // btnCopyToClipboard
            // 
            this.btnCopyToClipboard.ForeColor = System.Drawing.Color.Transparent;
            this.btnCopyToClipboard.Location = new System.Drawing.Point(126, 13);
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.Size = new System.Drawing.Size(114, 23);
            this.btnCopyToClipboard.TabIndex = 7;
            this.btnCopyToClipboard.Text = "复制至剪切板";
            this.btnCopyToClipboard.UseVisualStyleBackColor = true;
            this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx9.Location = new System.Drawing.Point(16, 237);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(59, 12);
            this.labelEx9.TabIndex = 16;
            this.labelEx9.Text = "已保存在:";
            this.labelEx9.UserProperty = "";
            // 
            // txtErrorPath
            // 
            this.txtErrorPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtErrorPath.Location = new System.Drawing.Point(85, 236);
            this.txtErrorPath.Name = "txtErrorPath";
            this.txtErrorPath.ReadOnly = true;
            this.txtErrorPath.Size = new System.Drawing.Size(389, 14);
            this.txtErrorPath.TabIndex = 17;
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVer.ForeColor = System.Drawing.Color.Red;
            this.lblVer.Location = new System.Drawing.Point(281, 15);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(34, 15);
            this.lblVer.TabIndex = 4;
            this.lblVer.Text = "Ver";
            // 
            // FrmError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 370);
            this.Name = "FrmError";
            this.Text = "系统错误信息";
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
