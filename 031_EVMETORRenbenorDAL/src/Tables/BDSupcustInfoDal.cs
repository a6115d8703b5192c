using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDSupcustInfoDal (table t_bd_supcust_info, key supcust_no)
    /// </summary>
    public class BDSupcustInfoDal : TableDal
    {
        public BDSupcustInfoDal()
            : base(typeof(t_bd_supcust_info), "supcust_no")
        {
        }
    }
}
