/*
 * Runs the program as a hidden form that hosts an IPC remoting server for CmdShipper and serves
 * commands until it exits. On load it registers the channel, publishes initial flags and starts
 * two background threads. One polls for commands and sends them to this form on the UI thread or
 * to the DisplayManager. The other checks once a second that the process named in StartParam still
 * runs. Exit stops both threads, unregisters the channel and ends the application.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace ViceDisplay
{
    public partial class FrmMain : Form
    {
        private IpcServerChannel channel = null;
        Thread _receiveThread;
        Thread _watchThread;
        private FrmSetting _frmSetting = null;//设置窗体
        private SettingManager _sManager = null;
        private DisplayManager _dManager = null;//显示管理器
        
        public FrmMain()
        {
            InitializeComponent();
        }
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                this.SetVisibleCore(false);
                channel = new IpcServerChannel(StartParam.IpcPortName);
                ChannelServices.RegisterChannel(channel, false);
                // Singleton mode makes all clients on StartParam.IpcServerUri share one CmdShipper
                // instance.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(ViceController.CmdShipper), StartParam.IpcServerUri, WellKnownObjectMode.Singleton);
                _sManager = SettingManager.GetSettingManager();
                SettingParam param = _sManager.LoadVitalSettingFromXML();
                // Publishes the stored item-list setting as 1 or 0 and a channel status of 0
                // before any command is read.
                ViceController.CmdShipper.SetShowItemListFlag(param.IsShowItemList ? 1 : 0);
                ViceController.CmdShipper.SetChannelStatus(0);
                _dManager = DisplayManager.GetDisplayManager();
                // Both threads are background threads, so they do not keep the process alive after
                // Application.Exit.
                _watchThread = new Thread(_watchRun);
                _watchThread.IsBackground = true;
                _watchThread.Start();
                _receiveThread = new Thread(_receiveRun);
                _receiveThread.IsBackground = true;
                _receiveThread.Start();
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
                try
                {
                    channel.StopListening(null);
                    ChannelServices.UnregisterChannel(channel);
                }
                catch (Exception) { }
                Application.Exit();
            }
        }
        /// <summary>
        /// 监听命令线程
        /// </summary>
        private void _receiveRun()
        {
            while (true)
            {
                try
                {
                    // A null result means no command is waiting, and the loop sleeps 10 ms before
                    // polling again.
                    ViceController.ViceCmd cmd = ViceController.CmdShipper.GetViceCmd();
                    if (cmd != null)
                    {
                        if (cmd.CmdType == 0)//CType主程序执行：0 Main 1 Display
                        {
                            // Type 0 commands work with forms, so they are marshalled to the UI
                            // thread through label1 and finish before the next poll.
                            label1.Invoke(new ExecutCmd(Execut), cmd);
                        }
                        else if (cmd.CmdType == 1)//CType显示屏执行：0 Main 1 Display
                        {
                            DisplayManager manager = DisplayManager.GetDisplayManager();
                            // Type 1 commands with a negative ScreenId are dropped, and any other
                            // CmdType value is ignored.
                            if (cmd.ScreenId > -1)
                            {
                                manager.ExecutCmd(cmd);
                            }
                        }
                    }
                }
                catch(ThreadAbortException) { }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
                Thread.Sleep(10);
            }
        }
        /// <summary>
        /// 监听pos端是否退出
        /// </summary>
        private void _watchRun()
        {
            while (true)
            {
                bool flag = true;
                // Once a second, checks whether some process has both the id and the name given by
                // StartParam.
                Thread.Sleep(1000);
                try
                {
                    Process[] tempProcess = System.Diagnostics.Process.GetProcesses();
                    foreach (Process t in tempProcess)
                    {
                        if (t.Id == StartParam.ProcessId&& t.ProcessName == StartParam.ProcessName)
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        // If no such process is found, Exit runs on the UI thread, and it aborts
                        // this thread as well.
                        Invoke(new Action<string>(Exit), "");
                    }
                }
                catch (ThreadAbortException) { }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }
        /// <summary>
        /// 主程序执行ViceCmd命令
        /// </summary>
        /// <param name="cmd"></param>
        protected void Execut(ViceController.ViceCmd cmd)
        {
            if (cmd == null)
                return;
            // Each key is handled in its own try block, so a failing key is logged and the
            // remaining keys still run; unknown keys are ignored.
            foreach (var kv in cmd.Cmds)
            {
                try
                {
                    if (kv.Key == "show_vice")
                    {
                        ShowVice(cmd.ScreenId);
                    }
                    else if (kv.Key == "show_setting")
                    {
                        // A new settings form is created only if none is open and the
                        // DisplayManager is not initialized; an open one is just brought to front.
                        if (_frmSetting == null || _frmSetting.IsDisposed)
                        {
                            if (!_dManager.IsInit)
                            {
                                _frmSetting = new FrmSetting();
                                _frmSetting.FrmClosedEvent += new Action<string>(frmStting_FrmClosedEvent);
                                _frmSetting.Show();
                            }
                        }
                        if (_frmSetting != null)
                            _frmSetting.BringToFront();
                    }
                    else if (kv.Key == "exit")
                    {//退出程序
                        Exit("");
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }
        //显示副屏
        private void ShowVice(int id)
        {
            // Reloads the settings on every call, so the latest stored values decide whether the
            // secondary screen is used.
            _sManager.LoadSetting();
            if (_sManager.Setting.IsUseVice)
            {
                // Closes any open secondary display and reinitializes the manager before showing
                // screen id; the status that Show returns is published with the current item-list
                // flag.
                _dManager.CloseVice();
                _dManager.Init();
                int stat = _dManager.Show(id);
                ViceController.CmdShipper.SetShowItemListFlag(_sManager.Setting.IsShowItemList ? 1 : 0);
                ViceController.CmdShipper.SetViceFromStatus(stat);
            }
            else
            {
                try { Exit(""); } catch (Exception) { }
            }
        }
       /// <summary>
       /// 退出程序
       /// </summary>
       /// <param name="msg"></param>
        private void Exit(string msg)
        {
            try
            {
                // Each teardown step has its own try block, so a failure, such as a thread that
                // was never created, does not skip the later steps.
                _receiveThread.Abort();
            }
            catch (Exception) { }
            try
            {
                _watchThread.Abort();
            }
            catch (Exception) { }
            try
            {
                if (channel != null)
                {
                    channel.StopListening(null);
                    ChannelServices.UnregisterChannel(channel);
                }
            }
            catch (Exception) { }
            Application.Exit();
        }
        void frmStting_FrmClosedEvent(string obj)
        {
            // The field is cleared before Dispose so that a later show_setting command creates a
            // new settings form instead of reusing this one.
            Form dlg = _frmSetting;
            _frmSetting = null;
            try
            {
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
        }
    }
}
