using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDBaseCodeDal (table t_bd_base_code, key type_no,code_id)
    /// </summary>
    public class BDBaseCodeDal : TableDal
    {
        public BDBaseCodeDal()
            : base(typeof(t_bd_base_code), "type_no", "code_id")
        {
        }

        /// <summary>
        /// 一类基础代码（type_no）的全部代码
        /// </summary>
        public DataTable GetData(string type_no)
        {
            return DBHelper.GetData("select * from t_bd_base_code where type_no = @type_no order by code_id", new SqlParameter("@type_no", type_no ?? string.Empty));
        }
    }
}
