using System;
using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// 显示管理器：建立、显示、关闭副屏窗体，并把显示命令交给它
    /// </summary>
    public class DisplayManager
    {
        private static DisplayManager _displayManager;
        private static readonly object _lock = new object();
        private FrmDisplay _frmDisplay;

        private DisplayManager() { }

        public static DisplayManager GetDisplayManager()
        {
            lock (_lock)
            {
                if (_displayManager == null)
                    _displayManager = new DisplayManager();
                return _displayManager;
            }
        }

        /// <summary>
        /// 副屏窗体已建立
        /// </summary>
        public bool IsInit
        {
            get { return _frmDisplay != null && !_frmDisplay.IsDisposed; }
        }

        /// <summary>
        /// 当前副屏窗体（未建立时为 null）
        /// </summary>
        public FrmDisplay Display
        {
            get { return IsInit ? _frmDisplay : null; }
        }

        /// <summary>
        /// 按当前配置建立副屏窗体（须在界面线程调用）
        /// </summary>
        public void Init()
        {
            if (IsInit)
                return;
            _frmDisplay = new FrmDisplay(SettingManager.GetSettingManager().Setting ?? new SettingParam(), new PlStyle800X600());
        }

        /// <summary>
        /// 在第 id 个显示屏上显示副屏窗体；返回 ViceController.ViceProcessStatus 的值
        /// </summary>
        public int Show(int id)
        {
            try
            {
                if (!IsInit)
                    Init();
                Screen[] screens = Screen.AllScreens;
                Screen screen = id >= 0 && id < screens.Length ? screens[id] : screens[screens.Length - 1];
                _frmDisplay.StartPosition = FormStartPosition.Manual;
                _frmDisplay.Bounds = screen.Bounds;
                _frmDisplay.Show();
                return (int)ViceController.ViceProcessStatus.SHOW;
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
                return (int)ViceController.ViceProcessStatus.ERROR;
            }
        }

        /// <summary>
        /// 关闭副屏窗体
        /// </summary>
        public void CloseVice()
        {
            if (IsInit)
            {
                _frmDisplay.Close();
                _frmDisplay.Dispose();
            }
            _frmDisplay = null;
            ViceController.CmdShipper.SetViceFromStatus((int)ViceController.ViceProcessStatus.HIDE);
        }

        /// <summary>
        /// 执行显示命令（命令线程调用，窗体自行转到界面线程）
        /// </summary>
        public void ExecutCmd(ViceController.ViceCmd cmd)
        {
            FrmDisplay frm = Display;
            if (frm != null && frm.IsLoaded)
                frm.Execut(cmd);
        }
    }
}
