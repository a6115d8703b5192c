/*
 * Reads a member card's project quantities and gift items, and writes back quantity deductions and
 * gift pickups. The three queries embed the card id as a SQL literal, escaping single quotes by
 * doubling them, and return DataTables from DBHelper.GetData. The writers either run their
 * statements at once inside a caller-supplied transaction, or, in the overloads taking
 * List<PosSqlClass>, only append parameterized statements to that list. With the list form, the
 * caller decides when and how the queued statements run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    public partial class SqlDal
    {
        /// <summary>
        /// 返回会员项目可用数量汇总
        /// </summary>
        /// <returns></returns>
        public DataTable GetVipProjectCanUseSumList(string cardId, string itemNoList)
        {
            // Each row gives an item and its usable quantity. The quantity is limit_qty minus
            // real_qty when today is inside the item's date window, and 0 otherwise.
            StringBuilder sq = new StringBuilder();
            // Dates are compared as yyyy-mm-dd strings (style 121, cut to 10 characters), which
            // sort the same way as the dates. A null begin_date becomes 1900-01-01, so that item
            // counts as already started. A null real_operdate also becomes 1900-01-01, so that
            // item always yields 0.
            sq.Append("select item_no,(case when CONVERT(varchar(10),isnull(begin_date,'1900-01-01'),121) <= CONVERT(varchar(10),getdate(),121) ");
            sq.Append("and CONVERT(varchar(10),getdate(),121)<= CONVERT(varchar(10),isnull(real_operdate,'1900-01-01'),121) ");
            // Example: limit_qty 10 and real_qty 3 inside the window give can_use_sum 7; the same
            // row outside the window gives 0.
            sq.Append("then limit_qty-real_qty ELSE 0 END )as can_use_sum ");
            // The item list is spliced in as quoted literals, so it needs at least one item
            // number; an empty list leaves nothing between the parentheses of the in clause.
            sq.AppendFormat(" from t_rm_tend_vip_info  where t_rm_tend_vip_info.card_id ='{0}'and t_rm_tend_vip_info.item_no in ({1}) ", (cardId ?? string.Empty).Replace("'", "''"), QuoteVipItemNoList(itemNoList));

            return DBHelper.GetData(sq.ToString());
        }

        /// <summary>
        /// 将逗号分隔的货品编号列表（可带单引号）转换为转义后的 SQL 字符串字面量列表
        /// </summary>
        private static string QuoteVipItemNoList(string itemNoList)
        {
            // Null or empty input returns the empty string without splitting.
            if (string.IsNullOrEmpty(itemNoList))
            {
                return string.Empty;
            }

            // Empty pieces are dropped before trimming, so a piece of only spaces survives as an
            // empty literal ''. A piece already wrapped in single quotes is unwrapped and its
            // doubled quotes are undone. Every piece is then escaped and wrapped again, so quoted
            // and bare input end up the same. Example: 'A01',B02 becomes 'A01','B02', and 'O''K'
            // becomes 'O''K' again.
            var items = itemNoList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim())
                .Select(p => (p.Length >= 2 && p.StartsWith("'") && p.EndsWith("'")) ? p.Substring(1, p.Length - 2).Replace("''", "'") : p)
                .Select(p => "'" + p.Replace("'", "''") + "'");
            return string.Join(",", items.ToArray());
        }

        /// <summary>
        /// 查找会充值项目明细。
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetVipProjectDetail(string cardId)
        {
            StringBuilder SQL = new StringBuilder();
            // The left outer join keeps project rows that have no t_bd_item_info match; their
            // item_name is null. Item number 0000 always gets a fixed label instead of a looked-up
            // name.
            SQL.AppendFormat("  SELECT t_rm_tend_vip_info.card_id,   \r\n\t\t\tt_rm_tend_vip_info.card_no,  \r\n         t_rm_tend_vip_info.item_no,   \r\n         t_rm_tend_vip_info.limit_qty,   \r\n         t_rm_tend_vip_info.real_qty,   \r\n         t_rm_tend_vip_info.sale_price,   \r\n         t_rm_tend_vip_info.limit_amt,   \r\n         t_rm_tend_vip_info.comments, \r\n\t\t   t_rm_tend_vip_info.real_operdate,   \r\n         (case t_rm_tend_vip_info.item_no when '0000' then '储值卡' else t_bd_item_info.item_name end) as item_name\r\n    FROM t_rm_tend_vip_info left outer join  \r\n         t_bd_item_info on ( t_rm_tend_vip_info.item_no = t_bd_item_info.item_no )  \r\n   WHERE  \r\n         ( ( t_rm_tend_vip_info.card_id = '{0}' ) )     ", (cardId ?? string.Empty).Replace("'", "''"));

            return DBHelper.GetData(SQL.ToString());

        }

        /// <summary>
        /// 查询vip项目赠送列表
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetVipItemList(string cardId)
        {
            StringBuilder sb = new StringBuilder();
            // Only gifts not yet picked up (draw_flag '0') are returned, and only when today's
            // date falls between begin_date and end_date, with both ends inclusive.
            sb.AppendFormat(" select a.*,b.item_name from t_rm_vip_itemlist a \r\nleft join t_bd_item_info b on b.item_no=a.item_no\r\nwhere a.card_id = '{0}' and a.draw_flag='0' \r\nand (convert(char(10),getdate(),121) between a.begin_date and a.end_date)  ", (cardId ?? string.Empty).Replace("'", "''"));

            return DBHelper.GetData(sb.ToString());
        }

        /// <summary>
        /// 支付后更新会员领取项目赠送
        /// </summary>
        /// <param name="List"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public int UpdateVipItemList(List<t_rm_saleflow> List, List<PosSqlClass> posSqlList)
        {
            // A null list returns 0 and queues nothing. Any other list returns 1, even an empty
            // one.
            if (List == null)
            {
                return 0;
            }

            string sql;
            SqlParameter[] paras;
            PosSqlClass posSql;
            foreach (t_rm_saleflow info in List)
            {
                // Nothing runs here: one update per sale row is added to posSqlList, which must
                // not be null once List is non-null. The update marks the gift as picked up and
                // records the branch, operator and time. It matches the gift by flow_id against
                // the row's temp_rec_flow_id, plus item and card.
                sql = "update t_rm_vip_itemlist set draw_flag = 1,draw_branch_no = " +
                    "@draw_branch_no,draw_oper_id =@draw_oper_id,draw_oper_date=" +
                    "@draw_oper_date  WHERE flow_id = @flow_id and item_no=@item_no and card_id=@card_id";
                paras = new SqlParameter[] {		
				new SqlParameter("@draw_branch_no", info.branch_no),
				new SqlParameter("@flow_id",info.temp_rec_flow_id),
				new SqlParameter("@draw_oper_id",info.oper_id),
				new SqlParameter("@draw_oper_date",info.oper_date),
				new SqlParameter("@item_no",info.item_no),
				new SqlParameter("@card_id",info.card_id)
				};
                posSql = new PosSqlClass();
                posSql.Sql = sql;
                posSql.paramDetail = new List<SqlParameter>(paras);
                posSqlList.Add(posSql);
            }

            return 1;
        }

        /// <summary>
        /// 充值卡项目扣减后保存
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="cardId"></param>
        /// <param name="cardNo"></param>
        /// <param name="operId"></param>
        /// <param name="saleMan"></param>
        /// <param name="listTend"></param>
        /// <param name="itrans"></param>
        public bool SavCardProjectUpdate(string branchNo, string sheetNo, string cardId, string cardNo, string operId, string saleMan,
            List<t_rm_tend_vip_info> listTend, IDbTransaction itrans)
        {
            // real_qty is written as given, so each listTend entry must already hold the new
            // running total used. LTRIM on the stored card_no ignores its leading spaces, but the
            // bound value is not trimmed.
            string sqlUpdate = " UPDATE t_rm_tend_vip_info SET real_qty = @real_qty WHERE card_id = @card_id AND LTRIM(card_no) = @card_no AND item_no = @item_no  ";
            string sqlAdd = " INSERT INTO t_rm_tend_consume_detail ( card_id, item_no, remain_qty, real_qty, sale_price, oper_date, branch_no, flow_no, card_no, remain_amt, oper_id, sale_man, com_flag ) " +
                            "                                   VALUES ( @card_id, @item_no , @remain_qty, @real_qty, @sale_price, getdate(), @branch_no, @flow_no,@card_no, @remain_amt, @oper_id, @sale_man, '0' )";

            int retNum = 0;
            try
            {
                // Per item, the balance update runs before the history insert, both on itrans, so
                // they commit or roll back together with the caller's other work.
                foreach (t_rm_tend_vip_info info in listTend)
                {
                    retNum += DBHelper.ExecuteSql(sqlUpdate, new SqlParameter[] {
                        new SqlParameter("@real_qty", info.real_qty),
                        new SqlParameter("@card_id", info.card_id),
                        new SqlParameter("@card_no", info.card_no),
                        new SqlParameter("@item_no", info.item_no) },
                        itrans);

                    retNum += DBHelper.ExecuteSql(sqlAdd, new SqlParameter[] {
                        new SqlParameter("@card_id", info.card_id),
                        new SqlParameter("@item_no", info.item_no),
                        new SqlParameter("@remain_qty", info.limit_qty - info.real_qty),
                        new SqlParameter("@real_qty", info.use_qty),
                        new SqlParameter("@sale_price", Math.Abs(info.use_qty)== 0?0M:info.Use_Money / Math.Abs(info.use_qty)),
                        new SqlParameter("@branch_no", branchNo),
                        new SqlParameter("@flow_no", sheetNo),
                        new SqlParameter("@card_no", info.card_no),
                        new SqlParameter("@remain_amt", info.sale_price * (info.limit_qty - info.real_qty)),
                        new SqlParameter("@oper_id", operId),
                        new SqlParameter("@sale_man", saleMan) },
                        itrans
                        );
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            // true is returned whenever no statement threw; row counts do not affect the result.
            return true;
        }

        /// <summary>
        /// 充值卡项目扣减后保存。
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="cardId"></param>
        /// <param name="cardNo"></param>
        /// <param name="operId"></param>
        /// <param name="saleMan"></param>
        /// <param name="listTend"></param>
        /// <param name="posSqlList"></param>
        /// <returns></returns>
        public bool SavCardProjectUpdate(string branchNo, string sheetNo, string cardId, string cardNo, string operId, string saleMan,
             List<t_rm_tend_vip_info> listTend, List<PosSqlClass> posSqlList)
        {
            // These are the same statements and values as the transaction overload, but they are
            // only queued.
            string sqlUpdate = " UPDATE t_rm_tend_vip_info SET real_qty = @real_qty WHERE card_id = @card_id AND LTRIM(card_no) = @card_no AND item_no = @item_no  ";
            string sqlAdd = " INSERT INTO t_rm_tend_consume_detail ( card_id, item_no, remain_qty, real_qty, sale_price, oper_date, branch_no, flow_no, card_no, remain_amt, oper_id, sale_man, com_flag ) " +
                            "                                   VALUES ( @card_id, @item_no , @remain_qty, @real_qty, @sale_price, getdate(), @branch_no, @flow_no,@card_no, @remain_amt, @oper_id, @sale_man, '0' )";

            PosSqlClass posSql;
            try
            {
                // Two entries are appended per item, the update first and then the insert, so a
                // caller running the list in order keeps each balance change next to its history
                // row.
                foreach (t_rm_tend_vip_info info in listTend)
                {
                    SqlParameter[] parasUpdate = new SqlParameter[]{
                        new SqlParameter("@real_qty", info.real_qty),
                        new SqlParameter("@card_id", info.card_id),
                        new SqlParameter("@card_no", info.card_no),
                        new SqlParameter("@item_no", info.item_no)
                    };
                    posSql = new PosSqlClass();
                    posSql.Sql = sqlUpdate;
                    posSql.paramDetail = new List<SqlParameter>(parasUpdate);
                    posSqlList.Add(posSql);

                    SqlParameter[] parasAdd = new SqlParameter[]{
                        new SqlParameter("@card_id", info.card_id),
                        new SqlParameter("@item_no", info.item_no),
                        new SqlParameter("@remain_qty", info.limit_qty - info.real_qty),
                        new SqlParameter("@real_qty", info.use_qty),
                        new SqlParameter("@sale_price", Math.Abs(info.use_qty) == 0 ? 0M : info.Use_Money / Math.Abs(info.use_qty)),
                        new SqlParameter("@branch_no", branchNo),
                        new SqlParameter("@flow_no", sheetNo),
                        new SqlParameter("@card_no", info.card_no),
                        new SqlParameter("@remain_amt", info.sale_price * (info.limit_qty - info.real_qty)),
                        new SqlParameter("@oper_id", operId),
                        new SqlParameter("@sale_man", saleMan)
                    };
                    posSql = new PosSqlClass();
                    posSql.Sql = sqlAdd;
                    posSql.paramDetail = new List<SqlParameter>(parasAdd);
                    posSqlList.Add(posSql);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Returns true once all entries are appended; nothing has touched the database yet.
            return true;
        }


    }
}
