using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDSupcustAreaDal (table t_bd_supcust_area, key supcust_clsno,supcust_flag)
    /// </summary>
    public class BDSupcustAreaDal : TableDal
    {
        public BDSupcustAreaDal()
            : base(typeof(t_bd_supcust_area), "supcust_clsno", "supcust_flag")
        {
        }
    }
}
