/*
 * Wraps the iPad download-detail data access for callers in the client. Every method creates a new
 * IpadDownDetailDao, passes its arguments through, and returns the dao's SQLResult unchanged, so
 * no state is kept between calls. One Select overload builds its own query and takes the tenant
 * from the logged-in operator. Getversion reads the configured client version and does not touch
 * the dao. Data errors and the meaning of returned codes come from the dao.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 统一中间件(详细)查询主程序
    /// </summary>
    public class IpadDownDetailProxy : WebBaseMobileShopProxy
    {
        public SQLResult<IpadDownDetailReturnData> SelectById(IpadDownDetailQuery _ipadDownDetailQuery)
        {
            // The dao is created fresh for this call and then dropped, and its result, including
            // any ErrMessage, is returned as is.
            return new IpadDownDetailDao().SelectById(_ipadDownDetailQuery);
        }

        public SQLResult<List<IpadDownDetailReturnData>> Select(IpadDownDetailQuery _ipadDownDetailQuery)
        {
            return new IpadDownDetailDao().Select(_ipadDownDetailQuery);
        }


        /// <summary>
        /// Unlike the overload above, this one fills TenantId from the current login instead of
        /// taking it from the caller, so it can only be used after an operator has logged in.
        /// </summary>
        public SQLResult<List<IpadDownDetailReturnData>> Select(string ipadUId, string type)
        {
            var query = new IpadDownDetailQuery();
            var dao = new IpadDownDetailDao();
            // Reading LoginData here fails if no operator data is loaded, because the chain is
            // dereferenced without checks.
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.iPadUid = ipadUId;
            query.type = type;
            return dao.Select(query);
        }

        public string Getversion()
        {
            // Comes from configuration, not from the database, so it works even when the dao layer
            // is unavailable.
            return SysConfig.Version;
        }

        public SQLResult<List<IpadDownDetailData>> InsertBatch(List<IpadDownDetailData> _IpadDownDetaillist)
        {
            // The list is handed to the dao in one call, and whatever the dao reports for the
            // batch is returned unchanged.
            return new IpadDownDetailDao().InsertBatch(_IpadDownDetaillist);
        }

        public SQLResult<IpadDownDetailData> Insert(IpadDownDetailData _ipadDownDetailData)
        {
            return new IpadDownDetailDao().Insert(_ipadDownDetailData);
        }

        public SQLResult<IpadDownDetailData> Update(IpadDownDetailData _ipadDownDetailData)
        {
            return new IpadDownDetailDao().Update(_ipadDownDetailData);
        }

        public SQLResult<IpadDownDetailData> Delete(IpadDownDetailData _ipadDownDetailData)
        {
            return new IpadDownDetailDao().Delete(_ipadDownDetailData);
        }

        /// <summary>
        /// 获取ipad使用模式(1.底下菜单都不显示 2.显示单店语音点 3.显示语音点餐 4.全显示)
        /// </summary>
        /// <returns>0异常</returns>
        public SQLResult<int> GetIntType(string deviceId, long TenantId)
        {
            // Both arguments go to the dao unchanged, and the mode value and the zero-on-error
            // convention described above are produced there.
            return new IpadDownDetailDao().GetIntType(deviceId, TenantId);
        }

        /// <summary>
        /// 获取ipad默认序列号显示(第一级)
        /// </summary>
        /// <returns></returns>
        public SQLResult<string> GetSingseriesno(string deviceId, long TenantId)
        {
            return new IpadDownDetailDao().GetSingseriesno(deviceId, TenantId);
        }

        /// <summary>
        /// 获取指定模式或显示模式为1显示的序列号
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="displayMode">打印模式(0点餐菜数量,1点餐小票点餐顺序)</param>
        /// <param name="Tenantid"></param>
        /// <returns></returns>
        public SQLResult<List<IpadDownDetailReturnData>> Getseriesno(string deviceId, int displayMode, long Tenantid)
        {
            // The selection rule in the summary, a given mode or display mode 1, is applied by the
            // dao and not here.
            return new IpadDownDetailDao().Getseriesno(deviceId, displayMode, Tenantid);
        }
    }
}
