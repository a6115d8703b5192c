using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 库存单据明细（t_im_sheet_detail）
    /// </summary>
    public class IMSheetDetailDal : EntityDal<t_im_sheet_detail>
    {
        public IMSheetDetailDal() : base("sheet_no", "item_no") { }
    }
}
