using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 会员积分折扣（t_rm_vip_discount）
    /// </summary>
    public class RMVipDiscountDal : EntityDal<t_rm_vip_discount>
    {
        public RMVipDiscountDal() : base("vip_type", "ralvibex_num") { }
    }
}
