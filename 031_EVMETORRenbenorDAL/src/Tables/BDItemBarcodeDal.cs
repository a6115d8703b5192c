using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDItemBarcodeDal (table t_bd_item_barcode, key item_barcode)
    /// </summary>
    public class BDItemBarcodeDal : TableDal
    {
        public BDItemBarcodeDal()
            : base(typeof(t_bd_item_barcode), "item_barcode")
        {
        }
    }
}
