namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip

{
    /// <summary>
    /// 营销计划相关联
    /// </summary>
    #region 营销计划 Model
    public class MPMatchingModel : BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MPMatchingModel()
        {
            // A new instance starts at -1, meaning the amount was typed in by hand rather than
            // chosen from a tier.
            this.gearIndex = -1;
        }

        /// <summary>
        /// 获取该充值档位赠送优惠券倍数
        /// </summary>
        public int RechargeGearTimes { get; set; }

        /// <summary>
        /// 当前充值的档位
        /// </summary>
        public decimal RechargeGear { get; set; }

        /// <summary>
        /// 当前充值档位索引，-1为用户自己输入
        /// </summary>
        public int gearIndex { get; set; }

        /// <summary>
        /// 储值档位
        /// </summary>
        public System.Collections.Generic.IList<BasicPlanDetailModel> ListBPDetail { get; set; }
    }
    #endregion
}
