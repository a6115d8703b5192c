using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 商户对账销售明细实体类
    /// </summary>
    [Serializable]
    public class PlazaBranchBusinessDataModel
    {
        #region Model
        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 营业点名称
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string MemberNo { get; set; }
        /// <summary>
        /// 卡支付金额
        /// </summary>
        public decimal CardAmount { get; set; }
        /// <summary>
        /// 现金支付金额
        /// </summary>
        public decimal CashAmount { get; set; }
        /// <summary>
        /// 其它支付
        /// </summary>
        public decimal OtherAmount { get; set; }
        /// <summary>
        /// 成本
        /// </summary>
        public decimal Cost { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal Discount { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal PresentAmount { get; set; }
        /// <summary>
        /// 免单金额
        /// </summary>
        public decimal FreeAmount { get; set; }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal WipeAmount { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string OperName { get; set; }
        /// <summary>
        /// 结账日期
        /// </summary>
        public DateTime DtCheckout { get; set; }

        /// <summary>
        ///  抽成金额
        /// </summary>
        public decimal CommissionAmt { get; set; }

        /// <summary>
        ///  抽成提取比例
        /// </summary>
        public decimal NoCommissionAmt { get; set; }

        /// <summary>
        ///  代收金额
        /// </summary>
        public decimal ActingCollectAmt { get; set; }

        #endregion
    }
}
