using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSOperDataGrantDal (table t_sys_oper_data_grant, key oper_id,grant_type,grant_code)
    /// </summary>
    public class SYSOperDataGrantDal : TableDal
    {
        public SYSOperDataGrantDal()
            : base(typeof(t_sys_oper_data_grant), "oper_id", "grant_type", "item_no")
        {
        }
    }
}
