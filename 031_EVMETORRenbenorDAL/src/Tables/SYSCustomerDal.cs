using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSCustomerDal (table t_sys_customer, key name)
    /// </summary>
    public class SYSCustomerDal : TableDal
    {
        public SYSCustomerDal()
            : base(typeof(t_sys_customer), "name")
        {
        }

        /// <summary>
        /// 使用单位（公司）的名称、地址、电话等
        /// </summary>
        public DataTable GetCompanyInfo()
        {
            return DBHelper.GetData("select top 1 * from t_sys_customer");
        }
    }
}
