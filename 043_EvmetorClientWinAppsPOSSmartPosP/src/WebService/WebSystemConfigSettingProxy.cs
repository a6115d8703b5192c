/*
 * Manages mobile POS device registrations, per-device download detail rows and the mobile POS
 * pay-mode table for the tenant of the logged-in operator. Most methods read TenantId from
 * SysEnvironment.LoginData.OperatorData, so a login must exist before they are called. They build
 * a data or query object and return the proxy's SQLResult as it comes. TranfserPayModeData
 * rebuilds the mobile pay-mode table from the local pay modes. It reads the current rows, deletes
 * the tenant's rows, and then batch-inserts a regenerated list that marks a mode as POS-enabled
 * where an old row matched.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    public class WebSystemConfigSettingProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// These proxies are created once per instance and shared by the methods below, though
        /// DeleteIpadRegister and UpdateIpadRegister construct their own IpadRegisterInfoProxy.
        /// </summary>
        private readonly ItemProxy m_itemProxy = new ItemProxy();
        private readonly IpadRegisterInfoProxy m_ipadRegisterInfoProxy = new IpadRegisterInfoProxy();
        private readonly IpadDownDetailProxy m_ipadDownDetailProxy = new IpadDownDetailProxy();
        private readonly IpadmobilePospaymodeProxy m_ipadmobilePospaymodeProxy = new IpadmobilePospaymodeProxy();
        private readonly PayModeProxy m_payModeProxy = new PayModeProxy();
        public WebSystemConfigSettingProxy()
        {

        }

        /// <summary>
        /// Only TenantId and iPadUid are set, so the delete is keyed on tenant plus device uid.
        /// </summary>
        public SQLResult<IpadRegisterInfoData> DeleteIpadRegister(string ipaduid)
        {
            IpadRegisterInfoProxy proxy = new IpadRegisterInfoProxy();
            IpadRegisterInfoData data = new IpadRegisterInfoData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            data.iPadUid = ipaduid;
            return proxy.Delete(data);
        }

        /// <summary>
        /// Reads the existing registration first so its name can be copied into the update. When no
        /// record exists, it returns a result holding only ErrMessage and no update is sent.
        /// enableValue is written to hasRight unchanged.
        /// </summary>
        public SQLResult<IpadRegisterInfoData> UpdateIpadRegister(string ipaduid, string enableValue)
        {
            var record = m_ipadRegisterInfoProxy.SelectById(new IpadRegisterInfoQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId
                ,
                iPadUid = ipaduid
            }).Data;
            if (record == null)
            {
                return new SQLResult<IpadRegisterInfoData>()
                {
                    ErrMessage = "没有对应的移动POS"
                };
            }

            IpadRegisterInfoProxy proxy = new IpadRegisterInfoProxy();
            IpadRegisterInfoData data = new IpadRegisterInfoData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            data.iPadUid = ipaduid;
            data.hasRight = enableValue;
            data.iPadName = record.iPadName;//Sql中在更新是有时候是必填，占位
            return proxy.Update(data);
        }
        /// <summary>
        /// Follows the same lookup-then-update path as UpdateIpadRegister, but it writes Remark
        /// instead of hasRight and reuses the shared registration proxy.
        /// </summary>
        public SQLResult<IpadRegisterInfoData> UpdateIpadRegisterMark(string ipaduid, string remark)
        {
            var record = m_ipadRegisterInfoProxy.SelectById(new IpadRegisterInfoQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId
                ,
                iPadUid = ipaduid
            }).Data;
            if (record == null)
            {
                return new SQLResult<IpadRegisterInfoData>()
                {
                    ErrMessage = "没有对应的移动POS"
                };
            }

           
            IpadRegisterInfoProxy proxy = m_ipadRegisterInfoProxy;
            IpadRegisterInfoData data = new IpadRegisterInfoData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            data.iPadUid = ipaduid;
            data.iPadName = record.iPadName;//Sql中在更新是有时候是必填，占位
            data.Remark = remark;
            return proxy.Update(data);
        }

        /// <summary>
        /// No query object is passed, so no tenant filter is applied at this level.
        /// </summary>
        public SQLResult<List<IpadRegisterInfoData>> Select()
        {
            var result = m_ipadRegisterInfoProxy.Select();
            return result;
        }

        /// <summary>
        /// The uid and type go straight to the proxy. Unlike SelectById, no TenantId is supplied
        /// from here.
        /// </summary>
        public SQLResult<List<IpadDownDetailReturnData>> SelectSeries(string ipadUId,string type)
        {
            var result = m_ipadDownDetailProxy.Select(ipadUId, type);
            return result;
        }

        /// <summary>
        /// Builds a query from the current tenant, the device uid and the type string, then returns
        /// a single detail record.
        /// </summary>
        public SQLResult<IpadDownDetailReturnData> SelectById(string ipadUId,  string type)
        {
            var result = m_ipadDownDetailProxy.SelectById(new IpadDownDetailQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                                                                              iPadUid = ipadUId,
                                                                              type = type
            });
            return result;
        }

        /// <summary>
        /// Inserts one detail row for the device. no is stored as ch_seriesno and type as intType.
        /// </summary>
        public SQLResult<IpadDownDetailData> InsertIpadDownDetailData(string ipaduid,string no,int type)
        {
            IpadDownDetailProxy proxy = m_ipadDownDetailProxy;
            IpadDownDetailData data = new IpadDownDetailData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            data.iPadUid = ipaduid;
            data.ch_seriesno = no;
            data.intType = type;
            return proxy.Insert(data);
        }

        /// <summary>
        /// Only TenantId and iPadUid are filled in. No series number or type is set on the row
        /// passed to Delete.
        /// </summary>
        public SQLResult<IpadDownDetailData> DeleteIpadDownDetailData(string ipaduid)
        {
            IpadDownDetailProxy proxy = m_ipadDownDetailProxy;
            IpadDownDetailData data = new IpadDownDetailData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            data.iPadUid = ipaduid;
            return proxy.Delete(data);

        }

        /// <summary>
        /// The tenant id is looked up here and passed as a separate argument after the device id.
        /// The two methods below do the same.
        /// </summary>
        public SQLResult<int> GetIntType(string deviceId)
        {
            int tenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            return  m_ipadDownDetailProxy.GetIntType(deviceId, tenantId);
        }
        public SQLResult<string> GetSingseriesno(string deviceId)
        {
            int tenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            return m_ipadDownDetailProxy.GetSingseriesno(deviceId,tenantId);
        }
        public SQLResult<List<IpadDownDetailReturnData>> Getseriesno(string deviceId, int displayMode)
        {
            int tenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            return m_ipadDownDetailProxy.Getseriesno(deviceId, displayMode, tenantId);
        }

        /// <summary>
        /// Asks for rows whose ch_validflag and ch_validflag_pos are both "Y". TranfserPayModeData
        /// keeps this result as its backup of old rows.
        /// </summary>
        public SQLResult<List<IpadMobilePosPaymodeData>> GetallmobilePospaymode()
        {
            var result = m_ipadmobilePospaymodeProxy.Select(new IpadMobilePosPaymodeQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                ch_validflag = "Y",
                ch_validflag_pos = "Y"
            });
            return result;
        }

        /// <summary>
        /// Reads the same pay-mode table as a DataTable, filtered only by tenant.
        /// </summary>
        public SQLResult<DataTable> Getallpaymode()
        {
            return m_ipadmobilePospaymodeProxy.SelectTable(new IpadMobilePosPaymodeQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId
            });
        }

        /// <summary>
        /// Local pay modes are queried for the current tenant with IsDisabled set to "1".
        /// TranfserPayModeData rebuilds the mobile table from this list.
        /// </summary>
        public SQLResult<List<PayModeData>> GetallLocalPaymode()
        {
            return m_payModeProxy.Select(new PayModeQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId
                ,
                IsDisabled = "1"
            });
        }

        /// <summary>
        /// Only TenantId is set on the row passed to Delete.
        /// </summary>
        public SQLResult<IpadMobilePosPaymodeData> deleteMobilPayment()
        {
            IpadMobilePosPaymodeData data = new IpadMobilePosPaymodeData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            return m_ipadmobilePospaymodeProxy.Delete(data);
        }

        /// <summary>
        /// The old rows must be read before deleteMobilPayment runs. Otherwise oldData would never
        /// match, and every mode except SXP and CAS would be written with ch_validflag_pos "N".
        /// </summary>
        public void TranfserPayModeData()
        {
            //备份老数据
            var oldPayTable = GetallmobilePospaymode().Data;
            //删除老数据
            deleteMobilPayment();
            //筛选新数据重写表
            List<IpadMobilePosPaymodeData> newPayTable = new List<IpadMobilePosPaymodeData>();
            // Local modes are handled one by one and appended in list order. Codes in the
            // exclusion list below get no row in the rebuilt table.
            GetallLocalPaymode().Data.ForEach((x) =>
            {
                //顺序需要一致所以需要逐条处理
                if (x.PayModeCode != "SXP_ALI"
                    && x.PayModeCode != "SXP_WX"
                    && x.PayModeCode != "SXP_UNIONPAY"
                    && x.PayModeCode != "SAV"
                    && x.PayModeCode != "GZK"
                    && x.PayModeCode != "MIANDAN"
                    && x.PayModeCode != "SSWR"
                    && x.PayModeCode != "COU"
                    && x.PayModeCode != "SCO"
                    && x.PayModeCode != "ODD"
                    && x.PayModeCode != "MEITUAN"
                    && x.PayModeCode != "ELEMEORDER"
                    && x.PayModeCode != "CANDAO"
                    && x.PayModeCode != "BT"
                    )
                {
                    // Old rows are matched by comparing ch_paymodeno against the mapped mode code,
                    // as it is written below. If nothing matches, FindAll returns an empty list, not
                    // null.
                    var oldData = oldPayTable.FindAll(old =>
                   {
                       // Maps the local code to the mobile code before comparing: SXP→ZU, ZFB→UU,
                       // WX→WP, CAS→00, and any other code stays the same. For example, a local WX
                       // matches an old row whose ch_paymodeno is WP. This mapping must stay
                       // identical to the one used for ch_paymodeno below, or old settings will
                       // not carry over.
                       return old.ch_paymodeno == (x.PayModeCode == "SXP" ? "ZU" : (x.PayModeCode == "ZFB" ? "UU" : (x.PayModeCode == "WX" ? "WP" : (x.PayModeCode == "CAS" ? "00" : x.PayModeCode))));
                   });

                    // Most fields are constants. ch_check is "Y" only for SXP and CAS.
                    // ch_validflag is "N" when IsDisabled is "1". ch_member copies
                    // IsCanApplyRecharge "Y". ch_validflag_pos is "Y" if an old row matched or the
                    // code is SXP or CAS. For example, ZFB with an old UU row gets "Y", while a
                    // code with no old row gets "N".
                    newPayTable.Add(new IpadMobilePosPaymodeData()
                    {
                        TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                        ch_paymodeno = x.PayModeCode == "SXP" ? "ZU" : (x.PayModeCode == "ZFB" ? "UU" : (x.PayModeCode == "WX" ? "WP" : (x.PayModeCode == "CAS" ? "00" : x.PayModeCode))),
                        vch_paymode = x.PayModeName,
                        ch_type = "6",
                        num_rate = x.CurrencyRate,
                        ch_shortcut = "",
                        num_maxface = 100,
                        ch_pointflag = "N",
                        ch_check = (x.PayModeCode == "SXP" || x.PayModeCode == "CAS") ? "Y" : "N",
                        ch_ticketno = "1",
                        ch_validflag = x.IsDisabled == "1" ? "N" : "Y",
                        ch_hang = "N",
                        ch_member = (x.IsCanApplyRecharge == "Y") ? "Y" : "N",
                        ch_bus = "N",
                        ch_incomeflag = "Y",
                        ch_ctrl = "",
                        ch_free = "Y",
                        ch_receivedflag = "Y",
                        ch_validflag_pos = (oldData != null && oldData.Count > 0) || (x.PayModeCode == "SXP" || x.PayModeCode == "CAS") ? "Y" : "N",
                    });
                }

            });
            //然后把新数据插进去写入包含了旧配置了数据
            m_ipadmobilePospaymodeProxy.InsertBatch(newPayTable);
        }
    }
    /// <summary>
    /// Plain property holder for a code, a name and a list of strings in timeArry. No behaviour is
    /// attached to it.
    /// </summary>
    public class ShiBie
    {
        public string code { get; set; }
        public string name { get; set; }
        public List<string> timeArry { get; set; }
    }
}
