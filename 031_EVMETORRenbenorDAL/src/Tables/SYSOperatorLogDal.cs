using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSOperatorLogDal (table t_sys_operator_log, key flow_id)
    /// </summary>
    public class SYSOperatorLogDal : TableDal
    {
        public SYSOperatorLogDal()
            : base(typeof(t_sys_operator_log), "flow_id")
        {
        }
    }
}
