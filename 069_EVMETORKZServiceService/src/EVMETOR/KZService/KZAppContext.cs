/*
 * Wraps the Bootup service in static calls and holds shared static state: the registration and
 * activation flags, the branch, and the operator. InitConfigValue registers the executing
 * assembly, reads a WSTest flag from Data\HidePara.ini under the startup path, and initialises
 * Bootup with it. It then sets the product and records activation. The other methods pass start,
 * stop, shop code, the config screen and data upload straight to Bootup.
 */
using JalviNo.Dinner.KZClient;
using EVMETOR.Core.Utils;
using System;
using System.Windows.Forms;
using System.Reflection;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Sys;
using System.IO;

namespace EVMETOR.KZService
{
    /// <summary>
    /// 客至服务部分
    /// </summary>
    public class KZAppContext
    {
        /// <summary>
        /// 是否已经注册
        /// </summary>
        public static bool IsRegist { get; set; }

        /// <summary>
        /// 分店信息
        /// </summary>
        public static SysCompanyModel BranchInfo { get; set; }

        /// <summary>
        /// 收银员信息
        /// </summary>
        public static OperatorModel Operator { get; set; }

        /// <summary>
        ///  是否已激活
        /// </summary>
        public static bool IsActice { get; set; }

        /// <summary>
        /// 初始化系统参数
        /// </summary>
        public static void InitConfigValue()
        {
            
            Bootup.SetServiceAssembly(Assembly.GetExecutingAssembly());
            // The default stays "true" when the ini file is missing, so Bootup.Init then receives
            // false.
            string WSTestStr = "true";
            // A missing file is created with WSTest set to "true". Otherwise the stored value is
            // read, with "true" as the fallback.
            if (!File.Exists(Application.StartupPath + @"\Data\HidePara.ini"))
            {
                EVMETOR.Core.Utils.IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + @"\Data\HidePara.ini");
            }
            else
            {
                WSTestStr = EVMETOR.Core.Utils.IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + @"\Data\HidePara.ini");
                
            }
            // Init gets true only when the value equals "false" ignoring case. For example,
            // "FALSE" gives true, while "true" or "0" gives false.
            Bootup.Init(WSTestStr.ToLower() == "false");
            Bootup.SetProduct(Bootup.ProductCode.TianZi, "");
            // IsRegist is set without any check, but IsActice depends on whether Bootup finds an
            // existing config.
            IsRegist = true;
            IsActice = Bootup.ExistConfig();
        }

        /// <summary>
        /// 设置餐厅code
        /// </summary>
        /// <param name="shopCode"></param>
        public static void SetkzShopCode(string shopCode)
        {
            Bootup.SetkzShopCode(shopCode);
        }

        /// <summary>
        /// 初始化分店、用户信息
        /// </summary>
        /// <param name="_branchModel"></param>
        /// <param name="_operModel"></param>
        public static void InitBranch(SysCompanyModel _branchModel, OperatorModel _operModel)
        {
            // A null argument keeps the previously stored value, so either field can be updated on
            // its own.
            if (_branchModel != null)
            {
                BranchInfo = _branchModel;
            }
            if (_operModel != null)
            {
                Operator = _operModel;
            }
        }

        /// <summary>
        /// 启动客至服务
        /// </summary>
        /// <returns></returns>
        public static bool StartBus()
        {
            bool bRet = false;            
            try
            {
                // Exceptions are logged and turned into a false result instead of reaching the
                // caller.
                bRet = Bootup.Start(false);
            }
            catch (Exception ex)
            {
                EVMETOR.Middleware.Logger.Error("客至服务启动失败:" + ex.ToString());
            }
           
            return bRet;
        }

        /// <summary>
        /// 关闭客至服务
        /// </summary>
        /// <returns></returns>
        public static bool StopBus()
        {
            Bootup.Close();
            // The result is true whenever Close returns, and exceptions from Close are not caught.
            return true;
        }

        /// <summary>
        /// 显示客至查询统计界面
        /// </summary>
        /// <param name="f"></param>
        public static void ShowMain(Form f)
        {
            Bootup.ShowConfig(f);
        }
        /// <summary>
        /// 自动上传数据
        /// </summary>
        public static void AutoUploadData()
        {
            Bootup.NORVANIXKeZhiUploadData();
            
        }

    }
}
