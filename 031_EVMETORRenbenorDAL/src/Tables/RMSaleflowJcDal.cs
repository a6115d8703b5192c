using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMSaleflowJcDal (table t_rm_saleflow_jc, key com_no)
    /// </summary>
    public class RMSaleflowJcDal : TableDal
    {
        public RMSaleflowJcDal()
            : base(typeof(t_rm_saleflow_jc), "com_no")
        {
        }
    }
}
