using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:FMRecpayFlowDal (table t_fm_recpay_flow, key flow_id)
    /// </summary>
    public class FMRecpayFlowDal : TableDal
    {
        public FMRecpayFlowDal()
            : base(typeof(t_fm_recpay_flow), "flow_id")
        {
        }
    }
}
