using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 往来结算单（主表 t_fm_recpay_master，明细 t_fm_recpay_detail）
    /// </summary>
    public class FMRecpayMasterDal : SheetMasterDal<t_fm_recpay_master, t_fm_recpay_detail>
    {
    }
}
