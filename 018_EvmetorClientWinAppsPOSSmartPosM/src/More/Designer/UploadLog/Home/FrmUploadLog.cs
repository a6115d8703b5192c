/*
 * Lets the user pick a date range and upload the logs that fall in it. The constructor creates a
 * FrmUploadLogProcessor with this form passed in. On upload, the form asks the processor for query
 * parameters, then for the matching logs, then for a check result, and hands the log list to the
 * processor's Upload on a background task. AsyncShowMessage changes the progress label from any
 * thread by routing the change through ControlRefreshCallInvoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.SmartLog;
//日志上传
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.UploadLog.Home
{
    /// <summary>
    /// 日志上传
    /// </summary>
    public partial class FrmUploadLog : Form
    {
        private FrmUploadLogProcessor processor;  //工作处理者
        public FrmUploadLog()
        {
            InitializeComponent();
            // Created after InitializeComponent, so every designer control exists before the
            // processor receives this form.
            processor = new FrmUploadLogProcessor(this);
        }

        //初始加载时操作
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad. It resets both pickers to now and selects the first range
            // tab ("today").
            InitFace();
        }

        private void btnBack_click(object sender, EventArgs e)
        {
            this.Visible = false;
            this.Close();
        }

        //按钮
        private void buttons_click(object sender, EventArgs e)
        {
            // The format puts the form name in {0}, the control name in {1} and its text in {2},
            // e.g. "点击[btnUpload]按钮[上传日志]:FrmUploadLog".
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmUploadLog", (sender as Control).Name, (sender as Control).Text));
            ButtonEx buttons = sender as ButtonEx;
            if (buttons == null)
            {
                return;
            }
            // Dispatch is by control name, so a ButtonEx with any other name is logged and then
            // ignored.
            string _name = buttons.Name;
            if (_name == "btnUpload")
            {
                btnUploadClick();
            }
        }

        //时间选择
        private void dtp_itemClick(object sender, EventArgs e)
        {
            Microsoft.WinControls.Default.TabHeader.TabHeaderBar tabItem = sender as Microsoft.WinControls.Default.TabHeader.TabHeaderBar;
            if (tabItem == null)
            {
                return;
            }
            // Only the dates are set here; the picker formats fix the times at 00:00:00 for
            // dtpFrom and 23:59:59 for dtpTo. For example, "nearWeek" on the 16th gives a range
            // from the 13th to the 16th.
            string _name = tabItem.Name;
            switch (_name)
            {
                case "today": //今天
                    dtpFrom.Value = DateTime.Now;
                    dtpTo.Value = DateTime.Now;
                    break;
                case "lastday": //昨日
                    dtpFrom.Value = DateTime.Now.AddDays(-1);
                    dtpTo.Value = DateTime.Now.AddDays(-1);
                    break;
                case "nearWeek": //近三天
                    dtpFrom.Value = DateTime.Now.AddDays(-3);
                    dtpTo.Value = DateTime.Now;
                    break;
                // Any unknown tab name falls back to today's range.
                default: //今天
                    dtpFrom.Value = DateTime.Now;
                    dtpTo.Value = DateTime.Now;
                    break;
            }
        }

        /// <summary>
        /// 设置权限控制
        /// </summary>
        public void SetEnabled()
        {
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void InitFace()
        {
            dtpFrom.InitFace();
            this.dtpTo.InitFace();
            dtpFrom.Value = DateTime.Now;
            dtpTo.Value = DateTime.Now;
            dtpRange.SetCurrentItem(0, false);
        }

        #region 按钮事件

        /// <summary>
        /// 上传日志
        /// </summary>
        private void btnUploadClick()
        {
            // The label is shown and the button disabled before any work starts, so a second click
            // cannot begin another check while one is running.
            this.lblPersent.Text = "检测日志数据...";
            this.lblPersent.Visible = true;
            this.btnUpload.Enabled = false;

            try
            {
                //获取查询参数
                GLogQuery _glogQuery = processor.GetParameters();
                //获取所有日志
                Microsoft.Common.SQLResult<List<JObject>> _resData = processor.GetAllLogs(_glogQuery);
                
                // With no log data the button is re-enabled, but the label stays visible with the
                // checking text.
                if (_resData.Data == null)
                {
                    this.btnUpload.Enabled = true;
                    return;
                }
                //检查是否需要上传，如果为空则返回
                SQLResult<bool> _checkResData = processor.Check(_resData.Data.Count, _glogQuery);
                // Only a non-empty ErrMessage stops the upload; the bool in Data is not read here.
                if (!string.IsNullOrEmpty(_checkResData.ErrMessage))
                {
                    this.btnUpload.Enabled = true;
                    return;
                }
                //异步上传日志
                Task.Factory.StartNew(() => processor.Upload(_resData.Data));
            }
            catch (Exception ex)
            {
                // A failure while building the query, fetching the logs or checking them is logged
                // as BizError, and the button is enabled again.
                GLog.Instance.WriteLog(ex.Message, GLogEnum.BizError);
                this.btnUpload.Enabled = true;
            }

        }


        /// <summary>
        /// 重置查询条件
        /// </summary>
        private void ResetFilter()
        {
            dtpFrom.Value = DateTime.Now;
            this.dtpTo.Value = DateTime.Now;
            this.dtpRange.SetCurrentItem(0, false);
        }
        #endregion
        #region 多线程支持
        /// <summary>
        /// 转调合适的线程
        /// </summary>
        /// <param name="action"></param>
        protected void ControlRefreshCallInvoke(Action action)
        {
            try
            {
                // Off the UI thread, the method calls itself again through the ControlRefresh
                // delegate on the UI thread. In that second call InvokeRequired is false, so the
                // action runs directly.
                if (this.InvokeRequired)
                {
                    // Invoke needs a window handle, so the loop waits for one and returns if the
                    // form is disposing, disposed, or has a DialogResult set.
                    while (!this.IsHandleCreated)
                    {
                        if (this.Disposing || this.IsDisposed || this.DialogResult != System.Windows.Forms.DialogResult.None)
                        {
                            return;
                        }
                    }
                    ControlRefresh d = new ControlRefresh(ControlRefreshCallInvoke);
                    if (this != null && !this.Disposing && !this.IsDisposed)
                        this.Invoke(d, action);
                }
                else
                {
                    action.Invoke();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 界面刷新多线程委托
        /// </summary>
        /// <param name="action"></param>
        private delegate void ControlRefresh(Action action);

        /// <summary>
        /// 异步显示消息
        /// </summary>
        /// <param name="_message"></param>
        public void AsyncShowMessage(string _message)
        {
            //异步显示当前操作行信息
            Task.Factory.StartNew(() =>
                {
                    // Each message gets its own task, so when several messages are sent close
                    // together, their order on the label is not guaranteed.
                    this.ControlRefreshCallInvoke(new Action(() =>
                    {
                        this.lblPersent.Text = _message;
                    }));
                });
        }

        #endregion


    }
}
