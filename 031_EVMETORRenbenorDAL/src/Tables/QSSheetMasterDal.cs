namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:QSSheetMasterDal,与QBSheetMasterDal同表(t_rm_gift_sheet_master / t_rm_gift_sheet_detail)
    /// </summary>
    public class QSSheetMasterDal : QBSheetMasterDal
    {
    }
}
