using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:FMCashMasterDal (sheet master t_fm_cash_master, detail t_fm_cash_detail)
    /// </summary>
    public class FMCashMasterDal : TableSheetDal
    {
        public FMCashMasterDal() : base(typeof(t_fm_cash_master), "t_fm_cash_detail") { }
    }
}
