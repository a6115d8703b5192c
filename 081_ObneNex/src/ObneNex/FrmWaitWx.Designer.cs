using System.Windows.Forms;
namespace ObneNex
{
    partial class FrmWaitWx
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWaitWx));
            this.lblLoading = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.bwTrans = new System.ComponentModel.BackgroundWorker();
            this.bwQuery = new System.ComponentModel.BackgroundWorker();
            this.lblMsg = new System.Windows.Forms.Label();
            this.bwRefund = new System.ComponentModel.BackgroundWorker();
            this.bwPrecreate = new System.ComponentModel.BackgroundWorker();
            this.lblTick = new System.Windows.Forms.Label();
            this.tmrEnableCancelBtn = new System.Windows.Forms.Timer(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pbxHeaderLogo = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.bwTestBeforePay = new System.ComponentModel.BackgroundWorker();
            this.tmrWaitAndClose = new System.Windows.Forms.Timer(this.components);
            this.bwClose = new System.ComponentModel.BackgroundWorker();
            this.lbl30CancelCnt = new System.Windows.Forms.Label();
            this.lbl30CancelTip = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeaderLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLoading.Location = new System.Drawing.Point(47, 114);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(159, 20);
            this.lblLoading.TabIndex = 1;
            this.lblLoading.Text = "正在创建交易...";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // bwTrans
            // 
            this.bwTrans.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTrans_DoWork);
            this.bwTrans.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTrans_RunWorkerCompleted);
            // 
            // bwQuery
            // 
            this.bwQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwQuery_DoWork);
            this.bwQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwQuery_RunWorkerCompleted);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 15F);
            this.lblMsg.Location = new System.Drawing.Point(47, 158);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(309, 60);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "顾客需要在手机上输入密码\r\n（或余额不足，需要绑定新银行卡\r\n或选择蚂蚁花呗来支付）\r\n";
            this.lblMsg.Visible = false;
            // 
            // bwRefund
            // 
            this.bwRefund.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefund_DoWork);
            this.bwRefund.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefund_RunWorkerCompleted);
            // 
            // bwPrecreate
            // 
            this.bwPrecreate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPrecreate_DoWork);
            this.bwPrecreate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwPrecreate_RunWorkerCompleted);
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTick.Location = new System.Drawing.Point(264, 114);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(42, 20);
            this.lblTick.TabIndex = 7;
            this.lblTick.Text = "...";
            // 
            // tmrEnableCancelBtn
            // 
            this.tmrEnableCancelBtn.Interval = 3000;
            this.tmrEnableCancelBtn.Tick += new System.EventHandler(this.tmrEnableCancelBtn_Tick);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.lbl30CancelTip);
            this.pnlMain.Controls.Add(this.lbl30CancelCnt);
            this.pnlMain.Controls.Add(this.pbxHeaderLogo);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(551, 468);
            this.pnlMain.TabIndex = 13;
            // 
            // pbxHeaderLogo
            // 
            this.pbxHeaderLogo.Image = global::ObneNex.Properties.Resources.支付宝0_1_;
            this.pbxHeaderLogo.Location = new System.Drawing.Point(0, 0);
            this.pbxHeaderLogo.Name = "pbxHeaderLogo";
            this.pbxHeaderLogo.Size = new System.Drawing.Size(551, 71);
            this.pbxHeaderLogo.TabIndex = 32;
            this.pbxHeaderLogo.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BackgroundImage = global::ObneNex.Properties.Resources.支付宝_确定;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(226, 394);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 40);
            this.btnOK.TabIndex = 8;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.BackgroundImage = global::ObneNex.Properties.Resources.支付宝_取消;
            this.btnExit.Enabled = false;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(322, 394);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(88, 40);
            this.btnExit.TabIndex = 0;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // bwTestBeforePay
            // 
            this.bwTestBeforePay.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTestBeforePay_DoWork);
            this.bwTestBeforePay.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTestBeforePay_RunWorkerCompleted);
            // 
            // tmrWaitAndClose
            // 
            this.tmrWaitAndClose.Interval = 4000;
            this.tmrWaitAndClose.Tick += new System.EventHandler(this.tmrWaitAndClose_Tick);
            // 
            // bwClose
            // 
            this.bwClose.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwClose_DoWork);
            this.bwClose.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwClose_RunWorkerCompleted);
            // 
            // lbl30CancelCnt
            // 
            this.lbl30CancelCnt.AutoSize = true;
            this.lbl30CancelCnt.BackColor = System.Drawing.Color.Transparent;
            this.lbl30CancelCnt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl30CancelCnt.Location = new System.Drawing.Point(319, 363);
            this.lbl30CancelCnt.Name = "lbl30CancelCnt";
            this.lbl30CancelCnt.Size = new System.Drawing.Size(24, 16);
            this.lbl30CancelCnt.TabIndex = 33;
            this.lbl30CancelCnt.Text = "30";
            // 
            // lbl30CancelTip
            // 
            this.lbl30CancelTip.AutoSize = true;
            this.lbl30CancelTip.BackColor = System.Drawing.Color.Transparent;
            this.lbl30CancelTip.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl30CancelTip.Location = new System.Drawing.Point(349, 363);
            this.lbl30CancelTip.Name = "lbl30CancelTip";
            this.lbl30CancelTip.Size = new System.Drawing.Size(88, 16);
            this.lbl30CancelTip.TabIndex = 34;
            this.lbl30CancelTip.Text = "秒后可取消";
            // 
            // FrmWaitWx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(551, 468);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitWx";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "支付宝";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWaitWx_FormClosing);
            this.Load += new System.EventHandler(this.FrmInitData_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWait_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeaderLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker bwTrans;
        private System.ComponentModel.BackgroundWorker bwQuery;
        private System.Windows.Forms.Label lblMsg;
        private System.ComponentModel.BackgroundWorker bwRefund;
        private System.ComponentModel.BackgroundWorker bwPrecreate;
        private System.Windows.Forms.Label lblTick;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Timer tmrEnableCancelBtn;
        private System.Windows.Forms.Panel pnlMain;
        private System.ComponentModel.BackgroundWorker bwTestBeforePay;
        private Timer tmrWaitAndClose;
        private System.ComponentModel.BackgroundWorker bwClose;
        private PictureBox pbxHeaderLogo;
        private Label lbl30CancelTip;
        private Label lbl30CancelCnt;
    }
}
