using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 调价单（主表 t_pc_price_flow_master，明细 t_pc_price_flow_detail）
    /// </summary>
    public class PCPriceFlowMasterDal : SheetMasterDal<t_pc_price_flow_master, t_pc_price_flow_detail>
    {
    }
}
