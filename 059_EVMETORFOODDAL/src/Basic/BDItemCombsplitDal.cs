using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 组合拆分商品（t_bd_item_combsplit）
    /// </summary>
    public class BDItemCombsplitDal : EntityDal<t_bd_item_combsplit>
    {
        public BDItemCombsplitDal() : base("comb_item_no", "item_no") { }
    }
}
