using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDGiftClsDal (gift classes t_rm_gift_cls and the gifts in them)
    /// </summary>
    public class BDGiftClsDal
    {
        /// <summary>
        /// 礼品类别
        /// </summary>
        public DataTable GetClsData()
        {
            return DBHelper.GetData("select * from t_rm_gift_cls order by gift_cls_no");
        }

        /// <summary>
        /// 一类（cls_type 为空时全部）礼券，giftcert_no 为编码前缀；有兑入或兑出管理权限时列出全部，否则只列出本店的
        /// </summary>
        public DataTable GetGiftByCls(string branchNo, string cls_type, bool managerQI, bool managerQO, string gif_no)
        {
            return DBHelper.GetData(@"select g.*, isnull(c.gift_cls_name, g.gift_cls_name) as gift_type_name
                                      from t_rm_gift_certificate g left join t_rm_gift_cls c on c.gift_cls_no = g.gift_type
                                      where (@cls = '' or g.gift_type = @cls) and g.giftcert_no like @gif_no
                                        and (@manager = 1 or g.send_branch = @branch_no)
                                      order by g.giftcert_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@cls", cls_type ?? string.Empty),
                new SqlParameter("@gif_no", (gif_no ?? string.Empty).Trim() + "%"),
                new SqlParameter("@manager", managerQI || managerQO ? 1 : 0));
        }
    }
}
