using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMVipTypeDal (table t_rm_vip_type, key type_id)
    /// </summary>
    public class RMVipTypeDal : TableDal
    {
        public RMVipTypeDal()
            : base(typeof(t_rm_vip_type), "type_id")
        {
        }

        /// <summary>
        /// 会员类别名称
        /// </summary>
        public string GetVipt(string vipType)
        {
            return Text(DBHelper.GetSingle("select type_name from t_rm_vip_type where type_id = @type_id", new SqlParameter("@type_id", vipType ?? string.Empty)));
        }
    }
}
