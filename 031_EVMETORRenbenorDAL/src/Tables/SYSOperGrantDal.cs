using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSOperGrantDal (table t_sys_oper_grant, key oper_id,func_id)
    /// </summary>
    public class SYSOperGrantDal : TableDal
    {
        public SYSOperGrantDal()
            : base(typeof(t_sys_oper_grant), "oper_id", "func_id")
        {
        }
    }
}
