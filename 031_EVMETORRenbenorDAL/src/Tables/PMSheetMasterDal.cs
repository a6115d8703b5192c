using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:PMSheetMasterDal (sheet master t_pm_sheet_master, detail t_pm_sheet_detail)
    /// </summary>
    public class PMSheetMasterDal : TableSheetDal
    {
        public PMSheetMasterDal() : base(typeof(t_pm_sheet_master), "t_pm_sheet_detail") { }
    }
}
