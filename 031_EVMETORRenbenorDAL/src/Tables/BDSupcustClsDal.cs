using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDSupcustClsDal (table t_bd_supcust_cls, key supcust_clsno,supcust_flag)
    /// </summary>
    public class BDSupcustClsDal : TableDal
    {
        public BDSupcustClsDal()
            : base(typeof(t_bd_supcust_cls), "supcust_clsno", "supcust_flag")
        {
        }

        /// <summary>
        /// 保存供应商经营的类别/品牌（useWay 为 supcust_flag）：先删后插
        /// </summary>
        public void Insert(string supcustNo, string useWay, System.Collections.Generic.List<IEntity> detailEntityCollection)
        {
            if (!ReplaceRows("supcust_no = @supcust_no and supcust_flag = @supcust_flag",
                new[] { new SqlParameter("@supcust_no", supcustNo ?? string.Empty), new SqlParameter("@supcust_flag", useWay ?? string.Empty) },
                detailEntityCollection))
                throw new System.Exception("保存供应商经营范围失败！");
        }
    }
}
