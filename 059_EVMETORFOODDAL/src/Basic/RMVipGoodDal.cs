using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 会员积分兑换的赠品（t_rm_vip_good）与领取记录（t_rm_vip_good_flow）
    /// </summary>
    public class RMVipGoodDal : EntityDal<t_rm_vip_good>
    {
        public RMVipGoodDal() : base("vg_no") { }

        /// <summary>
        /// 赠品连同商品名称
        /// </summary>
        public DataTable GetBindData(ListParams QueryParamsEntity)
        {
            string where = QueryParamsEntity.GetWhereSentence();
            return DBHelper.GetData(@"select * from (select g.*, i.item_name, i.unit_no from t_rm_vip_good g
                                                     left join t_bd_item_info i on i.item_no = g.vg_no) t " + where,
                QueryParamsEntity.SqlParms);
        }

        public void DeleteGift(string item_no, string branch_no, string vg_bdate, string vg_edate)
        {
            DBHelper.ExecuteSql(@"delete from t_rm_vip_good where vg_no = @item_no and vg_branch_no = @branch_no
                                  and vg_bdate = @vg_bdate and vg_edate = @vg_edate",
                new SqlParameter("@item_no", item_no ?? string.Empty), new SqlParameter("@branch_no", branch_no ?? string.Empty),
                new SqlParameter("@vg_bdate", vg_bdate ?? string.Empty), new SqlParameter("@vg_edate", vg_edate ?? string.Empty));
        }

        /// <summary>
        /// 换掉分店的赠品（表的列与 t_rm_vip_good 同名）
        /// </summary>
        public void BatchSave(DataTable dt, string branch_no)
        {
            List<IEntity> rows = new List<IEntity>();
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    t_rm_vip_good good = EntitySql.ToEntity<t_rm_vip_good>(row);
                    good.vg_branch_no = branch_no;
                    rows.Add(good);
                }
            }
            EntitySql.ReplaceRows("delete from t_rm_vip_good where vg_branch_no = @branch_no",
                new[] { new SqlParameter("@branch_no", branch_no ?? string.Empty) }, rows);
        }

        /// <summary>
        /// 积分够兑换、在有效期内的分店赠品，连同商品编码与自编码；is_select 为未选（'0'），vg_num1、vg_vip_num1 留着原数量与原积分
        /// </summary>
        public DataTable GetGiftList(decimal ralvibexNum, string branchNo)
        {
            return DBHelper.GetData(@"select '0' as is_select, g.*, g.vg_num as vg_num1, g.vg_vip_num as vg_vip_num1, i.item_no, i.item_subno, i.item_name, i.unit_no from t_rm_vip_good g
                                      left join t_bd_item_info i on i.item_no = g.vg_no
                                      where g.vg_branch_no = @branch_no and g.vg_vip_num <= @num
                                        and getdate() between g.vg_bdate and g.vg_edate",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@num", ralvibexNum));
        }

        /// <summary>
        /// 会员在周期内已领取该赠品的数量
        /// </summary>
        public int GetGiftNum(string vip_no, string branchNo, string item_no, string startData, string endData)
        {
            return SIString.TryInt(DBHelper.GetSingle(@"select sum(item_num) from t_rm_vip_good_flow
                                                         where card_id = @vip_no and branch_no = @branch_no and item_no = @item_no
                                                           and oper_date >= @start and oper_date < dateadd(day, 1, @end)",
                new SqlParameter("@vip_no", vip_no ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@item_no", item_no ?? string.Empty), new SqlParameter("@start", startData ?? string.Empty),
                new SqlParameter("@end", endData ?? string.Empty)));
        }
    }
}
