using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:WMSheetMasterDal (sheet master t_wm_sheet_master, detail t_wm_sheet_detail)
    /// </summary>
    public class WMSheetMasterDal : TableSheetDal
    {
        public WMSheetMasterDal() : base(typeof(t_wm_sheet_master), "t_wm_sheet_detail") { }
    }
}
