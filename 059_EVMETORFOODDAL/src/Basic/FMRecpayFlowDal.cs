using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 往来结算流水（t_fm_recpay_flow）
    /// </summary>
    public class FMRecpayFlowDal : EntityDal<t_fm_recpay_flow>
    {
        public FMRecpayFlowDal() : base("flow_id") { }
    }
}
