using EVMETOR.Middleware.Models.Model;
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 对账服务接口
    /// </summary>
    public interface ICheckAccountService
    {
        /// <summary>
        /// Returns named DateTime bounds of the business day that contains dTime; callers read the
        /// entries by key.
        /// </summary>
        Dictionary<string, DateTime> GetBusinessDateRange(DateTime dTime, string branchNo);

        /// <summary>
        /// 对账-获取微信订单（自有渠道数据、营销活动数据、退款数据）
        /// </summary>
        List<SystemOrderData> GetWxOrder(DateTime dTime, string branchNo);

        /// <summary>
        /// 对账-获取支付宝订单（自有渠道数据、营销活动数据、退款数据）
        /// </summary>
        List<SystemOrderData> GetAliPayOrder(DateTime dTime, string branchNo);

        /// <summary>
        /// Takes an explicit begin and end time, unlike the wallet queries, which take one dTime.
        /// </summary>
        List<SystemOrderData> GetBankCardOrder(DateTime dtBegin, DateTime dtEnd, string branchNo);

        /// <summary>
        /// 对账-获取现金订单（自有渠道数据、营销活动数据、退款数据）
        /// </summary>
        decimal GetCashOrder(DateTime dTime, string branchNo);

        /// <summary>
        /// 上传移动支付数据
        /// </summary>
        /// <param name="platformPaymentMasters">平台统一主单</param>
        /// <param name="mobilePaymentDetails">平台统一移动支付明细</param>
        void UpLoadMobilePaymentData(List<PlatformPaymentMaster> platformPaymentMasters, List<MobilePaymentDetail> mobilePaymentDetails);

        /// <summary>
        /// 检查传输过的押金小票
        /// </summary>
        bool CheckDepositReceipt(DateTime dt);

        /// <summary>
        /// 上传营销活动的押金小票
        /// </summary>
        void UpLoadDepositReceipt(DepositReceiptInfo model);

        /// <summary>
        /// Uploads union pay details under the same platform master list used for mobile payments.
        /// </summary>
        void UpLoadUnionPaymentData(List<PlatformPaymentMaster> platformPaymentMasters, List<UnionPayDetail> unionPayDetails);


        /// <summary>
        /// 获取图像识别信息
        /// </summary>
        /// <param name="apiKey">key</param>
        /// <param name="secretKey">密钥</param>
        void GetImageRecognitionSetting(out string apiKey, out string secretKey);

        /// <summary>
        /// 获取门店是否存业
        /// </summary>
        /// <param name="branch_no">门店编号</param>
        /// <returns></returns>
        bool CheckBranchOpen(string branch_no);
    }
}
