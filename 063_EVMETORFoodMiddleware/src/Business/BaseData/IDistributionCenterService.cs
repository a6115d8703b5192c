using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Core;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 配送中心服务接口
    /// </summary>
    public interface IDistributionCenterService
    {
        /// <summary>
        /// 根据查询条件获取配送中心信息
        /// </summary>
        /// <param name="request">请求数据</param>
        /// <returns></returns>
        object GetDcList(WebRequestModel request);
        /// <summary>
        /// 获取全部配送中心信息
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.IList<DistributionCenterModel> GetAll();
        /// <summary>
        /// 验证配送中心是否超出最大值
        /// </summary>
        /// <returns></returns>
        bool CheckDcListIsMore();
        /// <summary>
        /// 根据配送中心编码获取配送中心信息
        /// </summary>
        /// <param name="dcNo"></param>
        /// <returns></returns>
        DistributionCenterModel GetDcInfo(string dcNo);
        /// <summary>
        /// 根据配送中心编码获取配送中心信息
        /// </summary>
        /// <param name="dcNo"></param>
        /// <param name="dcTypeNo"></param>
        /// <returns></returns>
        DistributionCenterModel GetDcInfo(string dcNo, string dcTypeNo);
        /// <summary>
        /// 添加配送中心信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddDcInfo(DistributionCenterModel model);
        /// <summary>
        /// 修改配送中心信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyDcInfo(DistributionCenterModel model);
        /// <summary>
        /// 删除配送中心
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteDcInfo(DistributionCenterModel model);

        /// <summary>
        /// 获取配送中心列表数据
        /// </summary>
        /// <returns></returns>
        object GetDcLstData();

        /// <summary>
        /// 获取配送中心列表数据
        /// </summary>
        /// <returns></returns>
        object GetDcAllLstData();
        /// <summary>
        /// 获取配送中心列表数据
        /// </summary>
        /// <returns></returns>
        IList<CommonDataModel> GetDcenterList();
        /// <summary>
        /// 获取门店列表数据
        /// </summary>
        /// <returns></returns>
        IList<CommonDataModel> GetBranchList();
        /// <summary>
        /// 获取门店列表数据
        /// </summary>
        /// <returns></returns>
        object GetDcBranchLstData(WebRequestModel request);

        /// <summary>
        /// 获取仓库列表数据
        /// </summary>
        /// <returns></returns>
        object GetDcStorageLstData(WebRequestModel request);

        /// <summary>
        /// 获取配送中心或门店数据
        /// </summary>
        /// <param name="dcNo"></param>
        /// <param name="sheetType"></param>
        /// <returns></returns>
        object GetStockAndBranchData(string dcNo = "00", int sheetType = 0);

        /// <summary>
        /// 获取配送中心或门店数据
        /// </summary>
        /// <param name="dcNo"></param>
        /// <param name="sheetType"></param>
        /// <returns></returns>
        object GetStockAndBranchDataCurrentUser(string dcNo = "00", int sheetType = 0);

        /// <summary>
        /// 加盟省市列表
        /// </summary>
        /// <param name="keyWord"></param>
        /// <returns></returns>
        System.Data.DataTable GetFranchiseesList(string keyWord = "");
    }
}
