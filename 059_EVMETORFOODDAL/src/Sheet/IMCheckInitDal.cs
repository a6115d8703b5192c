using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 盘点批次（主表 t_im_check_init，明细 t_im_check_sum）
    /// </summary>
    public class IMCheckInitDal : SheetMasterDal<t_im_check_init, t_im_check_sum>
    {
    }
}
