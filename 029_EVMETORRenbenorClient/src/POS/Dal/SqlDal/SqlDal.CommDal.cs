/*
 * Checks whether a member card exists and finds the salesperson on a card's latest sheet for an
 * item, each with one parameterized single-value query through DBHelper.GetSingle.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;



namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    public partial class SqlDal
    {
        public bool Exists(string cardId)
        {
            // A match on either card_id or card_no counts, so one input works for both
            // identifiers; cardId must not be null because it is trimmed before binding.
            string sql = "select count(1) from t_rm_vip_info where card_id=@card_id  or card_no=@card_id";
            object ret = DBHelper.GetSingle(sql, new SqlParameter("@card_id", cardId.Trim()));
            return SIString.TryInt(ret) > 0;
        }

        /// <summary>
        /// 按货品编号和卡号，查询最近一次会员项目单据的销售员编号；没有则返回空串
        /// </summary>
        /// <param name="item_no"></param>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public string GetSaleMan(string item_no, string card_id)
        {
            // top 1 with order by work_date desc picks the most recent sheet for this item and
            // card; null arguments are bound as empty strings.
            string sq = "select top 1 sale_man_id from t_rm_tend_vip_conver_master A inner join t_rm_tend_vip_conver_detail B on B.sheet_no=A.Sheet_no where B.item_no=@item_no and A.card_id=@card_id order by work_date desc ";
            object obj = DBHelper.GetSingle(sq,
                new SqlParameter("@item_no", item_no ?? string.Empty),
                new SqlParameter("@card_id", card_id ?? string.Empty));
            // No matching row gives null, which is turned into the empty string.
            if (obj != null)
            {
                return obj.ToString();
            }

            return "";
        }
    }
}
