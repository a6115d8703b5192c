using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// Members on the server (VipBll, VipRalvibexBll while connected): the look-ups of SqliteDalvip
    /// and SqliteDal.VipPoints in T-SQL, the same tables and columns. JMVipUsedRange "1" keeps a member to
    /// its own branch (a franchise branch, trade type 4) or to the non-franchise branches; "2" to the
    /// branches of its group.
    /// </summary>
    public partial class SqlDal
    {
        private const string VipMatch = "(a.card_id {0} @input or a.card_no {0} @input or a.mobile {0} @input or a.vip_tel {0} @input or a.vip_name {0} @input or a.vip_rem {0} @input or a.social_id {0} @input)";
        private const string VipOtherMatch = "(a.card_id like @input or a.card_no like @input or a.vip_name like @input or a.vip_tel like @input or a.social_id like @input or a.mobile like @input or a.vip_email like @input)";
        private const string VipListColumns = "b.type_name, a.card_id, a.card_no, a.vip_tel, a.vip_name, a.mobile, a.social_id, a.vip_rem, a.card_status";
        private const string VipInfoColumns = @"b.type_name, a.consum_amt, a.consum_count, b.sale_way, b.saving_flag, b.discount, b.discount2, b.price_type,
            a.card_type, a.ralvibex_num, a.dec_num, a.use_num, a.pass, a.card_id, a.card_no, a.sav_start_date,
            a.residual_amt, a.live_place, a.mobile, a.vip_tel, a.sav_end_date, b.ralvibex_amt, b.sale_amt,
            a.now_ralvibex_num, a.memo, a.vip_add, b.item_flag, b.ralvibex_flag, a.father_card, a.vip_email,
            a.vip_name, a.card_status, a.bth_flag, a.birthday, a.vip_start_date, a.vip_end_date, a.branch_no, a.vip_sex";

        /// <summary>
        /// The branch condition of JMVipUsedRange on a member row a joined with its branch c; empty
        /// when the member is not limited.
        /// </summary>
        private string VipRangeFilter(string cardOrInput, string branchNo, string JMVipUsedRange, List<SqlParameter> parms)
        {
            bool franchise = AppInfo.BranchType == "4";
            if (JMVipUsedRange == "1")
            {
                if (!franchise)
                {
                    return " and c.trade_type <> '4'";
                }
                parms.Add(new SqlParameter("@branchNo", branchNo ?? string.Empty));
                return " and rtrim(ltrim(a.branch_no)) = @branchNo";
            }
            if (JMVipUsedRange == "2" && franchise)
            {
                parms.Add(new SqlParameter("@branchNo", branchNo ?? string.Empty));
                parms.Add(new SqlParameter("@branchClsNo", GetVipBranchClsNo(cardOrInput)));
                return " and @branchClsNo = (select branch_clsno from t_bd_branch_info where branch_no = @branchNo)";
            }
            return string.Empty;
        }

        private DataTable VipQuery(string columns, string match, string input, string branchNo, string JMVipUsedRange, string top)
        {
            var parms = new List<SqlParameter> { new SqlParameter("@input", input ?? string.Empty) };
            string range = JMVipUsedRange == null ? string.Empty : VipRangeFilter(input, branchNo, JMVipUsedRange, parms);
            string sql = "select " + top + columns + " from t_rm_vip_info a left join t_rm_vip_type b on rtrim(b.type_id) = rtrim(a.card_type)"
                + " left join t_bd_branch_info c on a.branch_no = c.branch_no where " + match + range;
            return DBHelper.GetData(sql, parms.ToArray());
        }

        public DataTable GetVipCardID(string input)
        {
            return VipQuery("a.card_id", string.Format(VipMatch, "="), input, null, null, string.Empty);
        }

        public DataTable GetVipCardIDLike(string input)
        {
            return VipQuery("a.card_id", string.Format(VipMatch, "like"), "%" + input + "%", null, null, string.Empty);
        }

        public DataTable GetVipCardIDInBranch(string input, string branchNo, string JMVipUsedRange)
        {
            return VipQuery("a.card_id", string.Format(VipMatch, "="), input, branchNo, JMVipUsedRange, string.Empty);
        }

        public DataTable GetVipCardIDLikeInBranch(string input, string branchNo, string JMVipUsedRange)
        {
            return VipQuery("a.card_id", string.Format(VipMatch, "like"), "%" + input + "%", branchNo, JMVipUsedRange, string.Empty);
        }

        public DataTable GetVipInfoID(string cardId)
        {
            return VipQuery(VipInfoColumns, "b.type_id is not null and a.card_id = @input", cardId, null, null, "top 1 ");
        }

        public DataTable GetVipInfoIDInBranch(string cardId, string branchNo, string JMVipUsedRange)
        {
            return VipQuery(VipInfoColumns, "b.type_id is not null and a.card_id = @input", cardId, branchNo, JMVipUsedRange, "top 1 ");
        }

        public DataTable GetVipListByOther(string input)
        {
            return VipQuery(VipListColumns, "b.type_id is not null and " + string.Format(VipMatch, "like"), "%" + input + "%", null, null, string.Empty);
        }

        public DataTable GetVipListByOtherInBranch(string input, string branchNo, string JMVipUsedRange)
        {
            return VipQuery(VipListColumns, string.Format(VipMatch, "like"), "%" + input + "%", branchNo, JMVipUsedRange, string.Empty);
        }

        public DataTable GetVipInfoByVipTel(string tel)
        {
            return VipQuery(VipListColumns + ", a.vip_add", "b.type_id is not null and (a.vip_tel = @input or a.mobile = @input)", tel, null, null, string.Empty);
        }

        public bool VipExist(string strInput)
        {
            return VipQuery("1 as found", "b.type_id is not null and a.card_id = @input", strInput, null, null, "top 1 ").Rows.Count > 0;
        }

        public bool VipExistInBranch(string strInput, string branchNo, string JMVipUsedRange)
        {
            return VipQuery("1 as found", "a.card_id = @input", strInput, branchNo, JMVipUsedRange, "top 1 ").Rows.Count > 0;
        }

        public bool VipOtherExist(string strInput)
        {
            return VipQuery("1 as found", "b.type_id is not null and " + VipOtherMatch, "%" + strInput + "%", null, null, "top 1 ").Rows.Count > 0;
        }

        public bool VipOtherExistInBranch(string strInput, string branchNo, string JMVipUsedRange)
        {
            return VipQuery("1 as found", VipOtherMatch, "%" + strInput + "%", branchNo, JMVipUsedRange, "top 1 ").Rows.Count > 0;
        }

        public string GetTradeTypeBranch(string branchNo)
        {
            return SIString.TryStr(DBHelper.GetSingle("select top 1 trade_type from t_bd_branch_info where branch_no = @branchNo", new SqlParameter("@branchNo", branchNo ?? string.Empty)));
        }

        public string GetVipBranchClsNo(string cardId)
        {
            return SIString.TryStr(DBHelper.GetSingle("select branch_clsno from t_bd_branch_info where branch_no = (select top 1 branch_no from t_rm_vip_info where card_id = @cardId)",
                new SqlParameter("@cardId", cardId ?? string.Empty)));
        }

        public DataTable GetVipTypeInfo(string card_type)
        {
            return DBHelper.GetData("select * from t_rm_vip_type where type_id = @card_type", new SqlParameter("@card_type", card_type ?? string.Empty));
        }

        public DataTable GetListVipType()
        {
            return DBHelper.GetData("select rtrim(ltrim(type_id)) as type_id, '[' + rtrim(type_id) + ']' + type_name as type_name from t_rm_vip_type");
        }

        /// <summary>
        /// How many stored-value payments the card made today (t_rm_vip_savelist, oper_type 5, a
        /// positive amount; refunds are negative).
        /// </summary>
        public long GetVipTodayUsenum(string cardId)
        {
            return SIString.TryInt(DBHelper.GetSingle(@"select count(1) from t_rm_vip_savelist where card_id = @card_id and oper_type = '5' and consum_amt > 0
                and convert(varchar(10), ope_date, 23) = convert(varchar(10), getdate(), 23)", new SqlParameter("@card_id", cardId ?? string.Empty)));
        }

        /// <summary>
        /// Sets the accumulated points of the receipt's member card to the sum of its point records.
        /// </summary>
        public bool RefreshVipPiont(string flowno, IDbTransaction iTrans)
        {
            const string sql = @"update t_rm_vip_info set ralvibex_num = (select isnull(sum(l.ralvibex_num), 0) from t_rm_vip_acclist l where l.card_id = t_rm_vip_info.card_id)
                where card_id in (select card_id from t_rm_vip_acclist where flow_no = @flow_no)";
            DBHelper.ExecuteSql(sql, new[] { new SqlParameter("@flow_no", flowno ?? string.Empty) }, iTrans);
            return true;
        }

        public decimal ComputerVipRemainPoint(string cardid)
        {
            return SIString.TryDec(DBHelper.GetSingle("select ralvibex_num - dec_num from t_rm_vip_info where card_id = @cardid", new SqlParameter("@cardid", cardid ?? string.Empty)), 0m);
        }

        public decimal ComputerVipCurPoint(string branchno, string flowno, string cardid)
        {
            return SIString.TryDec(DBHelper.GetSingle(@"select top 1 ralvibex_num from t_rm_vip_acclist
                where branch_no = @branchno and flow_no = @flowno and card_id = @cardid and oper_type = '0'",
                new SqlParameter("@branchno", branchno ?? string.Empty), new SqlParameter("@flowno", flowno ?? string.Empty), new SqlParameter("@cardid", cardid ?? string.Empty)), 0m);
        }

        /// <summary>
        /// A member point record, with the local insert statement and values (SqliteDal.VipPoints).
        /// </summary>
        public int Insert(t_rm_vip_acclist modelInterface, IDbTransaction objTrans)
        {
            var local = new SqliteDal(null, null);
            return DBHelper.ExecuteSql(local.GetInsertSql(), ToSqlParameters(local.GetModelParamete(modelInterface)).ToArray(), objTrans);
        }

        public int Insert(t_rm_vip_acclist modelInterface, List<PosSqlClass> posSqlList)
        {
            var local = new SqliteDal(null, null);
            posSqlList.Add(new PosSqlClass { Sql = local.GetInsertSql(), paramDetail = ToSqlParameters(local.GetModelParamete(modelInterface)) });
            return 1;
        }

        /// <summary>
        /// Adds a sale to the member's totals: amount, count, current and accumulated points.
        /// </summary>
        public int Update(string cardID, decimal saleAmt, decimal totalPoints, IDbTransaction objTrans)
        {
            const string sql = @"update t_rm_vip_info set consum_amt = consum_amt + @saleAmt, consum_count = consum_count + 1,
                now_ralvibex_num = now_ralvibex_num + @totalPoints, ralvibex_num = ralvibex_num + @totalPoints where card_id = @cardid";
            return DBHelper.ExecuteSql(sql, new[] { new SqlParameter("@saleAmt", saleAmt), new SqlParameter("@cardid", cardID ?? string.Empty), new SqlParameter("@totalPoints", totalPoints) }, objTrans);
        }
    }
}
