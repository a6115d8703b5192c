using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 收银缴款单（主表 t_rm_payin_master，明细 t_rm_payin_detail）
    /// </summary>
    public class JKSheetMasterDal : SheetMasterDal<t_rm_payin_master, t_rm_payin_detail>
    {
    }
}
