using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 商品条码（t_bd_item_barcode）
    /// </summary>
    public class BDItemBarcodeDal : EntityDal<t_bd_item_barcode>
    {
        public BDItemBarcodeDal() : base("item_no", "item_barcode") { }
    }
}
