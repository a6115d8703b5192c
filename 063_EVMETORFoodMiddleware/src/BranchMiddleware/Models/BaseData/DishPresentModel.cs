using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 菜品赠送模型
    /// </summary>
    [Serializable]
    public class DishPresentModel
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int FlowID { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }

        /// <summary>
        /// 菜品规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 赠送编号
        /// </summary>
        public virtual string PresentNo { get; set; }

        /// <summary>
        /// 赠送菜品规格
        /// </summary>
        public virtual string PreSpec { get; set; }

        /// <summary>
        /// 赠送菜品编号和规格
        /// </summary>
        public string PresentNoAndSpec
        {
            // Unlike the other joined displays, a spec with no present number is shown without
            // brackets. For example, "P01" and "Small" give "P01(Small)", and only "Small" gives
            // "Small".
            get
            {
                string presentNoAndSpec = "";
                if (!string.IsNullOrWhiteSpace(this.PresentNo))
                {
                    presentNoAndSpec += this.PresentNo.Trim();
                }
                if (!string.IsNullOrWhiteSpace(this.PreSpec))
                {
                    if (presentNoAndSpec == "")
                    {
                        presentNoAndSpec += this.PreSpec.Trim();
                    }
                    else
                    {
                        presentNoAndSpec += string.Format("({0})",this.PreSpec.Trim());
                    }
                }

                return presentNoAndSpec;
            }
        }

        /// <summary>
        /// 消费额
        /// </summary>
        public virtual decimal Base { get; set; }

        /// <summary>
        /// 赠送数量
        /// </summary>
        public virtual decimal Num { get; set; }

        /// <summary>
        /// 赠送开始日期
        /// </summary>
        public virtual DateTime Begin { get; set; }

        /// <summary>
        /// 赠送结束日期
        /// </summary>
        public virtual DateTime End { get; set; }

        /// <summary>
        /// 赠送开始时间
        /// </summary>
        public virtual DateTime BeginTime { get; set; }

        /// <summary>
        /// 赠送结束时间
        /// </summary>
        public virtual DateTime EndTime { get; set; }

        /// <summary>
        /// 周日
        /// </summary>
        public virtual string Sun { get; set; }

        /// <summary>
        /// 周一
        /// </summary>
        public virtual string Mon { get; set; }

        /// <summary>
        /// 周二
        /// </summary>
        public virtual string Tues { get; set; }

        /// <summary>
        /// 周三
        /// </summary>
        public virtual string Wed { get; set; }

        /// <summary>
        /// 周四
        /// </summary>
        public virtual string Thurs { get; set; }

        /// <summary>
        /// 周五
        /// </summary>
        public virtual string Friday { get; set; }

        /// <summary>
        /// 周六
        /// </summary>
        public virtual string Sat { get; set; }

        /// <summary>
        /// 开台状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        /// <summary>
        /// 是否自动赠送(反结账用)
        /// </summary>
        public virtual string PresentFlag { get; set; }
    }
}
