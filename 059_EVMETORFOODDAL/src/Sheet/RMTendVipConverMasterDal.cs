using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 储值卡转换单（主表 t_rm_tend_vip_conver_master，明细 t_rm_tend_vip_conver_detail）
    /// </summary>
    public class RMTendVipConverMasterDal : SheetMasterDal<t_rm_tend_vip_conver_master, t_rm_tend_vip_conver_detail>
    {
    }
}
