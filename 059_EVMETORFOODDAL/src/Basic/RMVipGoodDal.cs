using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 积分兑换礼品（t_rm_vip_good）
    /// </summary>
    public class RMVipGoodDal : EntityDal<t_rm_vip_good>
    {
        public RMVipGoodDal() : base("vg_no") { }
    }
}
