using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 费用单（主表 t_fm_charge_master，明细 t_fm_charge_detail）
    /// </summary>
    public class FMChargeMasterDal : SheetMasterDal<t_fm_charge_master, t_fm_charge_detail>
    {
    }
}
