/*
 * Gives callers access to scan-code iPad registration records by handing each call to
 * IpadRegiserInfoDao and returning its SQLResult unchanged. Each data method builds a new dao, so
 * no state is kept between calls. The parameterless Select limits the query to the logged-in
 * operator's tenant. GetTenantCode builds a tenant-plus-branch code from the same login data, so
 * both need SysEnvironment.LoginData to be filled first.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 扫码iPad登记信息
    /// </summary>
    public class IpadRegisterInfoProxy : WebBaseMobileShopProxy
    {
        public IpadRegisterInfoProxy()
        {
        }


        /// <summary>
        /// 根据ID查询扫码iPad登记信息
        /// </summary>
        /// <param name="_ipadRegisterInfoQuery"></param>
        /// <returns></returns>
        public SQLResult<IpadRegisterInfoData> SelectById(IpadRegisterInfoQuery _ipadRegisterInfoQuery)
        {
            // No exception handling is done here, so anything the dao throws reaches the caller;
            // the same holds for every data method below.
            return new IpadRegiserInfoDao().SelectById(_ipadRegisterInfoQuery);
        }

        /// <summary>
        /// 查询扫码iPad登记信息列表
        /// </summary>
        /// <param name="_ipadRegisterInfoQuery"></param>
        /// <returns></returns>
        public SQLResult<List<IpadRegisterInfoData>> Select(IpadRegisterInfoQuery _ipadRegisterInfoQuery)
        {
            return new IpadRegiserInfoDao().Select(_ipadRegisterInfoQuery);
        }


        /// <summary>
        /// 查询扫码iPad登记信息列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<IpadRegisterInfoData>> Select()
        {
            IpadRegisterInfoQuery query = new IpadRegisterInfoQuery();
            IpadRegiserInfoDao dao = new IpadRegiserInfoDao();
            // Only TenantId is set, so every record of the current tenant matches and the other
            // query fields keep their defaults; a null LoginData or OperatorData throws here.
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            return dao.Select(query);
        }

        /// <summary>
        /// 查询当前服务器的程序版本
        /// </summary>
        /// <returns></returns>
        public string Getversion()
        {
            // Returns SysConfig.Version as it stands in this process; no request is sent here.
            return SysConfig.Version;
        }

        /// <summary>
        /// 获取当前的租户号+门店号
        /// </summary>
        /// <returns></returns>
        public string GetTenantCode()
        {
            // Branch code "888" adds nothing: tenant "T01" with branch "888" gives "T01", while
            // branch "002" gives "T01002".
            return SysEnvironment.LoginData.OperatorData.TenantCode + (SysEnvironment.LoginData.OperatorData.BranchCode == "888" ? "" : SysEnvironment.LoginData.OperatorData.BranchCode);
        }

        /// <summary>
        /// 批量插入扫码iPad登记信息
        /// </summary>
        /// <param name="_IpadRegisterInfolist"></param>
        /// <returns></returns>
        public SQLResult<List<IpadRegisterInfoData>> InsertBatch(List<IpadRegisterInfoData> _IpadRegisterInfolist)
        {
            // The whole list goes to the dao as one batch; no checks on the list are made here.
            return new IpadRegiserInfoDao().InsertBatch(_IpadRegisterInfolist);
        }

        /// <summary>
        /// 新增扫码iPad登记信息
        /// </summary>
        /// <param name="_ipadRegisterInfoData"></param>
        /// <returns></returns>
        public SQLResult<IpadRegisterInfoData> Insert(IpadRegisterInfoData _ipadRegisterInfoData)
        {
            return new IpadRegiserInfoDao().Insert(_ipadRegisterInfoData);
        }

        /// <summary>
        /// 更新扫码iPad登记信息
        /// </summary>
        /// <param name="_ipadRegisterInfoData"></param>
        /// <returns></returns>
        public SQLResult<IpadRegisterInfoData> Update(IpadRegisterInfoData _ipadRegisterInfoData)
        {
            return new IpadRegiserInfoDao().Update(_ipadRegisterInfoData);
        }

        /// <summary>
        /// 删除扫码iPad登记信息
        /// </summary>
        /// <param name="_ipadRegisterInfoData"></param>
        /// <returns></returns>
        public SQLResult<IpadRegisterInfoData> Delete(IpadRegisterInfoData _ipadRegisterInfoData)
        {
            return new IpadRegiserInfoDao().Delete(_ipadRegisterInfoData);
        }
    }

}
