using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 盘点单（主表 t_im_check_master，明细 t_im_check_detail）
    /// </summary>
    public class IMCheckMasterDal : SheetMasterDal<t_im_check_master, t_im_check_detail>
    {
    }
}
