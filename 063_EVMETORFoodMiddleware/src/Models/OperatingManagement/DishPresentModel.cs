using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// One branch row that a gift promotion applies to, tied to the promotion through FlowId.
    /// </summary>
    [Serializable]
    public class DishPresentBranchModel : BaseViewModel
    {
        /// <summary>
        /// Holds the FlowId of the owning DishPresentModel.
        /// </summary>
        public virtual int FlowId { get; set; }

        public virtual string BranchNo { get; set; }

        /// <summary>
        /// Transaction mode for this branch, kept as a code string.
        /// </summary>
        public virtual string Trans { get; set; }

        /// <summary>
        /// 经营手机门店名字
        /// </summary>
        public virtual string Company { get; set; }
    }
    /// <summary>
    /// 菜品赠送活动主表
    /// </summary>
    [Serializable]
    public class DishPresentModel : BaseViewModel
    {
        /// <summary>
        /// 折扣流水号
        /// </summary>
        public virtual string FlowIdKey { get { return "Tmp-" + this.FlowId; } }
        /// <summary>
        /// 折扣流水号
        /// </summary>
        public virtual int FlowId { get; set; }

        /// <summary>
        /// 折扣流水号
        /// </summary>
        public virtual long longFlowId { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }


        /// <summary>
        /// 赠送菜品编号
        /// </summary>
        public virtual string PresentNo { get; set; }


        /// <summary>
        /// 赠送规格
        /// </summary>
        public virtual string PreSpec { get; set; }
        /// <summary>
        /// 基本倍数
        /// </summary>
        public virtual decimal BaseNum { get; set; }

        /// <summary>
        /// 赠送份数
        /// </summary>
        public virtual decimal PresentNum { get; set; }


        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual DateTime BeginDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public virtual DateTime EndDate { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime BeginTime { get; set; }


        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime EndTime { get; set; }


        /// <summary>
        /// 星期日
        /// </summary>
        public virtual string Sun { get; set; }


        /// <summary>
        /// 星期一
        /// </summary>
        public virtual string Mon { get; set; }

        /// <summary>
        /// 星期二
        /// </summary>
        public virtual string Tues { get; set; }


        /// <summary>
        /// 星期三
        /// </summary>
        public virtual string Wed { get; set; }

        /// <summary>
        /// 星期四
        /// </summary>
        public virtual string Thurs { get; set; }

        /// <summary>
        /// 星期五
        /// </summary>
        public virtual string Friday { get; set; }

        /// <summary>
        /// 星期六
        /// </summary>
        public virtual string Sat { get; set; }


        /// <summary>
        /// Status code of the promotion as a string; the constructor sets it to "N".
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime OperDate { get; set; }


        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }


        /// <summary>
        /// 模式,0促销赠送，1限时特价
        /// </summary>
        public virtual string Mode { get; set; }

        /// <summary>
        /// 明细
        /// </summary>
        public IList<DishPresentDetailsModel> Details { get; set; }

        /// <summary>
        /// 促销活动方案编号
        /// </summary>
        public virtual string PlanNo { get; set; }

        /// <summary>
        /// 促销活动方案名称
        /// </summary>
        public virtual string PlanName { get; set; }
        /// <summary>
        /// A new promotion defaults to gift mode with state "N" and empty branch and detail lists,
        /// so callers can add to them without a null check.
        /// </summary>
        public DishPresentModel()
        {
            // "0" is the promotional-gift mode; "1" would make it a time-limited special price.
            this.Mode = "0";
            this.Branches = new List<DishPresentBranchModel>();
            this.Details = new List<DishPresentDetailsModel>();
            // State starts as "N", so a newly built promotion is not in any other state until set.
            this.State = "N";
        }
        /// <summary>
        /// 作用门店
        /// </summary>
        public IList<DishPresentBranchModel> Branches { get; set; }

        /// <summary>
        /// Single branch number, separate from the Branches list.
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// Branch numbers carried as one string beside the Branches list.
        /// </summary>
        public string BranchNosE { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 菜品单位
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 赠送菜品名称
        /// </summary>
        public string PresentDishName { get; set; }
        /// <summary>
        /// 赠送菜品单位
        /// </summary>
        public string PresentUnitName { get; set; }

        /// <summary>
        /// 操作者名称
        /// </summary>
        public string OperatorName { get; set; }

        /// <summary>
        /// Untyped so that branch data of any shape can be passed to the view.
        /// </summary>
        public object BranchData { get; set; }
    }
}
