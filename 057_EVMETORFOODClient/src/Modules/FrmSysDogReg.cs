/*
 * Displays the values LockInfo reads from the dongle and offers three actions: registration from
 * text loaded from a file, registration from text fetched online, and an extension code. The
 * read-only fields are filled once at construction. The main tab handler then decides which footer
 * button is usable. Both registration sub-tabs send trimmed text to LockInfo.URF. Success either
 * closes the form with IsSuccess set or restarts the application, as the constructor flag decides.
 * Fetching online only fills txtRegFile; registering is a separate press of the register button.
 */
using System;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.IO;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmSysDogReg : FormBase.FrmPopup
    {
        #region 私有变量

        /// <summary>
        /// Becomes true only when a registration or extension succeeds while
        /// _isAfterSuccessThenClose is true.
        /// </summary>
        private bool _isSuccess;
        /// <summary>
        /// Fixed by the constructor. True means a successful registration closes the form; false
        /// means the application restarts.
        /// </summary>
        private bool _isAfterSuccessThenClose;

        #endregion

        #region 公共属性

        /// <summary>
        /// False after a restart or an ordinary close; true only on the close-after-success path.
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return _isSuccess;
            }
        }

        public bool IsAfterSuccessThenClose
        {
            get
            {
                return _isAfterSuccessThenClose;
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// GetRegInfo depends on the controls created by InitializeComponent, so this order must be
        /// kept.
        /// </summary>
        public FrmSysDogReg(bool isAfterSuccessThenClose)
        {
            this.InitializeComponent();

            GetRegInfo();

            _isSuccess = false;

            _isAfterSuccessThenClose = isAfterSuccessThenClose;
        }

        /// <summary>
        /// Same as passing false: registration success restarts the application, and extension
        /// success leaves the form open.
        /// </summary>
        public FrmSysDogReg()
        {
            this.InitializeComponent();

            GetRegInfo();

            _isSuccess = false;

            _isAfterSuccessThenClose = false;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// GetDongleInfo runs before the LockInfo properties are read so that they hold current
        /// values. Nothing calls this again after construction, so later successes do not update
        /// the display.
        /// </summary>
        private void GetRegInfo()
        {
            LockInfo.GetDongleInfo();

            this.txtRegNo.Text = LockInfo.LockNo;
            this.txtDate.Text = LockInfo.RegDate;
            this.txtRegion.Text = LockInfo.Region;
            this.txtUser.Text = LockInfo.UserNo;
            this.txtAngets.Text = LockInfo.AngetsName;

            // The serial box gets at most the last eight characters. For a 10-character SerisNo
            // "0123456789", Substring(2, 8) yields "23456789"; a value of eight characters or
            // fewer is shown unchanged. SerisNo must not be null.
            if (LockInfo.SerisNo.Length > 8)
            {
                this.txtXulei.Text = LockInfo.SerisNo.Substring(LockInfo.SerisNo.Length - 8, 8);
            }
            else
            {
                this.txtXulei.Text = LockInfo.SerisNo;
            }
        }

        /// <summary>
        /// 注册
        /// </summary>
        private void btnReg_Click(object sender, System.EventArgs e)
        {
            #region 本地注册方式

            // The local branch always returns. Only the online sub-tab reaches the block below,
            // and if neither is selected the click does nothing.
            if (this.tabReg.SelectedTab == this.tpRegLocal)
            {
                // Trimming makes whitespace-only input count as empty, and the same trimmed text
                // goes to URF.
                if (this.txtLocal.Text.Trim() == String.Empty)
                {
                    this.txtLocal.Focus();
                    MsgBox.Show("请选择注册文件！");
                    return;
                }

                // Success is any value above zero. Zero or a negative value reports failure and
                // keeps the form open.
                if (LockInfo.URF(1, this.txtLocal.Text.Trim()) > 0)
                {
                    MsgBox.Show("注册成功！");
                    if (this._isAfterSuccessThenClose == true)
                    {
                        _isSuccess = true;
                        btnClose_Click(null, null);
                    }
                    else
                    {
                        // RelMutex runs before Application.Restart, which ends this instance and
                        // starts a new one.
                        Program.RelMutex();
                        System.Windows.Forms.Application.Restart();
                    }
                }
                else
                {
                    MsgBox.Show("注册失败！");
                }

                return;
            }

            #endregion

            #region 网上注册

            // Registers with txtRegFile, filled by btnServer_Click or by hand, using the same URF
            // call and outcome handling as the local branch.
            if (this.tabReg.SelectedTab == this.tpRegWeb)
            {
                if (this.txtRegFile.Text.Trim() == String.Empty)
                {
                    this.txtRegFile.Focus();
                    MsgBox.Show("请在线获取注册码！");
                    return;
                }

                if (LockInfo.URF(1, this.txtRegFile.Text.Trim()) > 0)
                {
                    MsgBox.Show("注册成功！");
                    if (this._isAfterSuccessThenClose == true)
                    {
                        _isSuccess = true;
                        btnClose_Click(null, null);
                    }
                    else
                    {
                        Program.RelMutex();
                        System.Windows.Forms.Application.Restart();
                    }
                }
                else
                {
                    MsgBox.Show("注册失败！");
                }
            }

            #endregion
        }

        /// <summary>
        /// 延期
        /// </summary>
        private void btnDate_Click(object sender, System.EventArgs e)
        {
            if (this.txtYq1.Text.Trim() == String.Empty)
            {
                this.txtYq1.Focus();
                MsgBox.Show("请输入延期码！");
                return;
            }

            // Here success is a result of exactly zero, not a positive value as with URF.
            if (LockInfo.URD(this.txtYq1.Text.Trim()) == 0)
            {
                MsgBox.Show("延期成功！");
                // When the close flag is false, a successful extension only shows the message and
                // the form remains open.
                if (this._isAfterSuccessThenClose == true)
                {
                    _isSuccess = true;
                    btnClose_Click(null, null);
                }
            }
            else
            {
                MsgBox.Show("延期失败！");
            }
        }

        /// <summary>
        /// Calls LockInfo.GetWebInfo with the trimmed code and writes the returned text into
        /// txtRegFile for a later register click.
        /// </summary>
        private void btnServer_Click(object sender, EventArgs e)
        {
            if (this.txtWebpass.Text.Trim() == String.Empty)
            {
                MsgBox.Show("请输入授权码！");
                return;
            }

            // Any exception becomes a message box, and txtRegFile keeps whatever it held before.
            try
            {
                this.txtRegFile.Text = LockInfo.GetWebInfo(this.txtWebpass.Text.Trim());
            }
            catch (Exception ex)
            {
                MsgBox.Show("在线获取信息异常：\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Reads the entire selected file into txtLocal. .key is listed first in the filter and so
        /// is the default.
        /// </summary>
        private void btnFile_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog OpenFileDialog1;
            OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            OpenFileDialog1.Filter = "锁文件(*.key)|*.key|文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            StreamReader myreader = null;

            // If the dialog is cancelled, txtLocal stays as it was.
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FileStream myStream = new FileStream(OpenFileDialog1.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    myreader = new StreamReader(myStream);

                    this.txtLocal.Text = myreader.ReadToEnd();
                    myreader.Close();
                }
                catch (Exception)
                {
                    // A failed read is silent and leaves txtLocal unchanged; the reader is closed
                    // only when it exists.
                    if (myreader != null)
                    {
                        myreader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Indexes match the order tgMain, tgReg, tgDelay are added: 0 disables both footer
        /// buttons, 1 allows only register, and 2 allows only extension. Index 0 is selected and
        /// both buttons are disabled at load, so nothing is enabled until the tab changes.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.tabMain.SelectedIndex == 0)
            {
                btnReg.Enabled = false;
                btnDate.Enabled = false;
            }
            if (this.tabMain.SelectedIndex == 1)
            {
                btnReg.Enabled = true;
                btnDate.Enabled = false;
            }
            if (this.tabMain.SelectedIndex == 2)
            {
                btnReg.Enabled = false;
                btnDate.Enabled = true;
            }
        }

        #endregion

        #region 自动生成代码，请勿改动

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
            // Every designer component created with this.components is disposed here together with
            // the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        /// <summary>
        /// These dongle-info text boxes are disabled in the designer and only show values written
        /// by GetRegInfo.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRegion;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtDate;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtUser;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtXulei;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRegNo;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDate;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReg;
        private EVMETOR.Renbenor.ExControls.TabControlEx tabMain;
        private System.Windows.Forms.TabPage tgMain;
        private System.Windows.Forms.TabPage tgReg;
        private System.Windows.Forms.TabPage tgDelay;
        /// <summary>
        /// txtLocal, txtRegFile and txtYq1 are the inputs read by the handlers. tpRegWeb is added
        /// to tabReg first, so the online sub-tab starts selected.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtLocal;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnFile;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnServer;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRegFile;
        private EVMETOR.Renbenor.ExControls.TabControlEx tabReg;
        private System.Windows.Forms.TabPage tpRegLocal;
        private System.Windows.Forms.TabPage tpRegWeb;
        private System.Windows.Forms.Label label1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtWebpass;
        private System.Windows.Forms.Label label2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtYq1;
        private EVMETOR.Win.Controls.LabelEx labelEx10;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtAngets;
        private EVMETOR.Win.Controls.LabelEx labelEx7;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtRegNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtXulei = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtUser = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtDate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtRegion = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnReg = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDate = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.tabMain = new EVMETOR.Renbenor.ExControls.TabControlEx();
            this.tgMain = new System.Windows.Forms.TabPage();
            this.tgReg = new System.Windows.Forms.TabPage();
            this.tabReg = new EVMETOR.Renbenor.ExControls.TabControlEx();
            this.tpRegWeb = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.txtWebpass = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnServer = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtRegFile = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.tpRegLocal = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLocal = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnFile = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.tgDelay = new System.Windows.Forms.TabPage();
            this.txtYq1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx10 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtAngets = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.tabMain.SuspendLayout();
            this.tgMain.SuspendLayout();
            this.tgReg.SuspendLayout();
            this.tabReg.SuspendLayout();
            this.tpRegWeb.SuspendLayout();
            this.tpRegLocal.SuspendLayout();
            this.tgDelay.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnDate);
            this.pnlFooter.Controls.Add(this.btnReg);
            this.pnlFooter.Location = new System.Drawing.Point(0, 292);
            this.pnlFooter.Size = new System.Drawing.Size(448, 43);
            this.pnlFooter.Controls.SetChildIndex(this.btnReg, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnDate, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabMain);
            this.pnlMain.Size = new System.Drawing.Size(448, 243);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnClose.Location = new System.Drawing.Point(334, 10);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(448, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 111;
            this.lblTitle.Text = "系统注册";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(12, 27);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(65, 12);
            this.lblNote.TabIndex = 112;
            this.lblNote.Text = "加密锁信息";
            this.lblNote.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelEx1.ForeColor = System.Drawing.Color.Red;
            this.labelEx1.Location = new System.Drawing.Point(24, 16);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(413, 14);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "请将用户名称和加密狗号报给代理商或者我公司以索取注册方法。";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelEx2.Location = new System.Drawing.Point(24, 44);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(70, 14);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "加密狗号:";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelEx3.Location = new System.Drawing.Point(24, 72);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(70, 14);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "序 列 号:";
            this.labelEx3.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelEx4.Location = new System.Drawing.Point(24, 100);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(70, 14);
            this.labelEx4.TabIndex = 3;
            this.labelEx4.Text = "授权用户:";
            this.labelEx4.UserProperty = "";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelEx5.Location = new System.Drawing.Point(24, 156);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(70, 14);
            this.labelEx5.TabIndex = 5;
            this.labelEx5.Text = "销售区域:";
            this.labelEx5.UserProperty = "";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelEx6.Location = new System.Drawing.Point(24, 128);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(70, 14);
            this.labelEx6.TabIndex = 4;
            this.labelEx6.Text = "注册日期:";
            this.labelEx6.UserProperty = "";
            // 
            // txtRegNo
            // 
            this.txtRegNo.Enabled = false;
            this.txtRegNo.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtRegNo.Location = new System.Drawing.Point(98, 39);
            this.txtRegNo.Name = "txtRegNo";
            this.txtRegNo.Size = new System.Drawing.Size(315, 23);
            this.txtRegNo.TabIndex = 6;
            // 
            // txtXulei
            // 
            this.txtXulei.Enabled = false;
            this.txtXulei.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtXulei.Location = new System.Drawing.Point(98, 67);
            this.txtXulei.Name = "txtXulei";
            this.txtXulei.Size = new System.Drawing.Size(315, 23);
            this.txtXulei.TabIndex = 7;
            // 
            // txtUser
            // 
            this.txtUser.Enabled = false;
            this.txtUser.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtUser.Location = new System.Drawing.Point(98, 95);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(315, 23);
            this.txtUser.TabIndex = 8;
            // 
            // txtDate
            // 
            this.txtDate.Enabled = false;
            this.txtDate.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtDate.Location = new System.Drawing.Point(98, 124);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(315, 23);
            this.txtDate.TabIndex = 9;
            // 
            // txtRegion
            // 
            this.txtRegion.Enabled = false;
            this.txtRegion.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtRegion.Location = new System.Drawing.Point(98, 152);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.Size = new System.Drawing.Size(315, 23);
            this.txtRegion.TabIndex = 10;
            // 
            // btnReg
            // 
            this.btnReg.Enabled = false;
            this.btnReg.ForeColor = System.Drawing.Color.Transparent;
            this.btnReg.Location = new System.Drawing.Point(140, 10);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(75, 23);
            this.btnReg.TabIndex = 1;
            this.btnReg.Text = "注册(&R)";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // btnDate
            // 
            this.btnDate.Enabled = false;
            this.btnDate.ForeColor = System.Drawing.Color.Transparent;
            this.btnDate.Location = new System.Drawing.Point(239, 10);
            this.btnDate.Name = "btnDate";
            this.btnDate.Size = new System.Drawing.Size(75, 23);
            this.btnDate.TabIndex = 2;
            this.btnDate.Text = "延期(&D)";
            this.btnDate.UseVisualStyleBackColor = true;
            this.btnDate.Click += new System.EventHandler(this.btnDate_Click);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tgMain);
            this.tabMain.Controls.Add(this.tgReg);
            this.tabMain.Controls.Add(this.tgDelay);
            this.tabMain.Location = new System.Drawing.Point(-4, 0);
            this.tabMain.MyLogoImg = null;
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.ShowCloser = false;
            this.tabMain.Size = new System.Drawing.Size(452, 241);
            this.tabMain.TabIndex = 11;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tgMain
            // 
            this.tgMain.Controls.Add(this.txtAngets);
            this.tgMain.Controls.Add(this.labelEx7);
            this.tgMain.Controls.Add(this.labelEx1);
            this.tgMain.Controls.Add(this.txtRegion);
            this.tgMain.Controls.Add(this.labelEx2);
            this.tgMain.Controls.Add(this.txtDate);
            this.tgMain.Controls.Add(this.labelEx3);
            this.tgMain.Controls.Add(this.txtUser);
            this.tgMain.Controls.Add(this.labelEx4);
            this.tgMain.Controls.Add(this.txtXulei);
            this.tgMain.Controls.Add(this.labelEx6);
            this.tgMain.Controls.Add(this.txtRegNo);
            this.tgMain.Controls.Add(this.labelEx5);
            this.tgMain.Location = new System.Drawing.Point(4, 25);
            this.tgMain.Name = "tgMain";
            this.tgMain.Padding = new System.Windows.Forms.Padding(3);
            this.tgMain.Size = new System.Drawing.Size(444, 212);
            this.tgMain.TabIndex = 0;
            this.tgMain.Text = "加密狗信息";
            this.tgMain.UseVisualStyleBackColor = true;
            // 
            // tgReg
            // 
            this.tgReg.Controls.Add(this.tabReg);
            this.tgReg.Location = new System.Drawing.Point(4, 25);
            this.tgReg.Name = "tgReg";
            this.tgReg.Padding = new System.Windows.Forms.Padding(3);
            this.tgReg.Size = new System.Drawing.Size(444, 212);
            this.tgReg.TabIndex = 1;
            this.tgReg.Text = "注册";
            this.tgReg.UseVisualStyleBackColor = true;
            // 
            // tabReg
            // 
            this.tabReg.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabReg.Controls.Add(this.tpRegWeb);
            this.tabReg.Controls.Add(this.tpRegLocal);
            this.tabReg.Location = new System.Drawing.Point(-3, 4);
            this.tabReg.Multiline = true;
            this.tabReg.MyLogoImg = null;
            this.tabReg.Name = "tabReg";
            this.tabReg.SelectedIndex = 0;
            this.tabReg.ShowCloser = false;
            this.tabReg.Size = new System.Drawing.Size(451, 186);
            this.tabReg.TabIndex = 12;
            // 
            // tpRegWeb
            // 
            this.tpRegWeb.Controls.Add(this.label1);
            this.tpRegWeb.Controls.Add(this.txtWebpass);
            this.tpRegWeb.Controls.Add(this.btnServer);
            this.tpRegWeb.Controls.Add(this.txtRegFile);
            this.tpRegWeb.Location = new System.Drawing.Point(4, 4);
            this.tpRegWeb.Name = "tpRegWeb";
            this.tpRegWeb.Padding = new System.Windows.Forms.Padding(3);
            this.tpRegWeb.Size = new System.Drawing.Size(443, 157);
            this.tpRegWeb.TabIndex = 3;
            this.tpRegWeb.Text = "在线";
            this.tpRegWeb.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "授权码:";
            // 
            // txtWebpass
            // 
            this.txtWebpass.Location = new System.Drawing.Point(64, 15);
            this.txtWebpass.Multiline = true;
            this.txtWebpass.Name = "txtWebpass";
            this.txtWebpass.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtWebpass.Size = new System.Drawing.Size(289, 38);
            this.txtWebpass.TabIndex = 11;
            // 
            // btnServer
            // 
            this.btnServer.ForeColor = System.Drawing.Color.Transparent;
            this.btnServer.Location = new System.Drawing.Point(359, 30);
            this.btnServer.Name = "btnServer";
            this.btnServer.Size = new System.Drawing.Size(62, 23);
            this.btnServer.TabIndex = 10;
            this.btnServer.Text = "在线获取";
            this.btnServer.UseVisualStyleBackColor = true;
            this.btnServer.Click += new System.EventHandler(this.btnServer_Click);
            // 
            // txtRegFile
            // 
            this.txtRegFile.Location = new System.Drawing.Point(64, 59);
            this.txtRegFile.Multiline = true;
            this.txtRegFile.Name = "txtRegFile";
            this.txtRegFile.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRegFile.Size = new System.Drawing.Size(357, 80);
            this.txtRegFile.TabIndex = 9;
            // 
            // tpRegLocal
            // 
            this.tpRegLocal.Controls.Add(this.label2);
            this.tpRegLocal.Controls.Add(this.txtLocal);
            this.tpRegLocal.Controls.Add(this.btnFile);
            this.tpRegLocal.Location = new System.Drawing.Point(4, 4);
            this.tpRegLocal.Name = "tpRegLocal";
            this.tpRegLocal.Padding = new System.Windows.Forms.Padding(3);
            this.tpRegLocal.Size = new System.Drawing.Size(443, 157);
            this.tpRegLocal.TabIndex = 1;
            this.tpRegLocal.Text = "本地";
            this.tpRegLocal.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "注册内容:";
            // 
            // txtLocal
            // 
            this.txtLocal.Location = new System.Drawing.Point(71, 23);
            this.txtLocal.Multiline = true;
            this.txtLocal.Name = "txtLocal";
            this.txtLocal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLocal.Size = new System.Drawing.Size(289, 111);
            this.txtLocal.TabIndex = 4;
            // 
            // btnFile
            // 
            this.btnFile.ForeColor = System.Drawing.Color.Transparent;
            this.btnFile.Location = new System.Drawing.Point(366, 111);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(62, 23);
            this.btnFile.TabIndex = 7;
            this.btnFile.Text = "本地文件";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // tgDelay
            // 
            this.tgDelay.Controls.Add(this.txtYq1);
            this.tgDelay.Controls.Add(this.labelEx10);
            this.tgDelay.Location = new System.Drawing.Point(4, 25);
            this.tgDelay.Name = "tgDelay";
            this.tgDelay.Padding = new System.Windows.Forms.Padding(3);
            this.tgDelay.Size = new System.Drawing.Size(444, 212);
            this.tgDelay.TabIndex = 2;
            this.tgDelay.Text = "延期";
            this.tgDelay.UseVisualStyleBackColor = true;
            // 
            // txtYq1
            // 
            this.txtYq1.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtYq1.Location = new System.Drawing.Point(96, 74);
            this.txtYq1.Name = "txtYq1";
            this.txtYq1.Size = new System.Drawing.Size(313, 23);
            this.txtYq1.TabIndex = 9;
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelEx10.Location = new System.Drawing.Point(37, 78);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(63, 14);
            this.labelEx10.TabIndex = 8;
            this.labelEx10.Text = "延期码：";
            this.labelEx10.UserProperty = "";
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelEx7.Location = new System.Drawing.Point(24, 183);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(70, 14);
            this.labelEx7.TabIndex = 11;
            this.labelEx7.Text = "代 理 商:";
            this.labelEx7.UserProperty = "";
            // 
            // txtAngets
            // 
            this.txtAngets.Enabled = false;
            this.txtAngets.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtAngets.Location = new System.Drawing.Point(98, 180);
            this.txtAngets.Name = "txtAngets";
            this.txtAngets.Size = new System.Drawing.Size(315, 23);
            this.txtAngets.TabIndex = 12;
            // 
            // FrmSysDogReg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 335);
            this.Name = "FrmSysDogReg";
            this.Text = "FrmSysDogReg";
            this.tabMain.ResumeLayout(false);
            this.tgMain.ResumeLayout(false);
            this.tgMain.PerformLayout();
            this.tgReg.ResumeLayout(false);
            this.tabReg.ResumeLayout(false);
            this.tpRegWeb.ResumeLayout(false);
            this.tpRegWeb.PerformLayout();
            this.tpRegLocal.ResumeLayout(false);
            this.tpRegLocal.PerformLayout();
            this.tgDelay.ResumeLayout(false);
            this.tgDelay.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
