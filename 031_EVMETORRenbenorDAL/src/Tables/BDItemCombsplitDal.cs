using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDItemCombsplitDal (table t_bd_item_combsplit, key comb_item_no,item_no)
    /// </summary>
    public class BDItemCombsplitDal : TableDal
    {
        public BDItemCombsplitDal()
            : base(typeof(t_bd_item_combsplit), "comb_item_no", "item_no")
        {
        }
    }
}
