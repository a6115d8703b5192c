using System;
using System.Data;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.DataTransfer;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.DataTransfer
{
    /// <summary>
    /// Contract for moving data between the branch and the server. Download and Upload take the
    /// DataItem by ref, so the implementation may change it in place.
    /// </summary>
    public interface IDataTransferService
    {
        /// <summary>
        /// 数据下载
        /// </summary>
        /// <param name="item">下载实体</param>
        /// <param name="branchno">门店编号，满足客用机连接多门店的情况</param>
        /// <returns>下载数据</returns>
        DataTable Download(ref DataItem item, string branchno = "");

        /// <summary>
        /// 数据上传
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool Upload(ref DataItem item, out Dictionary<string, List<string>> exceptionDic);

        /// <summary>
        /// 更新菜品档案传输状态
        /// </summary>
        /// <param name="BranchNo">门店编号</param>
        /// <returns>更新菜品档案传输状态</returns>
        bool UpdateDishTransState(string BranchNo);

        /// <summary>
        /// 支付成功后，更新支付主表信息
        /// </summary>
        /// <param name="payNo"></param>
        /// <param name="billNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool RefreshMasterStatus(string payNo, string billNo, string branchNo);

        /// <summary>
        /// 还台
        /// </summary>
        /// <param name="model"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool ReturnCheckout(ReturnCheckoutModel model, string branchNo);
        /// <summary>
        /// 离线补单，返回台账所涉及的单号是否已经存在
        /// </summary>
        /// <param name="nos">以逗号分隔的结账单号列表</param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        string BackBillDataCheck(string nos, string branchno);
        /// <summary>
        /// 写上位机交班日志
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posNo"></param>
        /// <returns></returns>
        bool WriteUpLog(string branchNo, string posNo);
        /// <summary>
        /// 上传cybr_u_dish_warn表
        /// </summary>
        /// <param name="dishWarnList"></param>
        /// <param name="branchNo"></param>
        /// <param name="upCnt"></param>
        /// <returns></returns>
        bool Upload_selrofen_u_dish_warn(IList<DishWarnModel> dishWarnList, string branchNo, out int upCnt);

        /// <summary>
        /// 获取本地菜品数据 dt传输专用
        /// </summary>
        /// <returns></returns>
        DataTable GetSysDishData();

        #region 系统服务调用dt 传输
        /// <summary>
        /// 获取账单信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dtOperdateBegin"></param>
        /// <param name="dtOperdateEnd"></param>
        /// <returns></returns>
        List<DataItem> GetOrderMasterModelByBussinessDay(string branchNo, DateTime dtOperdateBegin, DateTime dtOperdateEnd);

        #endregion
    }
}
