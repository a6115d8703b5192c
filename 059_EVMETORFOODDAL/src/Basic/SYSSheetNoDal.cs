using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 单据编号规则（t_sys_sheet_no）
    /// </summary>
    public class SYSSheetNoDal : EntityDal<t_sys_sheet_no>
    {
        public SYSSheetNoDal() : base("sheet_id") { }
    }
}
