using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 库存单据：调拨、报损、领用等（主表 t_im_sheet_master，明细 t_im_sheet_detail）
    /// </summary>
    public class IMSheetMasterDal : SheetMasterDal<t_im_sheet_master, t_im_sheet_detail>
    {
    }
}
