using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// 菜品调价单据生效分店
    /// </summary>
    [Serializable]
    public class DishPriceFlowBranchModel : BaseViewModel
    {
        /// <summary>
        /// 菜品调价单据单号
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 门店编号　
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 交易方式
        /// </summary>
        public virtual string Trans { get; set; }

        /// <summary>
        /// 菜品调价单据单号
        /// </summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 作用范围分店名称
        /// </summary>
        public virtual string BranchName { get; set; }
    }

    /// <summary>
    /// 菜品调价单据明细
    /// </summary>
    [Serializable]
    public class DishPriceFlowDetailModel : BaseViewModel
    {
        /// <summary>
        /// 菜品调价单据单号
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 菜品调价单据明细单号
        /// </summary>
        public virtual int Id { get; set; }


        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 堂吃价格
        /// </summary>
        public virtual decimal OldPrice1 { get; set; }
        /// <summary>
        /// 堂吃价格
        /// </summary>
        public virtual decimal NewPrice1 { get; set; }
        /// <summary>
        /// 会员价格
        /// </summary>
        public virtual decimal Old_M_Price1 { get; set; }

        /// <summary>
        /// 新会员价格
        /// </summary>
        public virtual decimal New_M_Price1 { get; set; }



        /// <summary>
        /// 交易方式
        /// </summary>
        public virtual string Trans { get; set; }
        /// <summary>
        /// 外卖价格
        /// </summary>
        public virtual decimal OldOutPrice1 { get; set; }
        /// <summary>
        /// 外卖价格
        /// </summary>
        public virtual decimal NewOutPrice1 { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 销售单位
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 生效时间
        /// </summary>
        public virtual DateTime EffectDate { get; set; }
    }

    /// <summary>
    /// 菜品调价单据主表
    /// </summary>
    [Serializable]
    public class DishPriceFlowMasterModel : BaseViewModel
    {
        /// <summary>
        /// 方式
        /// </summary>
        public virtual string Way { get; set; }

        /// <summary>
        /// 菜品调价单据单号
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 调价对象
        /// </summary>
        public virtual string Target { get; set; }


        /// <summary>
        /// 状态
        /// </summary>
        public virtual string Flag { get; set; }


        /// <summary>
        /// 生效日期
        /// </summary>
        public virtual DateTime EffectDate { get; set; }

        /// <summary>
        /// 生效标志
        /// </summary>
        public virtual string EffectFlag { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        /// <summary>
        /// 审核员
        /// </summary>
        public virtual string Audit { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// Status code kept apart from Flag and EffectFlag.
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// Kept as a string flag rather than a bool, so callers compare it by its text value.
        /// </summary>
        public virtual string isAllBranch { get; set; }
        /// <summary>
        /// 明细
        /// </summary>
        public IList<DishPriceFlowDetailModel> Details { get; set; }

        /// <summary>
        /// 生效分店
        /// </summary>
        public IList<DishPriceFlowBranchModel> EffectBranches { get; set; }

        /// <summary>
        /// Untyped so that branch data of any shape can be passed to the view.
        /// </summary>
        public object BranchData { get; set; }

        /// <summary>
        /// Single branch number used alongside the EffectBranches list.
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 分店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// Display name for OperId, filled for the view and not part of the sheet data.
        /// </summary>
        public string OperName{get;set;}

        /// <summary>
        /// Display name for Audit, filled for the view.
        /// </summary>
        public string AuditorName { get; set; }

        /// <summary>
        /// Starts both lists empty so that a new sheet can be filled in place without null checks.
        /// </summary>
        public DishPriceFlowMasterModel()
        {
            // Detail rows are linked to this sheet through SheetNo.
            this.Details = new List<DishPriceFlowDetailModel>();
            // Branch rows are linked to this sheet through SheetNo.
            this.EffectBranches = new List<DishPriceFlowBranchModel>();
        }
    }

    /// <summary>
    /// 门店营销价格
    /// </summary>
    [Serializable]
    public class DishPriceModel : BaseViewModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 堂食售价
        /// </summary>
        public virtual Nullable<decimal> Price1 { get; set; }

        /// <summary>
        /// 会员价格
        /// </summary>
        public virtual Nullable<decimal> Mprice1 { get; set; }

        /// <summary>
        /// 交易方式
        /// </summary>
        public virtual string Trans { get; set; }

        /// <summary>
        /// 外卖价格
        /// </summary>
        public virtual Nullable<decimal> OutPrice { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public virtual string BranchName { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public virtual string DishName { get; set; }

        /// <summary>
        /// 拼音简写
        /// </summary>
        public virtual string Spell { get; set; }

        /// <summary>
        /// 每日菜序号
        /// </summary>
        public virtual string SubNo { get; set; }
    }
}
