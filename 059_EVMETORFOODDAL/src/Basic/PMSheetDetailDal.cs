using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 采购单据明细（t_pm_sheet_detail）
    /// </summary>
    public class PMSheetDetailDal : EntityDal<t_pm_sheet_detail>
    {
        public PMSheetDetailDal() : base("sheet_no", "item_no") { }
    }
}
