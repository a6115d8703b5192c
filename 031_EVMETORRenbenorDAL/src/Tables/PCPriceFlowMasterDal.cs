using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:PCPriceFlowMasterDal (sheet master t_pc_price_flow_master, detail t_pc_price_flow_detail)
    /// </summary>
    public class PCPriceFlowMasterDal : TableSheetDal
    {
        public PCPriceFlowMasterDal() : base(typeof(t_pc_price_flow_master), "t_pc_price_flow_detail") { }
    }
}
