/*
 * Records which POS client logged in, keeping one row per tenant, device id and client type.
 * Insert derives a client type from the login kind, and for kind "0" it requires a registered
 * mobile device. It then reads the start-screen and master-POS settings and fills an
 * IpadPosClients entity from the logged-in operator and the machine. Finally it either updates the
 * existing row, raising the login count and the highest version seen, or inserts a new row.
 * CompareVersion supplies the version ordering. SelectById, Update and Delete pass straight
 * through to a new IpadPosClientsDao each call.
 */
using EasyConfig;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 移动端pos设备
    /// </summary>
    public class WebPosClientsProxy
    {
        public WebPosClientsProxy()
        { }
        /// <summary>
        /// 根据pos的全局唯一主键查询单条保存的移动pos信息记录
        /// </summary>
        /// <param name="_ipadPosClients">pos的全局唯一主键查询辅助对象</param>
        /// <returns>符合条件的单条记录</returns>
        public SQLResult<IpadPosClients> SelectById(IpadPosClientsQuery _ipadPosClients)
        {
            var result = new IpadPosClientsDao().SelectById(_ipadPosClients);
            return result;
        }

        /// <summary>
        /// 登录时，保存登录的pos信息
        /// 采集方式改为插入时 采集信息
        /// </summary>
        /// <param name="LoginId">登录操作员编号</param>
        /// <param name="uuid">设备唯一键</param>
        /// <param name="version">客户端版本号</param>
        /// <param name="loginkind">登录类型</param>
        /// <returns>保存是否成功的结果值</returns>
        public SQLResult<IpadPosClients> Insert(string LoginId, string uuid, string version, string loginkind = "0")
        {
            var result = new SQLResult<IpadPosClients>();
            //移动pos设备对象                                
            var _ipadPosClients = new IpadPosClients();
            //移动pos设备业务类
            var posclientsdao = new IpadPosClientsDao();

            var clienttype = string.Empty;
            var ipadXmData = new IpadRegisterInfoData();
            // Kind "0" is the only kind that must match a registered device; an unknown uuid ends
            // the call before anything is saved.
            if (loginkind == "0")
            {
                var ipadregisterinfo = new IpadRegisterInfoProxy();
                var ipadregisterinfodetail = new IpadRegisterInfoQuery();
                ipadregisterinfodetail.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                ipadregisterinfodetail.iPadUid = uuid;
                ipadXmData = ipadregisterinfo.SelectById(ipadregisterinfodetail).Data;//移登记设备数据
                if (ipadXmData == null)
                    return new SQLResult<IpadPosClients>() { ErrMessage = "没有对应的移动POS" };
                clienttype = ipadXmData.devType;


                var logindetail = new LoginProxy();
                // Passes "1" when the registered device type is exactly "EPos" and "2" for any
                // other type.
                logindetail.ControlCashView(SysEnvironment.LoginData.OperatorData.TenantCode
                    , SysEnvironment.LoginData.OperatorData.UserName
                    , SysEnvironment.LoginData.OperatorData.BranchCode
                    , ipadXmData.iPadUid
                    , ipadXmData.devType == "EPos" ? "1" : "2"
                    );

            }
            else if (loginkind == "2")
            {
                clienttype = "自助终端";
            }
            else if (loginkind == "3")
            {
                clienttype = "出品";
            }
            else
            {
                // Any kind other than "0", "2" or "3", including "1" or null, is recorded as a PC
                // client.
                clienttype = "PC";
            }
            //启动界面
            byte businessType = 0;//0销售，1快餐，2堂吃销售
            // "saleFast" gives business type 1, "saleDesk" gives 2, and any other value gives 0;
            // the match is case-sensitive.
            string startMainMenuItem = SystemParamTool.GetValue("startMainMenuItem", "saleDefault");
            if (startMainMenuItem.Equals("saleFast"))//快餐
            {
                businessType = 1;
            }
            else if (startMainMenuItem.Equals("saleDesk"))//堂吃
            {
                businessType = 2;
            }
            else//销售界面
            {
                businessType = 0;
            }

            // masterPos is 1 only when IsLocalServer is "Y", and a MasterPoslogin value of "1"
            // forces it back to 0; a missing config chain counts as not "1".
            int masterPos = SQLiteSystemParamTool.GetValue("IsLocalServer", "N").Equals("Y") ? 1 : 0;
            //只要本机是主pos不是副pos，流水都是选择的ispos=0，因此本机必须为主pos
            //第三模块的业务逻辑必须改单机版SaleOrderQuery对象，将字段ispos设为0
            if (EasyConfigCy.Instance.Config?.environmentConfig?.MasterPoslogin == "1")
            {
                masterPos = 0;
            }
            //数据赋值
            if (loginkind == "0")
            {
                _ipadPosClients.Name = ipadXmData.iPadName;
                _ipadPosClients.OperatingSystem = "Android";
            }
            else
            {
                _ipadPosClients.Name = System.Environment.MachineName;
                _ipadPosClients.OperatingSystem = SysTool.GetOperatingSystemCaption();
                _ipadPosClients.CPU = SysTool.GetCentralProcessingUnit();
                _ipadPosClients.MemoryCapacity = SysTool.GetPhysicalMemoryCapacity();
                _ipadPosClients.ScreenResolution = SysTool.GetScreenResolution();
                _ipadPosClients.MasterPos = masterPos;
                _ipadPosClients.BusinessType = businessType;
            }

            _ipadPosClients.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _ipadPosClients.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            _ipadPosClients.CurrVerSion = version;
            // LoginId must be numeric: Convert.ToInt32 throws on other text and nothing here
            // catches it, while a null LoginId gives 0.
            _ipadPosClients.LastOperId = Convert.ToInt32(LoginId);
            _ipadPosClients.LastOperDate = System.DateTime.Now;
            _ipadPosClients.Guid = uuid;
            _ipadPosClients.ClientIP = SysTool.GetLocalIp();
            _ipadPosClients.ClientTypeName = clienttype;
            _ipadPosClients.Code = SysEnvironment.LoginData.OperatorData.ClientCode;

            //通过POS 唯一键查询是否有对应的数据记录
            var select = new IpadPosClientsQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                Guid = uuid,
                ClientTypeName = clienttype
            };
            var _ipadPosClientsSqlResult = posclientsdao.SelectById(select);

            //存在记录就更新登录记数 如果记录的最大版本好小于本次登录的版本号则也要更新
            if (_ipadPosClientsSqlResult.Data != null)
            {
                var maxVerSion = _ipadPosClientsSqlResult.Data.MaxVerSion;
                _ipadPosClients.LoginCount = _ipadPosClientsSqlResult.Data.LoginCount + 1;
                if (CompareVersion(version ?? "", maxVerSion ?? "") > 0)
                    maxVerSion = version;
                _ipadPosClients.MaxVerSion = maxVerSion;
                result = posclientsdao.Update(_ipadPosClients);
            }
            //不存在记录则新增
            else
            {
                // A new row starts at LoginCount 1, uses the sent version as both current and
                // highest, and records FirstLoginTime.
                _ipadPosClients.FirstLoginTime = System.DateTime.Now;
                _ipadPosClients.MaxVerSion = version;
                _ipadPosClients.LoginCount = 1;
                result = posclientsdao.Insert(_ipadPosClients);
            }
            return result;

        }

        /// <summary>
        /// Compares dot-separated versions part by part as integers and returns 1, -1 or 0. Only
        /// ver1's parts are walked, so "1.2" against "1.2.5" gives 0 while "1.2.5" against "1.2"
        /// gives 1. A non-integer part on either side at the current position gives -1.
        /// </summary>
        private int CompareVersion(string ver1, string ver2)
        {
            try
            {
                var arr1 = ver1.Split('.');
                var arr2 = ver2.Split('.');
                for (var i = 0; i < arr1.Length; i++)
                {
                    if (i >= arr2.Length)
                        return 1;   //第i位一样，但版本1的数字多
                    var n1 = 0;
                    var n2 = 0;
                    if (!int.TryParse(arr1[i], out n1)
                        || !int.TryParse(arr2[i], out n2))
                        return -1;  //第i位数字不一样，但无法转成数字
                    if (n1 > n2)
                        return 1;   //版本1大
                    if (n1 < n2)
                        return -1;  //版本2大
                }
            }
            catch
            {
            }
            // All of ver1's parts matching, or an exception swallowed above, ends here as 0.
            return 0;//版本1和2一样
        }

        /// <summary>
        /// 修改数据记录的方法
        /// </summary>
        /// <param name="_ipadPosClients">移动pos设备对象</param>
        /// <returns>返回保存结果值</returns>
        public SQLResult<IpadPosClients> Update(IpadPosClients _ipadPosClients)
        {
            var result = new IpadPosClientsDao().Update(_ipadPosClients);
            return result;
        }

        /// <summary>
        /// 删除移动pos记录的方法
        /// </summary>
        /// <param name="_ipadPosClients">移动pos记录对象</param>
        /// <returns>返回结果值</returns>
        public SQLResult<IpadPosClients> Delete(IpadPosClients _ipadPosClients)
        {
            var result = new IpadPosClientsDao().Delete(_ipadPosClients);
            return result;
        }
    }
}
