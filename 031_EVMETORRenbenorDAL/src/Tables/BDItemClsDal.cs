using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDItemClsDal (table t_bd_item_cls, key item_clsno)
    /// </summary>
    public class BDItemClsDal : TableDal
    {
        public BDItemClsDal()
            : base(typeof(t_bd_item_cls), "item_clsno")
        {
        }

        /// <summary>
        /// 商品类别：编码或名称含 filterValue 的
        /// </summary>
        public DataTable GetClsData(string filterValue)
        {
            return DBHelper.GetData("select * from t_bd_item_cls where item_clsno like @f or item_clsname like @f order by item_clsno",
                new SqlParameter("@f", "%" + (filterValue ?? string.Empty).Trim() + "%"));
        }

        /// <summary>
        /// 商品品牌：编码或名称含 filterValue 的
        /// </summary>
        public DataTable GetBrandData(string filterValue)
        {
            return DBHelper.GetData("select * from t_bd_item_brand where item_brandno like @f or item_brandname like @f order by item_brandno",
                new SqlParameter("@f", "%" + (filterValue ?? string.Empty).Trim() + "%"));
        }

        public DataTable GetClsData()
        {
            return DBHelper.GetData("select * from t_bd_item_cls order by item_clsno");
        }
    }
}
