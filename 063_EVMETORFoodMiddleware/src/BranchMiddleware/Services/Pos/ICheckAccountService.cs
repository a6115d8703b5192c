using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Model;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// 对账服务接口
    /// </summary>
    public interface ICheckAccountService
    {
        /// <summary>
        /// 获取指定业务日的日期范围
        /// </summary>
        /// <returns></returns>
        Dictionary<string, DateTime> GetBusinessDateRange(DateTime dTime,string branchNo);

        /// <summary>
        /// 获取微信支付流水
        /// </summary>
        /// <param name="dTime">业务日</param>
        /// <returns></returns>
        List<SystemOrderData> GetWxOrder(DateTime dTime, string branchNo);

        /// <summary>
        /// 根据时间段获取支付宝支付流水
        /// </summary>
        /// <param name="dTime">业务日</param>
        /// <returns></returns>
        List<SystemOrderData> GetAliPayOrder(DateTime dTime, string branchNo);

        /// <summary>
        /// 根据时间段获取银行卡账单数据
        /// </summary>
        /// <param name="dtBegin">时间段-起始</param>
        /// <param name="dtEnd">时间段-结束</param>
        /// <returns></returns>
        List<SystemOrderData> GetBankCardOrder(DateTime dtBegin, DateTime dtEnd, string branchNo);

        /// <summary>
        /// 获取指定业务日的现金账单数据
        /// </summary>
        /// <param name="dTime">业务日</param>
        /// <returns></returns>
        decimal GetCashOrder(DateTime dTime, string branchNo);

        /// <summary>
        /// 上传移动支付数据（文件读取的数据）
        /// </summary>
        /// <param name="platformPaymentMasters"></param>
        /// <param name="mobilePaymentDetails"></param>
        void UpLoadMobilePaymentData(List<PlatformPaymentMaster> platformPaymentMasters, List<MobilePaymentDetail> mobilePaymentDetails);

        /// <summary>
        /// 查看当前业务日是否已经核对
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        bool CheckDepositReceipt(DateTime dt);

        /// <summary>
        /// 保存现金存款结算单数据
        /// </summary>
        /// <param name="model">现金结算单基本信息</param>
        void UpLoadDepositReceipt(DepositReceiptInfo model);

        /// <summary>
        /// 上传银行卡账单明细数据
        /// </summary>
        /// <param name="platformPaymentMasters">支付流水账单</param>
        /// <param name="unionPayDetails">账单明细数据</param>
        void UpLoadUnionPaymentData(List<PlatformPaymentMaster> platformPaymentMasters, List<UnionPayDetail> unionPayDetails);

        /// <summary>
        /// 读取图片识别API申请信息
        /// </summary>
        /// <param name="apiKey"></param>
        /// <param name="secretKey"></param>
        void GetImageRecognitionSetting(out string apiKey, out string secretKey);
        /// <summary>
        /// 检查门店是否停业状态或者未开门
        /// </summary>
        /// <param name="branch_no">门店编号</param>
        /// <returns>IGenTicket接口插入电子卡券表使用，返回值：true 停业状态 false 未领取营业或者正在解活状态</returns>
        bool CheckBranchOpen(string branch_no);
    }
}
