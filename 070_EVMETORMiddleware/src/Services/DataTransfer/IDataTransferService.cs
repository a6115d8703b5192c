/*
 * Declares the contract for moving data between a store and head office: download and upload of
 * DataItem records, bill status refresh, checkout reversal, transfer logs and sold-out uploads.
 * Download and Upload take the item by ref, so the implementation may replace or fill the caller's
 * DataItem.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Middleware.Models.DataTransfer;
using EVMETOR.Middleware.Models.Pos;
using System.Collections;

namespace EVMETOR.Middleware.Services.DataTransfer
{
    public interface IDataTransferService
    {
        /// <summary>
        /// branchno defaults to an empty string, so a call may omit the store.
        /// </summary>
        DataTable Download(ref DataItem item, string branchno = "");

        // G: 如果处理过程中个别表格出错，定义错误表格出错数据的结构
        bool Upload(ref DataItem item, out Dictionary<string, List<string>> exceptionDic);

        bool UpdateDishTransState(string BranchNo);

        /// <summary>
        /// 刷新结账主表
        /// </summary>
        /// <param name="payNo">结账单号</param>
        /// <returns></returns>
        bool RefreshMasterStatus(string payNo,string billNo,string branchNo);

        bool ReturnCheckout(ReturnCheckoutModel model, string branchNo);
        string BackBillDataCheck(string nos, string branchno);


        /// <summary>
        /// 更新系统菜品最后传输时间
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="posNo">POS机号</param>
        /// <returns></returns>
        bool WriteUpLog(string branchNo,string posNo);

        /// <summary>
        /// Reports how many records went up through the out upCnt count, in addition to the bool
        /// result.
        /// </summary>
        bool Upload_selrofen_u_dish_warn(IList<DishWarnModel> dishWarnList, string branchNo, out int upCnt);

        //读取总部菜品表
        DataTable GetSysDishData();

        /// <summary>
        /// 营业日账单范围查询结账主表
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="dtOperdateBegin">营业日起</param>
        /// <param name="dtOperdateEnd">营业日止时间</param>
        /// <returns>结账勾选的账单列表</returns>
        List<DataItem> GetOrderMasterModelByBussinessDay(string branchNo,DateTime dtOperdateBegin,DateTime dtOperdateEnd);
    }
}
