/*
 * Base form for POS first-level pages, centred on keyboard routing. ProcessCmdKey handles
 * Ctrl+Alt+0 as a data download; other keys first pass the PreviewKeys filter, and on key-down
 * messages go to ProcessShortcut. ProcessShortcut maps the key text to a configured FunctionKeys
 * code and runs a built-in action, or hands the code to CustomProcessShortCut in subclasses. Both
 * download paths open FrmDown with FormDataRefresh as its callback, which reloads parameter data
 * and refreshes open sale pages through FormInvoke. All pages share one static on-screen keyboard,
 * and CreateParams adds a layered style only on old Windows versions.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;

using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Index;
using Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.AssistDialogs;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.ShortcutKey;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.Properties;
using Evmetor.Client.WinApps.POS.PrintDriver;

using BLL = Evmetor.Client.WinApps.POS.SmartLog.GLog;
using LogEnum = Evmetor.Client.WinApps.POS.SmartLog.GLogEnum;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules {
    using SmartPosPro.Proxy.Setting.ShortcutKey;
    using SmartPosPro.Proxy.SQLite;
    using Evmetor.Client.WinApps.POS.SmartLog;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SysBase.Properties;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// POS一级页面父窗体
    /// </summary>
    public class FrmBaseChild : FrmBase {

        #region 多屏下载

        /// <summary>
        /// 键盘按下
        /// </summary>
        protected const int WM_KEYDOWN = 256;
        /// <summary>
        /// 键盘按下
        /// </summary>
        protected const int WM_SYSKEYDOWN = 260;
        public FrmBaseChild ()
            : base () {
        }

        /// <summary>
        /// 此程序解决此窗体在XP和2003下拉伸显示异常问题
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                // Major version 6 or higher returns the base parameters unchanged, so the
                // layered-window change below applies only to older systems.
                if (System.Environment.OSVersion.Version.Major >= 6) {
                        return base.CreateParams;
                    }

                // 0x00080000 is the WS_EX_LAYERED extended window style.
                CreateParams parm = base.CreateParams;
                if (IsXpOr2003) {
                    //若系统为XP或者是2003则添加WS_EX_LAYERED
                    parm.ExStyle |= 0x00080000;
                    //避免透明后界面产生黑色背景
                    base.Opacity = 1;
                }

                //其余跟随系统
                return parm;
            }
        }

        /// <summary>
        /// 是否2003版本或者是xp
        /// </summary>
        private bool IsXpOr2003 {
            get {
                System.OperatingSystem osInfo = System.Environment.OSVersion;
                System.Version version = osInfo.Version;
                // Only NT-platform major version 5 with a nonzero minor counts: 5.1 and 5.2 give
                // true, while 5.0 or any non-NT platform gives false.
                if (osInfo.Platform == PlatformID.Win32NT) {
                    if (version.Major == 5 && version.Minor != 0) {
                        return true;
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            }
        }

        #endregion

        #region Func

        /// <summary>
        /// One keyboard form shared by every FrmBaseChild instance. SwitchCustomKeyboard creates it
        /// on first use and reuses it after that.
        /// </summary>
        public static FrmKeyboard Keyboard { get; set; }

        /// <summary>
        /// Cmd流程
        /// </summary>
        /// <param name="_msg"></param>
        /// <param name="_keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey ( ref Message _msg, Keys _keyData ) {
            //如果是Ctrl+Alt+0则进行数据下传
            if ( _keyData == ( Keys.D0 | Keys.Control | Keys.Alt ) ) {
                // The chord is compared as one combined Keys value, so adding Shift or another
                // modifier sends the key down the normal path.
                BLL.Instance.WriteLog( "Ctrl + Alt + 0 Captured.", LogEnum.Debug );

                // Download is allowed only on the master register. On any other register a prompt
                // is shown, and the key is still reported as handled.
                if ( !( new SQLiteSyncSaleProxy() ).IsMasterPos ) {
            
                    SysUIAssistor.ShowPrompt( string.Format("请在主收银中进行数据下传", new object[0]), "", 0, 0, 0, (Font)null, false);
            
                   
                }
                else {
                    // The dialog is built inside Invoke, so FrmDown is created on the UI thread.
                    // ProcessCmdKey returns without waiting for it.
                    Task.Factory.StartNew( ( ) => {
                        Invoke( new System.Action( ( ) => {
                            FrmDown frm = new FrmDown( this, false );
                            // Registering FormDataRefresh as the callback lets open pages reload
                            // once the download finishes.
                            frm.DownLoadDataCallBack += new FrmDown.DownLoadData( FormDataRefresh );
                            SysUIAssistor.ShowMaskFlatDialog( frm, false, null, true );
                        } ) );
                    } );
                }


              

                // Returning true stops Ctrl+Alt+0 from reaching any other key handling.
                return true;
            } else {
                // A window DC is taken here only to check that the handle yields one. It is
                // released on both exits of the inner block. When it is zero, PreviewKeys is
                // skipped entirely.
                IntPtr hDc = Microsoft.WinControls.Base.WinApi.GetWindowDC( _msg.HWnd );
                if ( hDc.ToInt32() != 0 ) {
                    //过滤特殊键
                    if ( PreviewKeys( _keyData ) ) {
                        // When a subclass's PreviewKeys claims the key, the message is marked
                        // handled and shortcut lookup never runs.
                        _msg.Result = IntPtr.Zero;
                        Microsoft.WinControls.Base.WinApi.ReleaseDC( _msg.HWnd, hDc );
                        return true;
                    }
                    Microsoft.WinControls.Base.WinApi.ReleaseDC( _msg.HWnd, hDc );
                }

                // Shortcuts fire only for WM_KEYDOWN (256) or WM_SYSKEYDOWN (260). The method
                // still returns false, so normal key handling goes on afterwards.
                if ( _msg.Msg == WM_KEYDOWN | _msg.Msg == WM_SYSKEYDOWN ) {
                    ProcessShortcut( _keyData );
                }
            }
            return false;
        }

        /// <summary>
        /// 切换自定义键盘显示
        /// </summary>
        public void SwitchCustomKeyboard () {
            // bControl marks a keyboard created just now. A new keyboard is shown, while an
            // existing one flips its visibility.
            bool bControl = false;
            if ( Keyboard == null ) {
                Keyboard = new FrmKeyboard();
                //进行默认隐藏键盘
                Keyboard.Visible = false;
                bControl = true;
            }
            FrmKeyboard frm = Keyboard;
            frm.TopLevel = true;
            //设定位置
            frm.Left = 60;
            frm.Width = this.Width - 2;
            // Wider pages get a taller keyboard with wider side padding and a larger font. A
            // 1280-wide page gives height 310, spacing 4 and size 22; a 1024-wide page gives 235,
            // spacing 1 and size 18.
            if ( this.Width > 1124 ) {
                frm.Height = 310;
                frm.Padding = new Padding( 80, 5, 80, 5 );
                frm.Keyboard.KeySpace = 4;
                frm.Keyboard.Font = new Font( "微软雅黑", 22 );
            } else {
                frm.Height = 235;
                frm.Padding = new Padding( 15, 5, 15, 5 );
                frm.Keyboard.KeySpace = 1;
                frm.Keyboard.Font = new Font( "微软雅黑", 18 );
            }

            //调整坐标
            frm.Top = ModuleCache.IndexForm.Height - frm.Height;
            //显示隐藏逻辑准确定位
            if ( !bControl ) {
                frm.Visible = !frm.Visible;
                frm.BringToFront();
            } else {
                frm.Show();
            }
            // Focus goes back to this page after the keyboard is shown or toggled.
            this.Focus();
        }

        /// <summary>
        /// Hook for subclasses to swallow keys before shortcut handling. Returning true makes
        /// ProcessCmdKey consume the key; this base version filters nothing.
        /// </summary>
        public virtual bool PreviewKeys ( Keys _keyData ) {
            return false;
        }

        /// <summary>
        /// 执行快捷键的处理
        /// </summary>
        /// <param name="key">按键</param>
        protected virtual void ProcessShortcut ( Keys key ) {
            try {
                // Inside FrmIndex itself the page is used directly. Otherwise the top form is
                // cast, and the cast gives null when that form is not a FrmIndex.
                var indexForm = this is FrmIndex ? this as FrmIndex : this.GetTopForm() as FrmIndex;//大板模式下获取

                // Plain number and letter keys are never treated as shortcuts.
                if ( key.IsNumberOrLetter() ) {
                    return;
                }
                string keys = key.ToTextKey();
                // A null from ToTextKey means the key has no shortcut text, and it is ignored.
                if ( keys == null ) {
                    return;
                }
                string upperKey = keys.ToUpper();
                // Configured shortcuts are matched on the upper-cased key text, and the first
                // match wins if several share a key. A new ShortcutKeyProxy is created on every
                // key press.
                var shortcutKey = ( new ShortcutKeyProxy( false ).ShortcutKeyDatas ).FirstOrDefault( who => who.Keys == upperKey );
                if ( shortcutKey != null ) {
                    // Code must name a FunctionKeys member. If it does not, Enum.Parse throws, the
                    // empty catch below swallows it, and the key does nothing.
                    FunctionKeys functionKeys = (FunctionKeys)Enum.Parse( typeof( FunctionKeys ), shortcutKey.Code );
                    BLL.Instance.WriteLog( string.Format( "点击[{1}]快捷键[{2}]:{0}", nameof( FrmBaseChild ), shortcutKey.Code, upperKey ), LogEnum.Debug );
                    switch ( functionKeys ) {
                        case FunctionKeys.OpenCashBox:
                            indexForm.OpenCashBox();
                            break;

                        case FunctionKeys.LockScreen:
                            FrmLockScreen frmLockScreen = new FrmLockScreen();
                            UIAssistor.ShowMaskDialog( indexForm, frmLockScreen, PanelDockStyle.Left );
                            break;

                        case FunctionKeys.DataDown:
                            // Same master-register check as the Ctrl+Alt+0 path, except that
                            // FrmDown gets true here instead of false.
                            if (! (new SQLiteSyncSaleProxy()).IsMasterPos ) {
                                SysUIAssistor.ShowPrompt( string.Format("请在主收银中进行数据下传", new object[0]), "", 0, 0, 0, (Font)null, false);
                            } else {
                             

                            Task.Factory.StartNew( ( ) => {
                                Invoke( new System.Action( ( ) => {
                                    FrmDown frm = new FrmDown( this, true );
                                    frm.DownLoadDataCallBack += FormDataRefresh;
                                    SysUIAssistor.ShowMaskFlatDialog( frm, false, null, true );
                                } ) );
                            } );
                            }

                            break;

                        case FunctionKeys.DataUp:
                            // Upload has no master-register check. It opens FrmUploadOrders the
                            // same way, built inside Invoke and not awaited.
                            Task.Factory.StartNew( ( ) => {
                                Invoke( new System.Action( ( ) => {
                                    SysUIAssistor.ShowMaskFlatDialog( new FrmUploadOrders(), false, null, true );
                                } ) );
                            } );
                            break;

                        case FunctionKeys.LoginToWeb:
                            ( this.GetTopForm() as FrmIndex ).menuBanner.LoginToWeb();
                            break;


                        // Every function code not handled above goes to CustomProcessShortCut,
                        // where subclasses add their own actions.
                        default:
                            CustomProcessShortCut( functionKeys );
                            break;
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// 处理自定义快捷键,在子窗体重写此方法来自定义处理快捷键信息
        /// </summary>
        /// <param name="key">传入进去的快捷键枚举信息</param>
        protected virtual void CustomProcessShortCut ( FunctionKeys key ) {

        }

        /// <summary>
        /// FrmDown calls this after a download. It flags cached and parameter data as freshly
        /// downloaded and reloads items, categories, promotion rules and pay modes. It then
        /// refreshes the sale pages that are open inside the index form.
        /// </summary>
        protected virtual void FormDataRefresh ( Form form ) {
            try 
            {
                LocalDALCacheData.Instance.IsReFreshdown = true;//下载完成后需要强制刷新

                SystemParmProxy.ib_DataDown=true;
                SystemParmProxy.ib_DataDishDown = true;

                SystemParmProxy.SetItemDataList();
                SystemParmProxy.SetItemCategoryDataList();
                SystemParmProxy.GetitemPromotionRegular();
                SystemParmProxy.GetPayModeData();

                // Page refresh happens only when the finished form has a parent that is not
                // minimized, and only if that parent is a FrmIndex.
                if (form.ParentForm != null && form.ParentForm.WindowState != FormWindowState.Minimized) 
                {
                    if (form.ParentForm is FrmIndex) 
                    {
                        var indexForm = form.ParentForm as FrmIndex;

                        // Each FormInvoke acts only if the index form currently holds a child of
                        // exactly that type, so pages that are not open are left alone.
                        this.FormInvoke<SellOff.Index.FrmMain>(indexForm, _curentForm => new System.Action(_curentForm.ReloadData));
                        this.FormInvoke<Sale.SaleDefault.Index.FrmMain>(indexForm, _curentForm => new System.Action(_curentForm.chooseView.chooseList.ResetView));
                        this.FormInvoke<Sale.SaleDesk.Index.FrmMain>(indexForm, _curentForm =>
                            {
                                return new System.Action(() =>
                                    {
                                         // Desk areas always reload when a default view exists.
                                         // The desk list itself is refreshed here only when the
                                         // page is not refreshing itself automatically.
                                         if (_curentForm.defaultView != null) 
                                         {
                                            _curentForm.defaultView.deskList.LoadAreas();
                                            if (!_curentForm.IsAutoRefresh) 
                                            {
                                                _curentForm.defaultView.deskList.RefreshDeskList(false);
                                            }
                                         }
                                    });
                            });
                    }
                }
            } 
            catch (Exception ex) 
            {
                // Failures are rethrown with a prefix naming this class, followed by the original
                // message.
                throw new Exception("error from FrmBaseChild.DownLoadComplete()\n" + ex.Message);
            }
        }

        /// <summary>
        /// 窗体主页面内部调用，具体实例窗体执行方法
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="func"></param>
        private void FormInvoke<T> ( FrmIndex mainForm, Func<T, System.Action> func )
            where T : FrmBaseChild {
            // The child is looked up by the type's full name and its runtime type is checked. The
            // action is then built and run through this form's Invoke, which waits for it to
            // finish.
            var form = mainForm.GetChildForm( typeof( T ).FullName );
            if ( form != null && form is T ) {
                var _curentForm = form as T;
                var action = func( _curentForm );
                this.Invoke( action );
            }
        }

        /// <summary>
        /// 窗体自身调用
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="func"></param>
        private void FormInvoke<T> ( Form form, Func<T, System.Action> func )
            where T : FrmBaseChild {
            if ( form is T ) {
                T _curentForm = form as T;
                var action = func( _curentForm );
                this.Invoke( action );
            }
        }

        #endregion
    }
}
