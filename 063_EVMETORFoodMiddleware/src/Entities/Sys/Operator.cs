using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// 操作员
    /// </summary>
    [Serializable]
    public class Operator : BaseEntity
    {
        /// <summary>
        /// 操作员代码
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public virtual string OperatorName { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public virtual string Password { get; set; }

        /// <summary>
        /// 折扣(1:1折)
        /// </summary>
        public virtual int? Discount { get; set; }

        /// <summary>
        /// 普通单退货权限
        /// </summary>
        public virtual string RefundMode { get; set; }

        /// <summary>
        /// 最大退货金额
        /// </summary>
        public virtual decimal? RefundAmt { get; set; }

        /// <summary>
        /// 免送权限
        /// </summary>
        public virtual string FreeMode { get; set; }

        /// <summary>
        /// 最大免送额
        /// </summary>
        public virtual decimal? Free { get; set; }

        /// <summary>
        /// 赠送权限
        /// </summary>
        public virtual string PresentMode { get; set; }

        /// <summary>
        /// 最大赠送额
        /// </summary>
        public virtual decimal? Present { get; set; }

        /// <summary>
        /// 退货上报比例
        /// </summary>
        public virtual int? ReportRate { get; set; }

        /// <summary>
        /// 材料价是否显示
        /// </summary>
        public virtual string MaterialPriceFlag { get; set; }

        /// <summary>
        /// 是否导出
        /// </summary>
        public virtual string Export { get; set; }

        /// <summary>
        /// Stored in int_discount_free and may be null.
        /// </summary>
        public virtual int? DiscountFree { get; set; }

        /// <summary>
        /// Stored in ch_half_num as a single character and may be null.
        /// </summary>
        public virtual string HalfNum { get; set; }

        /// <summary>
        /// Stored in vch_cardid, up to 15 characters, and may be null.
        /// </summary>
        public virtual string Cardid { get; set; }

        /// <summary>
        /// 连锁价调整
        /// </summary>
        public virtual decimal? Dcbac { get; set; }

        /// <summary>
        /// 角色
        /// </summary>
        public virtual string OperRoleNo { get; set; }

        /// <summary>
        /// 库存帐面调整权限
        /// </summary>
        public virtual string ModifyStockPrice { get; set; }

        /// <summary>
        /// 本部数据权限
        /// </summary>
        public virtual string HomeDataAuth { get; set; }
        /// <summary>
        /// 调整价格权限
        /// </summary>
        public virtual string ModifyTransPrice { get; set; }
        /// <summary>
        /// 显示调拨价权限
        /// </summary>
        public virtual string DisplayTransPrice { get; set; }
        /// <summary>
        /// 显示价权限
        /// </summary>
        public virtual string DisplayInpriceFlag { get; set; }
        /// <summary>
        /// 商学院ID
        /// </summary>
        public virtual string Sxid { get; set; }
        /// <summary>
        /// 多门店数据权限
        /// </summary>
        public virtual string AllBranchData { get; set; }

        /// <summary>
        /// 首页
        /// </summary>
        public virtual int? HomePage { get; set; }
    }
}
