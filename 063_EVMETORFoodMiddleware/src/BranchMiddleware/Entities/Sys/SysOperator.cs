using EVMETOR.Food.Branch.Core.Data;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// Serializable operator record holding cashier discount, comp, free-meal and price-edit
    /// permissions.
    /// </summary>
    [Serializable]
    public class SysOperator : BaseEntity
    {

        /// <summary>
        /// 操作员编码
        /// </summary>
        public virtual string VchOperID { get; set; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public virtual string VchOperator { get; set; }

        /// <summary>
        /// 系统密码
        /// </summary>
        public virtual string VchPassword { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public virtual int? IntDiscount { get; set; }

        /// <summary>
        /// 免单模式
        /// </summary>
        public virtual string ChFreeMode { get; set; }

        /// <summary>
        /// 免单限额
        /// </summary>
        public virtual decimal? NumFree { get; set; }

        /// <summary>
        /// 赠菜模式
        /// </summary>
        public virtual string ChPresentMode { get; set; }

        /// <summary>
        /// 赠菜限额
        /// </summary>
        public virtual decimal? NumPresent { get; set; }

        /// <summary>
        /// 销售返点比率
        /// </summary>
        public virtual int? IntReportRate { get; set; }

        /// <summary>
        /// 显示物料单价标准
        /// </summary>
        public virtual string DispMaterialPriceFlag { get; set; }

        /// <summary>
        /// 操作员状态(N禁止,Y正常)
        /// </summary>
        public virtual string ChExport { get; set; }

        /// <summary>
        /// 赠送优惠（Y:累加；N：不累加）
        /// </summary>
        public virtual int? IntDiscountFree { get; set; }

        /// <summary>
        /// 一半菜量是否扣减计价
        /// </summary>
        public virtual string ChHalfNum { get; set; }

        /// <summary>
        /// 卡会员编号
        /// </summary>
        public virtual string VchCardid { get; set; }

        /// <summary>
        /// DCB的上限金额
        /// </summary>
        public virtual decimal? NumDcbAc { get; set; }

        /// <summary>
        /// 操作员角色
        /// </summary>
        public virtual string ChOperRoleno { get; set; }

        /// <summary>
        /// 修改出品进价权限
        /// </summary>
        public virtual string ChModifyStockprice { get; set; }

        /// <summary>
        /// 修改出品单价权限
        /// </summary>
        public virtual string ChModifyTransprice { get; set; }

        /// <summary>
        /// Y显示出品单价,Ｎ不显示
        /// </summary>
        public virtual string DispInpriceFlag { get; set; }

        /// <summary>
        /// Y有权限,N无权限,C有修改权限
        /// </summary>
        public virtual string DisplayTransPrice { get; set; }

        /// <summary>
        /// SXID
        /// </summary>
        public virtual string Sxid { get; set; }

    }
}
