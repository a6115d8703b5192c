/*
 * Holds the self-service ordering app's shared static settings and its startup and screen
 * routines. InitConfigValue has to run before anything reads _autoSetting. It loads the local
 * branch, which aborts startup if missing, then the settlement dates, the stored AutoSetting and
 * the print-splitting flags from HidePara.ini. It then makes sure the dish photo folder exists,
 * reports client details to the server when online, and records face-recognition device state.
 * ShowLogin and ShowMain open the modal screen-saver and main forms. ShowBunessSheet, ApiPosLogin
 * and ApiPosLogout are public delegate slots that this class leaves unset.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Init;
using FaceRecognition;
using EVMETOR.AutoOrder.FaceRecognitionServices;

namespace EVMETOR.AutoOrder
{
    public static class AutoAppContext
    {
        /// <summary>
        /// 初始化参数
        /// </summary>
        public static AutoSetting _autoSetting = new AutoSetting();

        /// <summary>
        /// 初始化了相应的长连接、设备连接、显示启动界面等Action，由自助应用的Program调用后初始化该Action委托。
        /// </summary>
        public static Action ShowBunessSheet;

        /// <summary>
        /// 强制登录
        /// </summary>
        public static Func<string, bool> ApiPosLogin = null;

        /// <summary>
        /// 强制登出
        /// </summary>
        public static Action<string> ApiPosLogout = null;

        /// <summary>
        /// 初始化应用程序配置数据。
        /// </summary>
        public static void InitConfigValue()
        {
            // 金额格式化类
            Singleton<GFormat>.Instance = new GFormat();

            // 当前本地门店
            ICompanyService _companyservice = ServiceProxy.Create<ICompanyService>();
            // Looks up the company record by the configured branch number. A null result stops
            // startup below, before any other setting is loaded.
            Singleton<ClientConfig>.Instance.OwnerBranch = _companyservice.GetCompany(ClientConfig.Current.BranchNo);
            if (Singleton<ClientConfig>.Instance.OwnerBranch == null)
            {
                Logger.AutoOrderLog($"【Auto InitConfigValue 001】未查询到本地门店信息！");
                throw new StartupException(@"本地数据缺失,请在主收银联网重新登录下载数据!", StartupExceptionKind.DataMissing);
            }

            ILocalSettlementService _localSettlementservice = ServiceProxy.Create<ILocalSettlementService>();
            ClientConfig.Current.CurrentSettime = _localSettlementservice.GetNextSettlementDate();
            // Only the first row's dt_date is used. A null or empty table leaves LastSettime null.
            DataTable earlysettlement = _localSettlementservice.GetEarlySettlementDate();
            if (earlysettlement != null && earlysettlement.Rows.Count > 0)
                ClientConfig.Current.LastSettime = earlysettlement.Rows[0]["dt_date"].TryDateTime();
            else
                ClientConfig.Current.LastSettime = null;

            ClientConfig.Current.SaleMode = "POS";
            ClientConfig.Current.ApplicationTitle = ClientConfig.Current.ProductName + "自助点餐";
            Logger.AutoOrderLog($"【Auto InitConfigValue 002】");
            // The result is cast with "as", so both a missing setting and one of another type
            // become null and fall back to a fresh AutoSetting.
            _autoSetting = ClientConfig.Current.GetLocalSetting(_autoSetting.LocalSettingName) as AutoSetting;
            if (_autoSetting == null)
            {
                Logger.AutoOrderLog($"【Auto InitConfigValue 003】初始化AutoSetting获取失败，初始化一个空对象！");
                _autoSetting = new AutoSetting();
            }

            // 判断菜品是否分单
            string isSplitDish = IniFileHelper.GetLocalSysParam("para", "issplitdish", "0",
                Application.StartupPath + "\\Data\\HidePara.ini");
            // Any value other than "1", including the "0" default for a missing key, is stored as
            // "0". Later checks therefore only compare against "1".
            if (isSplitDish != "1")
            {
                isSplitDish = "0";//未配置值的情况下
            }
            _autoSetting.IsSplitDish_PosPrint = isSplitDish;

            //如果 是菜品分单状态，判断POS是否 打印类型名称
            if (_autoSetting.IsSplitDish_PosPrint == "1")
            {
                // Read only when dish splitting is on. Otherwise IsPrintDishTypeName_PosPrint
                // keeps whatever value the loaded setting carried.
                string isPrintDishTypeName = IniFileHelper.GetLocalSysParam("para", "isPrintDishTypeName", "0",
                    Application.StartupPath + "\\Data\\HidePara.ini");
                if (isPrintDishTypeName != "1")
                {
                    isPrintDishTypeName = "0";
                }
                _autoSetting.IsPrintDishTypeName_PosPrint = isPrintDishTypeName;
            }
            // 如果 是菜品分单状态，判断POS是否 类型的名称 打大字体
            if (_autoSetting.IsPrintDishTypeName_PosPrint == "1")
            {
                // Unlike the other two flags, this one defaults to "1" when the key is missing.
                // For example, if splitting is on and the only key set is isPrintDishTypeName=1,
                // big-font printing ends up "1".
                string isBigFontPrintDishTypeName = IniFileHelper.GetLocalSysParam("para", "isBigFontPrintDishTypeName", "1",
                    Application.StartupPath + "\\Data\\HidePara.ini");
                if (isBigFontPrintDishTypeName != "1")
                {
                    isBigFontPrintDishTypeName = "0";
                }
                _autoSetting.IsBigFontPrintDishTypeName_PosPrint = isBigFontPrintDishTypeName;
            }

            // 收银图片目录
            if (!Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dishphoto")))
            {
                // Ensures a dishphoto folder exists under the application base directory.
                Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dishphoto"));
            }

            // Registration is attempted only when online. Any exception is logged and startup
            // carries on.
            if (ClientConfig.Current.IsOnLine)
            {
                try
                {
                    IRegisterService registerservice = ServiceProxy.Create<IRegisterService>(ClientConfig.Current.ServerAddress);
                    string ret = string.Empty;

                    // The result in ret is not checked.
                    registerservice.UpdateClientInfo(	//通知中间件快到收银机运行信息
                            ClientConfig.Current.BranchNo,
                            ClientConfig.Current.PosNo,
                            ClientConfig.Current.Version,
                            ClientConfig.Current.ClientType,
                            Computer.Instance.IpAddress,
                            Computer.Instance.ComputerName,
                            string.Empty, ref ret);
                }
                catch (Exception ex)
                {
                    Logger.ErrorLog("【Auto InitConfigValue 004】上传自助注册信息异常!", ex);
                    Logger.AutoOrderLog($"【Auto InitConfigValue 004】初上传自助注册信息异常!原因：{ex.Message}");
                }
            }


            // =================刷脸初始化，进入后init，不用再次init
            try
            {
                // An empty name and the value "无", which the else branch also writes back, both
                // leave face recognition off.
                if (!string.IsNullOrWhiteSpace(_autoSetting.WinFaceDeviceName) && _autoSetting.WinFaceDeviceName != "无")
                {
                    Logger.LogFaceManager($"[00 FaceManagerExWithPay] 自助大屏Init，刷脸设备初始化：{_autoSetting.WinFaceDeviceName}");
                    // 这里加载刷脸类型默认为设置类型进行刷脸设备初始化
                    FaceManagerExWithPay.Init();
                    // The flags are set only after Init returns. If Init throws, they keep their
                    // previous values and the error is just logged.
                    FaceContextServices.Current.WinHasInit = true;
                    FaceContextServices.Current.WinDeviceType = _autoSetting.WinFaceDeviceName;
                }
                else
                {
                    Logger.LogFaceManager($"[01 FaceManagerExWithPay] 自助大屏，未开启刷脸！");
                    FaceContextServices.Current.WinHasInit = false;
                    FaceContextServices.Current.WinDeviceType = "无";
                }
            }
            catch (Exception e)
            {
                Logger.ErrorLog($"[02 FaceManagerExWithPay] 自助大屏刷脸设备初始化时，发生异常！", e);
                Logger.LogFaceManager(e.ToString());
            }
        }

        public static void StartMain()
        {
        }

        public static void ShowLogin()
        {
            try
            {
                FrmScreenSaver frmscreensaver = new FrmScreenSaver();
                frmscreensaver.ShowDialog();
                // The whole process ends once the screen-saver dialog closes, so nothing after
                // ShowLogin runs on that path. Exceptions raised while building or showing the
                // form are logged and shown instead.
                System.Environment.Exit(0);
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog("登录时出现异常：" + ex.ToString());
                MessageBoxEX.Show("登录时出现异常：" + ex.Message);
            }
        }

        public static void ShowMain()
        {
            try
            {
                FrmMain frmMain = new FrmMain();
                // Blocks until the main form closes. Any exception is logged in full and only its
                // message is shown to the user.
                frmMain.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog("主界面出现异常：" + ex.ToString());
                MessageBoxEX.Show("主界面出现异常：" + ex.Message);
            }
        }



    }
}
