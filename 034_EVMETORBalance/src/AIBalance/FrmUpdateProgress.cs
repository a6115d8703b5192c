/*
 * Runs a borderless firmware update dialog as a small state machine kept in status: 0 before the
 * download, 1 while downloading, 3 while firmware is written, 4 once the update has ended. Load
 * asks the balance to start the download on a background task, and timer1 then polls progress
 * every two seconds on the UI thread. When the download is complete the timer starts the update,
 * whose outcome arrives through UpdateResultCallBack. ReportProgress is the one path for label
 * updates, and the exit button reads status to decide whether closing is allowed.
 */
using EVMETOR.Balance.AIBalance.Evomotion;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using static EVMETOR.Balance.AIBalance.Evomotion.EvomotionAIBalance;

namespace EVMETOR.Balance.AIBalance
{
    public partial class FrmUpdateProgress : Form
    {

        public FrmUpdateProgress( )
        {
            InitializeComponent( );
        }

        EvomotionAIBalance aiBalance = new EvomotionAIBalance( );
        private int status = 0;
        private void FrmUpdateProgress_Load(object sender, EventArgs e)
        {
            // The start command runs off the UI thread so the dialog keeps painting while it waits
            // for the reply.
            Task.Factory.StartNew(new Action(() =>
            {
                var resutl = new AIBalacnceResult<string>();
                resutl =aiBalance.ExecCommand( aiBalance.GetCommandInfo( "DownloadFirmware" ) );
                if (resutl.IsSuccess)
                {
                    // 开始下载 
                    this.status = 1;
                    // The timer belongs to the UI thread, so enabling it from the worker task is
                    // marshalled with Invoke.
                    this.Invoke( new Action( ( ) => { timer1.Enabled = true; } ) );
                    aiBalance.WriteLog( $"固件下载中" );                  
                }
                else
                {
                    MessageBox.Show("固件下载失败，错误信息:"+ resutl.Message);
                }
            }));
          
        }

        /// <summary>
        /// 报告进度
        /// </summary>
        /// <param name="totalLength"></param>
        /// <param name="downLength"></param>
        /// <param name="msg"></param>
        public void ReportProgress(int totalLength, int downLength, string msg)
        {

            // Invoke throws without a window handle or after disposal, so calls that arrive before
            // the form is shown or after it closes are dropped.
            if (!this.IsHandleCreated)
            {
                return;
            }

            if (this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int, int, string>(this.ReportProgress), new object[] { totalLength, downLength, msg });
            }
            else
            {


                // Checked again because the form can close between the marshalling and this call
                // running.
                if (!this.IsHandleCreated)
                {
                    return;
                }

                if (this.IsDisposed)
                {
                    return;
                }

                // A zero total means the call only updates the message: ReportProgress(0, 0, msg)
                // leaves the size text as it was, while (512, 128, msg) during download shows
                // 128kb/512kb.
                if (this.status == 1 && totalLength > 0)
                {
                    lblSize.Text = $"已下载：{downLength}kb/{totalLength}kb";
                }
                if (!string.IsNullOrEmpty( msg ))
                {
                    lblMsg.Text = msg;
                }

            }

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            var resutl = new AIBalacnceResult<string>();
            resutl = aiBalance.ExecCommand( aiBalance.GetCommandInfo( "DownloadProgress" ) );
            if (resutl.IsSuccess)
            {
                var downloadpro = Newtonsoft.Json.JsonConvert.DeserializeObject<EvomotionDownProResponse>( resutl.Data );
                this.ReportProgress( downloadpro.totallength, downloadpro.downloadedlength, $"固件下载中，请稍候..." );

                // The download counts as finished only when the total is known, every byte has
                // arrived and the device reports Ready; 512/512 with "Ready" starts the update,
                // while 512/512 with another status keeps polling.
                if (downloadpro.totallength > 0 && downloadpro.totallength == downloadpro.downloadedlength && downloadpro.status.Equals( "Ready" ))
                {
                    // The timer stops first so that a later tick cannot start the update a second
                    // time.
                    timer1.Enabled = false;
                    this.status = 3;
                    this.ReportProgress( 0, 0, "固件升级中，请勿关机！" );
                    System.Threading.Thread.Sleep( 2 );
                    var re = aiBalance.UpdateFirmware( UpdateResultCallBack );
                    // A nonzero return is treated as failure here; on zero the outcome is left to
                    // UpdateResultCallBack.
                    if (re != 0)
                    {
                        this.status = 4;
                        this.ReportProgress( 0, 0, "固件升级失败！" );
                    }

                }
            }
            else
            {
                aiBalance.WriteLog( $"下载过程异常:" + resutl.Message );
                this.ReportProgress( 0, 0, "下载过程异常，请退出重试！" );
                timer1.Enabled = false;
            }

        }

        /// <summary>
        /// A result of 0 means success and any other code means failure; both end in status 4, so
        /// the dialog can then be closed.
        /// </summary>
        public void UpdateResultCallBack(int result, IntPtr userdata)
        {
            // 升级结果通知 
            if (result == 0)
            {
                this.ReportProgress( 0, 0, "固件升级成功！" );
                this.status = 4;
                aiBalance.WriteLog( "固件升级成功！" );
            }
            else
            {
                this.ReportProgress( 0, 0, "固件升级失败！" );
                this.status = 4;
                aiBalance.WriteLog( "固件升级失败！" );
            }
        }


        private void btnEsc_Click(object sender, EventArgs e)
        {
            // During a download the user must confirm, and a cancel command is sent before
            // closing, whatever its result.
            if (this.status == 1)
            {
                // 正在下载退出 
                if (MessageBox.Show( $"正在下载中，是否确定退出？", "注意", MessageBoxButtons.YesNo ) == DialogResult.Yes)
                {
                    var resutl = new AIBalacnceResult<string>();
                    resutl = aiBalance.ExecCommand( aiBalance.GetCommandInfo( "CancelDownload" ) );
                    this.Close( );
                }
                else
                {
                    return;
                }
            }
            else if (this.status == 3)
            {
                // Closing is refused while firmware is being written; states 0 and 4 fall through
                // and close directly.
                MessageBox.Show( $"正在升级固件，升级完成后才可退出！" );
                return;
            }
            this.Close( );
        }
    }
}
