using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 组合拆分单（主表 t_im_comb_split_master，明细 t_im_comb_split_detail）
    /// </summary>
    public class CSSheetMasterDal : SheetMasterDal<t_im_comb_split_master, t_im_comb_split_detail>
    {
    }
}
