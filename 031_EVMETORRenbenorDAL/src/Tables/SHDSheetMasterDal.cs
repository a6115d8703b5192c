using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SHDSheetMasterDal (sheet master t_shd_sheet_master, detail t_shd_sheet_detail)
    /// </summary>
    public class SHDSheetMasterDal : TableSheetDal
    {
        public SHDSheetMasterDal() : base(typeof(t_shd_sheet_master), "t_shd_sheet_detail") { }
    }
}
