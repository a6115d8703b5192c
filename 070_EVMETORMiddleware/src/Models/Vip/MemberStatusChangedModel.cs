using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Vip
{
	[Serializable]
    /// <summary>
    /// MemberStatusChangedModel
    /// </summary>
    public class MemberStatusChangedModel
    {
        #region Model
        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 数字金额
        /// </summary>
        public virtual decimal Num_Amount { get; set; }

        /// <summary>
        /// 真实金额
        /// </summary>
        public virtual decimal Real_Amount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 依类型定义，1充值时门店编号2充值卡时VIP卡号
        /// </summary>
        public virtual decimal BaseData { get; set; }

        /// <summary>
        /// 付款方式编号
        /// </summary>
        public virtual string PayModelNo { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string Branchno1 { get; set; }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 是否小票打印（交接打印处理需单独处理打印区分）
        /// </summary>
        public bool IsPrint { get; set; }
        /// <summary>
        /// 支付方式
        /// 如果PayModelNo 没有值 这里不能为空
        /// </summary>
        public EVMETOR.Middleware.Models.BaseData.PayModeModel PayModel { get; set; }

        /// <summary>
        /// 积分（selectPointCanUse）
        /// </summary>
        public decimal Point { get; set; }

        /// <summary>
        /// 付款编号（PayNo）
        /// </summary>
        public string Payno { get; set; }
        /// <summary>
        /// 分享属性
        /// </summary>
        public virtual string ShareProperty { get; set; }
        /// <summary>
        /// UUID (客户台充值流水号)
        /// </summary>
        public string FlowNo_UUID { get; set; }
        /// <summary>
        /// Gift amount kept separately from Num_Amount and Real_Amount.
        /// </summary>
        public decimal giftAmount { get; set; }
        /// <summary>
        /// 会员退款是否退回原支付
        /// </summary>
        public bool MemberBackOri { get; set; }

        /// <summary>
        /// ch_type=3 积分赎回（卡类型）合并支付信息
        /// </summary>
        public List<CommonDataModel> PayList { get; set; }
        #endregion Model



        /// <summary>
        /// 支付门店ID
        /// </summary>
        public virtual string PayShopid { get; set; }
    }
}
