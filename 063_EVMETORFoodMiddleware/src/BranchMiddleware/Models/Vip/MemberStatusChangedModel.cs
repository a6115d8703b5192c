using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 充值或储值实体类
    /// </summary>
    [Serializable]	
    public class MemberStatusChangedModel
    {
        /// <summary>
        /// 直接充值R
        /// </summary>
		public virtual string Type{get;set;}
        /// <summary>
        /// 充值储值金额
        /// </summary>
		public virtual decimal Num_Amount{get;set;}
        /// <summary>
        /// 充值实收金额
        /// </summary>
		public virtual decimal Real_Amount{get;set;}
        /// <summary>
        /// 充值储值记录操作备注
        /// </summary>
		public virtual string Memo{get;set;}
        /// <summary>
        /// 充值储值记录基本数据
        /// </summary>
		public virtual decimal BaseData{get;set;}
        /// <summary>
        /// 储值方式PayMode
        /// </summary>
		public virtual string PayModelNo{get;set;}
        /// <summary>
        /// 储值次门店编号
        /// </summary>
		public virtual string Branchno{get;set;}
        /// <summary>
        /// 操作门店编号
        /// </summary>
		public virtual string Branchno1{get;set;}
        /// <summary>
        /// 操作员
        /// </summary>
		public virtual string OperID{get;set;}

        /// <summary>
        /// 是否打印小票
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public PayModeModel PayModel { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal Point { get; set; }
        /// <summary>
        /// 冲账单据
        /// </summary>
        public string Payno { get; set; }
        /// <summary>
        /// 区分跨区会员
        /// </summary>
        public virtual string ShareProperty { get; set; }
        /// <summary>
        /// 保证冲账时单号唯一
        /// </summary>
        public string FlowNo_UUID { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal giftAmount { get; set; }
        /// <summary>
        /// 会员冲账返回原资料(true返回原资料，false不返回原资料)
        /// </summary>
        public bool MemberBackOri { get; set; }

        /// <summary>
        /// 支付方式列表
        /// </summary>
        public List<CommonDataModel> PayList { get; set; }

        /// <summary>
        /// 支付门店ID
        /// </summary>
        public virtual string PayShopid { get; set; }
    }
}
