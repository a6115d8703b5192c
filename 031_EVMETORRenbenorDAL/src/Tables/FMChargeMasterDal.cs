using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:FMChargeMasterDal (sheet master t_fm_charge_master, detail t_fm_charge_detail)
    /// </summary>
    public class FMChargeMasterDal : TableSheetDal
    {
        public FMChargeMasterDal() : base(typeof(t_fm_charge_master), "t_fm_charge_detail") { }
    }
}
