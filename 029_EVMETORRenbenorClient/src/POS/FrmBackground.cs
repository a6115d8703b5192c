/*
 * Runs system initialization while the form stays hidden, then either closes (showing any error
 * first) or logs the cashier's login, opens the POS main window and closes itself. The constructor
 * sets the shared Global.GSale.CashierNo before Load runs, and TradeType decides whether the main
 * window is modal.
 */
using EVMETOR.Renbenor.BLL;
using Global = EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 这个窗口是不可见的，现在是工作在后台，和不依赖硬件
    /// 的条件下作为POS的启动入口
    /// </summary>
    public partial class FrmBackground : Form
    {
        #region 全局变量

        /// <summary>
        /// Defaults to "3"; only "5" is tested below, where it makes FrmMain modal.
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

        #endregion

        #region 构造函数

        public FrmBackground()
        {
            InitializeComponent();
            // With no operator id the cashier number is cleared, so the login log line shows an
            // empty cashier.
            Global.GSale.CashierNo = string.Empty;
        }

        public FrmBackground(string operId)
        {
            InitializeComponent();
            Global.GSale.CashierNo = operId;
        }

        #endregion

        #region 窗体事件

        private void FrmBackground_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // Hidden before initialization, so the red label and the close button are seen only if
            // the form is made visible elsewhere.
            this.Visible = false;

            long result = -1;

            //对于result 小于0时的处理方法：
            //当返回有提示信息的时候，则显示下位错误信息，然后退出，否则，
            //直接退出

            //当等于0的时候，表示用户不做任何错误处理，直接的退出

            //当大于0的时候，不管出现什么错误信息，都继续跟踪和运行

            try
            {
                result = GInit.InitSystem();

                if (result < 0)
                {
                    if (!string.IsNullOrEmpty(Global.GSys.ErrMsg))
                    { 
                        MessageBox.Show(Global.GSys.ErrMsg, AppInfo.AppName,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.Cursor = Cursors.Default;
                    this.Close();
                    return;
                }
                else if (result == 0)
                {
                    this.Cursor = Cursors.Default;
                    this.Close();
                    return;
                }
            }
            catch (Exception err)
            {
                // Any exception from initialization shows the full exception text and closes the
                // form, the same way a negative result does.
                MessageBox.Show(err.ToString(), AppInfo.AppName);
                this.Cursor = Cursors.Default;
                this.Close();
                return;
            }


            this.Cursor = Cursors.Default;

            GLog.WriteLocalOperLog(string.Format("{0}登录POS，版本号：{1}", Global.GSale.CashierNo, SIVersion.GetLocalVersion()));

            FrmMain pFrm = new FrmMain();
            pFrm.TopMost = true;

            // With "5", ShowDialog blocks here until FrmMain closes, so this form closes only
            // afterwards. Otherwise Show returns at once and this form closes while FrmMain stays
            // open.
            if (TradeType == "5")
            {
                pFrm.ShowDialog();
            }
            else
            {
                pFrm.Show();
            }

            ///以上这段代码完美的启动POS主窗口

            this.Cursor = Cursors.Default;
            this.Close();
        }

        /// <summary>
        /// 后台事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEse_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        private void FrmBackground_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
