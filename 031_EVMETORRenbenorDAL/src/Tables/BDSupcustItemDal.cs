using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDSupcustItemDal (table t_bd_supcust_item, key item_no,supcust_no)
    /// </summary>
    public class BDSupcustItemDal : TableDal
    {
        public BDSupcustItemDal()
            : base(typeof(t_bd_supcust_item), "item_no", "supcust_no")
        {
        }

        /// <summary>
        /// 保存供应商经营的商品：先删后插
        /// </summary>
        public void insert(string supcustNo, System.Collections.Generic.List<IEntity> detailEntityCollection)
        {
            if (!ReplaceRows("supcust_no = @supcust_no", new[] { new SqlParameter("@supcust_no", supcustNo ?? string.Empty) }, detailEntityCollection))
                throw new System.Exception("保存供应商商品失败！");
        }
    }
}
