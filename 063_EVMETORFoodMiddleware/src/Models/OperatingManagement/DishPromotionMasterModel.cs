/*
 * Describes the header of a dish promotion: plan and sheet numbers, a dish and spec with an
 * amount, date and time windows, weekday flags, audit and operator fields, stop and transfer
 * flags, and a mode. The constructor sets defaults, and the region below adds branch data,
 * excluded branches, detail lines and display names beside the stored fields.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DishPromotionMasterModel : BaseViewModel
    {
        public virtual string PlanNo { get; set; }

        public virtual string PlanName { get; set; }

        public virtual string SheetNo { set; get; }

        public virtual string DishNo { set; get; }

        public virtual string Spec { get; set; }

        public virtual decimal Amt { get; set; }

        public virtual DateTime BeginTime { get; set; }

        public virtual DateTime EndTime { get; set; }

        public virtual DateTime BeginDate { get; set; }

        public virtual DateTime EndDate { set; get; }

        public virtual string State { set; get; }

        public virtual string AuditorId { set; get; }

        /// <summary>
        /// The only nullable date here, so AuditDate can be left empty while OperDate and the date
        /// and time ranges always hold a value.
        /// </summary>
        public virtual DateTime? AuditDate { set; get; }

        public virtual string OperId { set; get; }

        public virtual DateTime OperDate { set; get; }

        public virtual string Stop { set; get; }

        public virtual string Trans { set; get; }

        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tues { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thurs { get; set; }

        public virtual string Friday { get; set; }

        public virtual string Sat { get; set; }

        public virtual string Mode { get; set; }

        /// <summary>
        /// Mode starts as 0 and Stop as N, and both lists start empty, so callers can add branches
        /// and details without a null check.
        /// </summary>
        public DishPromotionMasterModel()
        {
            this.Mode = "0";
            this.Branches = new List<DishPromotionBranchModel>();
            this.Details = new List<DishPromotionDetailModel>();
            Stop = "N";
        }

        #region 
        public IList<DishPromotionBranchModel> Branches { get; set; }
        /// <summary>
        /// 关联门店
        /// </summary>
        public object BranchData { get; set; }
        public string BranchNo { get; set; }
        /// <summary>
        /// 排除门店
        /// </summary>
        public string BranchNosE { get; set; }
        public IList<DishPromotionDetailModel> Details { get; set; }

        public string DishName { get; set; }
        public string OperName { get; set; }
        /// <summary>
        /// 审核人名称
        /// </summary>
        public string AuditorName { get; set; }
        #endregion
    }
}
