using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:OOSheetMasterDal (sheet master t_im_sheet_master, detail t_im_sheet_detail)
    /// </summary>
    public class OOSheetMasterDal : TableSheetDal
    {
        public OOSheetMasterDal() : base(typeof(t_im_sheet_master), "t_im_sheet_detail") { }
    }
}
