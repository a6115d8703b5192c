/*
 * Holds recharge tier matching state on top of BaseViewModel: the tier amount, how often it was
 * recharged, a chosen item index and the list of plan detail rules.
 */
using System.Collections.Generic;
namespace EVMETOR.Middleware.Models.Vip
{
  public   class MPMatchingModel:BaseViewModel
    {
        public MPMatchingModel()
        {
            // gearIndex starts at -1, a value no zero-based list position can have, instead of the
            // default 0.
            gearIndex = -1;
        }
        /// <summary> 
        ///充值档次已充次数
        /// </summary>
        public int RechargeGearTimes { get; set; }
        /// <summary>           
        /// 充值档次
        /// </summary>
        public decimal RechargeGear { get; set; }
        /// <summary>
        /// 充值项
        /// </summary>
        public int gearIndex { get; set; }
        /// <summary>
        /// 充值规则
        /// </summary>
        public IList<BasicPlanDetailModel> ListBPDetail { get; set; }
    }
}
