/*
 * A borderless form that stays hidden while it runs system initialization in its Load handler,
 * then opens the main POS window and closes itself. The constructors set the global cashier number
 * first, and the login log line uses it. If initialization returns zero or less, or throws, the
 * form closes without opening the main window.
 */
using System;
using System.Windows.Forms;

using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class FrmBackground : Form
    {
        /// <summary>
        /// Defaults to "3"; only "5" changes behaviour, by making FrmMain modal in Load.
        /// </summary>
        private string _tradeType = "3";
        /// <summary>
        /// 交易类型
        /// </summary>
        public string TradeType
        {
            get { return _tradeType; }
            set { _tradeType = value; }
        }

        public FrmBackground()
        {
            InitializeComponent();

            // With no operator id, the cashier number is empty, so the login log line starts with
            // nothing.
            GSale.CashierNo = string.Empty;
        }

        public FrmBackground(string operId)
        {
            InitializeComponent();

            GSale.CashierNo = operId;
        }

        private void FrmBackground_Load(object sender, EventArgs e)
        {
            // 光标等待状态
            this.Cursor = Cursors.WaitCursor;
            this.Visible = false;

            long lngRet;

            try
            {
                // 初始化系统
                lngRet = GInit.InitSystem();
                // A zero return closes the form silently; a negative one first shows GSys.ErrMsg
                // if it is non-empty.
                if (lngRet <= 0)
                {
                    if (lngRet < 0)
                    {
                        if (!string.IsNullOrEmpty(GSys.ErrMsg))
                        {
                            MessageBox.Show(GSys.ErrMsg, AppInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    this.Cursor = Cursors.Default;
                    this.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack trace included, not just its message.
                MessageBox.Show(ex.ToString(), AppInfo.AppName);
                this.Cursor = Cursors.Default;
                this.Close();
                return;
            }

            this.Cursor = Cursors.Default;

            GLog.WriteLocalOperLog(string.Format("{0}登录POS，版本号：{1}", GSale.CashierNo, SIVersion.GetLocalVersion()));

            // 显示主窗口
            FrmMain frmMain = new FrmMain();
            // With "5", ShowDialog blocks until FrmMain closes; otherwise Show returns at once and
            // this form closes straight away.
            if (this.TradeType == "5")
            {
                frmMain.ShowDialog();
            }
            else
            {
                frmMain.Show();
            }

            this.Cursor = Cursors.Default;
            this.Close();
        }

        private void btnEse_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmBackground_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Shown alone it is disposed as it closes; shown modally (the menu's 销售收银, the login) it
            // closes inside its own Load, and a form disposed here would be touched again by ShowDialog.
            if (!this.Modal)
            {
                this.Dispose(true);
            }
        }
    }
}
