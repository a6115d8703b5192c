using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDItemBrandDal (table t_bd_item_brand, key item_brandno)
    /// </summary>
    public class BDItemBrandDal : TableDal
    {
        public BDItemBrandDal()
            : base(typeof(t_bd_item_brand), "item_brandno")
        {
        }
    }
}
