using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 批发单据明细（t_wm_sheet_detail）
    /// </summary>
    public class WMSheetDetailDal : EntityDal<t_wm_sheet_detail>
    {
        public WMSheetDetailDal() : base("sheet_no", "item_no") { }
    }
}
