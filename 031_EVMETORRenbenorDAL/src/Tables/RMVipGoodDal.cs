using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMVipGoodDal (table t_rm_vip_good, key vg_no,vg_bdate,vg_edate,vg_branch_no)
    /// 会员积分兑换的礼品；兑换记录在 t_rm_vip_good_flow
    /// </summary>
    public class RMVipGoodDal : TableDal
    {
        private const string GoodsWithItem = @"select g.*, i.item_no, i.item_subno, i.item_name, i.unit_no, b.branch_name as vg_branch_name
                                               from t_rm_vip_good g left join t_bd_item_info i on i.item_no = g.vg_no
                                               left join t_bd_branch_info b on b.branch_no = g.vg_branch_no";

        public RMVipGoodDal()
            : base(typeof(t_rm_vip_good), "vg_no", "vg_bdate", "vg_edate", "vg_branch_no")
        {
        }

        /// <summary>
        /// 礼品连同商品编码、自编码、品名和分店名称，按条件
        /// </summary>
        public DataTable GetBindData(ListParams QueryParamsEntity)
        {
            string where = QueryParamsEntity == null ? string.Empty : QueryParamsEntity.GetWhereSentence();
            return DBHelper.GetData("select * from (" + GoodsWithItem + ") t" + where,
                QueryParamsEntity == null ? new SqlParameter[0] : QueryParamsEntity.SqlParms);
        }

        public void DeleteGift(string item_no, string branch_no, string vg_bdate, string vg_edate)
        {
            DBHelper.ExecuteSql(@"delete from t_rm_vip_good where vg_no = @item_no and vg_branch_no = @branch_no
                                  and vg_bdate = @vg_bdate and vg_edate = @vg_edate",
                new SqlParameter("@item_no", item_no ?? string.Empty), new SqlParameter("@branch_no", branch_no ?? string.Empty),
                new SqlParameter("@vg_bdate", SqlDbType.DateTime) { Value = Convert.ToDateTime(vg_bdate) },
                new SqlParameter("@vg_edate", SqlDbType.DateTime) { Value = Convert.ToDateTime(vg_edate) });
        }

        /// <summary>
        /// 保存分店的礼品：分店的礼品换成表中本分店（或未定分店）的行
        /// </summary>
        public void BatchSave(DataTable dt, string branch_no)
        {
            List<IEntity> rows = new List<IEntity>();
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted || Text(row["vg_no"]) == string.Empty)
                    continue;
                string rowBranch = Text(row["vg_branch_no"]);
                if (rowBranch != string.Empty && rowBranch != branch_no)
                    continue;
                rows.Add(new t_rm_vip_good
                {
                    vg_no = Text(row["vg_no"]),
                    vg_num = (int)Number(row["vg_num"]),
                    vg_vip_num = Number(row["vg_vip_num"]),
                    vg_bdate = Convert.ToDateTime(row["vg_bdate"]),
                    vg_edate = Convert.ToDateTime(row["vg_edate"]),
                    vg_branch_no = branch_no,
                    vg_limit_num = (int)Number(row["vg_limit_num"])
                });
            }
            if (!ReplaceRows("vg_branch_no = @branch_no", new[] { new SqlParameter("@branch_no", branch_no ?? string.Empty) }, rows))
                throw new Exception("礼品保存失败");
        }

        /// <summary>
        /// 会员积分够兑换、在有效期内、本分店（分店编码以礼品分店开头）或全部分店（ALL）的礼品，
        /// gift 不空时按礼品编码、自编码或品名过滤；is_select 为未选（'0'），vg_num1、vg_vip_num1 留着原数量与原积分
        /// </summary>
        public DataTable GetGiftList(decimal ralvibexNum, string branchNo, string gift)
        {
            return DBHelper.GetData("select '0' as is_select, t.*, t.vg_num as vg_num1, t.vg_vip_num as vg_vip_num1 from (" + GoodsWithItem + @") t
                                     where (@branch_no like t.vg_branch_no + '%' or t.vg_branch_no = 'ALL') and t.vg_vip_num <= @num
                                       and getdate() between t.vg_bdate and t.vg_edate
                                       and (@gift = '' or t.vg_no like '%' + @gift + '%' or t.item_subno like '%' + @gift + '%' or t.item_name like '%' + @gift + '%')",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@num", ralvibexNum),
                new SqlParameter("@gift", (gift ?? string.Empty).Trim()));
        }

        /// <summary>
        /// 会员在礼品的有效期内已在本分店（或其仓库，兑换记在仓库下）兑换该礼品的数量（兑换流水不记礼品的分店 vg_branchNo）
        /// </summary>
        public int GetGiftNum(string vip_no, string branchNo, string vg_branchNo, string item_no, string startData, string endData)
        {
            object num = DBHelper.GetSingle(@"select sum(item_num) from t_rm_vip_good_flow
                                              where card_id = @vip_no and branch_no like @branch_no + '%'
                                                and item_no = @item_no and oper_date >= @start and oper_date < dateadd(day, 1, @end)",
                new SqlParameter("@vip_no", vip_no ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@item_no", item_no ?? string.Empty),
                new SqlParameter("@start", startData ?? string.Empty), new SqlParameter("@end", endData ?? string.Empty));
            return num == null || num == DBNull.Value ? 0 : Convert.ToInt32(num);
        }
    }
}
