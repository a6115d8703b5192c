using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    /// <summary>
    /// The rest of the till's server queries (returns, gift certificates and gift items, members'
    /// stored value and points, pre-orders, pad orders, deliveries, the upload of a sale), written
    /// from their callers in POS/Bll: T-SQL on DBHelper, values as parameters. Statements that the
    /// local SqliteDal also runs take its text and values (ToSqlParameters).
    /// </summary>
    public partial class SqlDal
    {
        #region 退货

        /// <summary>
        /// The receipt of the branch whose number ends with the typed number (a till number typed
        /// without its 'T' prefix, or the last digits), newest first.
        /// </summary>
        public DataTable CheckSaleBill_T(string storeNo, string flowNo)
        {
            return DBHelper.GetData(@"select top 1 flow_no from t_rm_saleflow
                where branch_no = @branch_no and (flow_no = @flow_no or flow_no = 'T' + @flow_no or flow_no like @tail)
                order by oper_date desc",
                new SqlParameter("@branch_no", storeNo ?? string.Empty), new SqlParameter("@flow_no", flowNo ?? string.Empty),
                new SqlParameter("@tail", "%" + flowNo));
        }

        /// <summary>
        /// The delivery of the receipt: 1 paid, 0 not paid yet, -1 no delivery for it.
        /// </summary>
        public int CheckWSongBillPaid(string flowNo)
        {
            object obj = DBHelper.GetSingle("select top 1 pay_flag from t_rm_salecust_send where flow_no = @flow_no",
                new SqlParameter("@flow_no", flowNo ?? string.Empty));
            if (obj == null || obj == DBNull.Value)
            {
                return -1;
            }
            return SIString.TryStr(obj).Trim() == "1" ? 1 : 0;
        }

        public decimal GetSaleBillItemNum(string branchNo, string flowNo, string itemNo)
        {
            string sql = "select sum(sale_qnty) from t_rm_saleflow where branch_no = @branch_no and flow_no = @flow_no and item_no = @item_no";
            return SIString.TryDec(DBHelper.GetSingle(sql, new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@flow_no", flowNo ?? string.Empty), new SqlParameter("@item_no", itemNo ?? string.Empty)));
        }

        /// <summary>
        /// What was returned already of the item on the receipt: the lines of the returns that name
        /// it as their voucher.
        /// </summary>
        public decimal GetRetItemNum(string branchNo, string flowNo, string itemNo)
        {
            string sql = @"select sum(t2.sale_qnty) from t_rm_saleflow t2 where t2.item_no = @item_no
                and t2.flow_no in (select t1.flow_no from t_rm_payflow t1 where t1.voucher_no = @voucher_no and t1.sell_way = 'B' and t1.branch_no like @branch_no)";
            return SIString.TryDec(DBHelper.GetSingle(sql, new SqlParameter("@branch_no", branchNo + "%"),
                new SqlParameter("@voucher_no", flowNo ?? string.Empty), new SqlParameter("@item_no", itemNo ?? string.Empty)));
        }

        /// <summary>
        /// Pay ways a return pays back in (sale pay ways, member and stored-value cards included).
        /// </summary>
        public DataTable GetPayWayInfoForRet()
        {
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = '0' and pay_way not in ('CHG','ORD','DJF')");
        }

        /// <summary>
        /// The "other" pay ways of the pay form (those without a key of their own).
        /// </summary>
        public DataTable GetPayWayInfoForOther()
        {
            return GetOtherPayWay();
        }

        #endregion

        #region 赠品、赠品券

        public DataTable GettGiftItem()
        {
            return DBHelper.GetData("select gift_cls_no, item_no, item_qty, memo from t_rm_gift_item");
        }

        public DataTable GettGiftCls()
        {
            return DBHelper.GetData("select * from t_rm_gift_cls order by gift_cls_no");
        }

        public DataTable GettGiftCls(string clsNo)
        {
            return DBHelper.GetData("select * from t_rm_gift_cls where gift_cls_no = @gift_cls_no",
                new SqlParameter("@gift_cls_no", clsNo ?? string.Empty));
        }

        /// <summary>
        /// The valid (status 1, in their period) certificates of the numbers scanned.
        /// </summary>
        public DataTable GettGiftCertificate(List<string> cardLst)
        {
            if (cardLst == null || cardLst.Count == 0)
            {
                return new DataTable();
            }
            List<SqlParameter> parms = new List<SqlParameter>();
            for (int i = 0; i < cardLst.Count; i++)
            {
                parms.Add(new SqlParameter("@no" + i, cardLst[i] ?? string.Empty));
            }
            string sql = "select * from t_rm_gift_certificate where giftcert_no in (" + string.Join(",", parms.Select(p => p.ParameterName))
                + ") and status = '1' and convert(char(10),getdate(),121) between convert(char(10),begin_date,121) and convert(char(10),end_date,121)";
            return DBHelper.GetData(sql, parms.ToArray());
        }

        /// <summary>
        /// Records the certificate taken in payment on the receipt's pay flow (pay way GFT).
        /// </summary>
        public int InsertCertificateToFlow(string giftNo, string flowNo, string operId, string branchNo, List<PosSqlClass> posSqlList)
        {
            string sql = @"insert into t_rm_payflow (flow_id, flow_no, sale_amount, branch_no, pay_way, sell_way, card_no, coin_no, coin_rate, pay_amount, oper_date, oper_id, memo)
                select isnull((select max(flow_id) from t_rm_payflow where flow_no = @flow_no), 0) + 1, @flow_no, gift_money, @branch_no, 'GFT', 'A', giftcert_no, 'RMB', 1, gift_money, getdate(), @oper_id, '赠品券'
                from t_rm_gift_certificate where giftcert_no = @giftcert_no";
            posSqlList.Add(new PosSqlClass
            {
                Sql = sql,
                paramDetail = new List<SqlParameter> { new SqlParameter("@flow_no", flowNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty),
                    new SqlParameter("@oper_id", operId ?? string.Empty), new SqlParameter("@giftcert_no", giftNo ?? string.Empty) }
            });
            return 1;
        }

        #endregion

        #region 会员

        private const string CardVipColumns = @"b.type_name, a.consum_amt, b.sale_way, b.saving_flag, b.discount, b.price_type,
            a.card_type, a.ralvibex_num, a.dec_num, a.use_num, a.pass, a.card_id, a.card_no, a.sav_start_date,
            a.residual_amt, a.live_place, a.mobile, a.vip_tel, a.sav_end_date, b.ralvibex_amt, b.sale_amt,
            a.now_ralvibex_num, a.memo, a.vip_add, b.item_flag, b.ralvibex_flag, a.father_card, a.vip_email,
            a.vip_name, a.card_status, a.bth_flag, a.birthday, a.vip_start_date, a.vip_end_date";

        /// <summary>
        /// Members in their period whose card, number, phone, name or remark is the text (the local
        /// SqliteDal.GetVipInfo in T-SQL).
        /// </summary>
        public DataTable GetVipInfo(string cardId)
        {
            return DBHelper.GetData("select top 100 " + CardVipColumns + @" from t_rm_vip_info a, t_rm_vip_type b
                where rtrim(b.type_id) = rtrim(a.card_type) and getdate() between a.vip_start_date and a.vip_end_date
                and (a.card_id = @card_id or a.card_no = @card_id or a.mobile = @card_id or a.vip_tel = @card_id or a.vip_name = @card_id or isnull(a.vip_rem,'') = @card_id)",
                new SqlParameter("@card_id", cardId ?? string.Empty));
        }

        public DataTable GetVipInfoLike(string cardId)
        {
            return DBHelper.GetData("select top 100 " + CardVipColumns + @" from t_rm_vip_info a, t_rm_vip_type b
                where rtrim(b.type_id) = rtrim(a.card_type) and getdate() between a.vip_start_date and a.vip_end_date
                and (a.card_id like @card_id or a.card_no like @card_id or a.mobile like @card_id or a.vip_tel like @card_id or a.vip_name like @card_id or isnull(a.vip_rem,'') like @card_id)",
                new SqlParameter("@card_id", "%" + cardId + "%"));
        }

        /// <summary>
        /// The member of the card id with its type's settings, whatever its period or state.
        /// </summary>
        public DataTable GetCardVipInfo(string cardId)
        {
            return DBHelper.GetData("select " + CardVipColumns + @" from t_rm_vip_info a left join t_rm_vip_type b on rtrim(b.type_id) = rtrim(a.card_type)
                where a.card_id = @card_id", new SqlParameter("@card_id", cardId ?? string.Empty));
        }

        public DataTable GetCardVipAllInfo(string cardId)
        {
            return DBHelper.GetData(@"select a.*, b.type_name, b.sale_way, b.saving_flag, b.discount, b.price_type, b.item_flag, b.ralvibex_flag
                from t_rm_vip_info a left join t_rm_vip_type b on rtrim(b.type_id) = rtrim(a.card_type) where a.card_id = @card_id",
                new SqlParameter("@card_id", cardId ?? string.Empty));
        }

        /// <summary>
        /// The member price of the item for the member type (t_rm_vip_jf, valid today and on this
        /// weekday; 'Y' or empty type means every type).
        /// </summary>
        public decimal GetVipIfValue(string vipType, string itemNo, string priceType)
        {
            string sql = @"select top 1 isnull(new_price,0) from t_rm_vip_jf
                where item_no = @item_no and price_type = @price_type and (vip_type = @vip_type or vip_type = 'Y' or vip_type = '')
                and valid_date <= convert(char(10),getdate(),121) and end_date >= convert(char(10),getdate(),121)
                and substring(week, datepart(weekday, getdate()), 1) = '1' order by " + (priceType == "c" ? "item_no, flow_id" : "flow_id");
            return SIString.TryDec(DBHelper.GetSingle(sql, new SqlParameter("@vip_type", vipType ?? string.Empty),
                new SqlParameter("@item_no", itemNo ?? string.Empty), new SqlParameter("@price_type", priceType ?? string.Empty)));
        }

        /// <summary>
        /// The member multiple of the sale line: by item, else by its class and the classes above it
        /// (the code two characters shorter each step), else by its brand.
        /// </summary>
        public decimal GetVipIfValue(string vipType, t_rm_saleflow saleflow)
        {
            decimal value = GetVipIfValue(vipType, saleflow.item_no, "i");
            string clsno = saleflow.item_clsno ?? string.Empty;
            for (int i = clsno.Length; value == 0 && i >= 2; i -= 2)
            {
                value = GetVipIfValue(vipType, clsno.Substring(0, i), "c");
            }
            return value == 0 ? GetVipIfValue(vipType, saleflow.item_brand, "b") : value;
        }

        /// <summary>
        /// What the member has spent already in the plan (its sales less its returns).
        /// </summary>
        public decimal GetSoldQty(string plan_no, string card_id)
        {
            const string sql = @"select sum(case when sell_way = 'B' then -sale_money else sale_money end) from t_rm_saleflow
                where plan_no = @plan_no and card_id = @card_id and sell_way in ('A','B')";
            return SIString.TryDec(DBHelper.GetSingle(sql, new SqlParameter("@plan_no", plan_no ?? string.Empty), new SqlParameter("@card_id", card_id ?? string.Empty)));
        }

        /// <summary>
        /// A switch kept on the server as a system parameter of the branch (sys_var_value 1).
        /// </summary>
        public bool IsAlive(string branchNo, string sys_var_id)
        {
            return SIString.TryStr(DBHelper.GetSingle("select sys_var_value from t_sys_system where branch_no = @branch_no and sys_var_id = @sys_var_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@sys_var_id", sys_var_id ?? string.Empty))).Trim() == "1";
        }

        /// <summary>
        /// The saving rule of the member type: its own stored-value rule (t_rm_vip_type) or the
        /// recharge rules (t_rm_vip_saveset).
        /// </summary>
        public string GetVipSavingflag(string vipType)
        {
            return SIString.TryStr(DBHelper.GetSingle("select saving_flag from t_rm_vip_type where rtrim(type_id) = rtrim(@type_id)",
                new SqlParameter("@type_id", vipType ?? string.Empty))).Trim();
        }

        /// <summary>
        /// The amount given with a recharge of savMoney: the recharge rule (t_rm_vip_saveset) in
        /// force today whose band holds the amount.
        /// </summary>
        public decimal GetGifMoney(decimal savMoney, string branch_no)
        {
            return SIString.TryDec(DBHelper.GetSingle(@"select top 1 send_amt from t_rm_vip_saveset
                where getdate() between begin_date and end_date and @amt >= start_amt and @amt <= end_amt order by start_amt desc",
                new SqlParameter("@amt", savMoney)));
        }

        /// <summary>
        /// The member's stored-value gifts not yet returned (t_rm_vip_sac_flow, in their period).
        /// </summary>
        public DataTable GetSacMoney(string cardId)
        {
            return DBHelper.GetData(@"select flow_id, ralvibex_num, begin_date, end_date from t_rm_vip_sac_flow
                where card_id = @card_id and isnull(ex_flag,'0') = '0' and getdate() between begin_date and end_date order by flow_id",
                new SqlParameter("@card_id", cardId ?? string.Empty));
        }

        /// <summary>
        /// Marks the gift flow used (Y) or failed (F) with the amount returned, queued with the sale.
        /// </summary>
        public bool UpdateSacFlow(decimal flowId, decimal reAmt, string flag, List<PosSqlClass> posSqlList)
        {
            posSqlList.Add(new PosSqlClass
            {
                Sql = "update t_rm_vip_sac_flow set ex_flag = @ex_flag, re_amt = @re_amt where flow_id = @flow_id",
                paramDetail = new List<SqlParameter> { new SqlParameter("@ex_flag", flag ?? string.Empty), new SqlParameter("@re_amt", reAmt), new SqlParameter("@flow_id", flowId) }
            });
            return true;
        }

        /// <summary>
        /// Writes the stored value back to the card after a recharge: the balance from the card's
        /// row in dtInfo, plus the given amount, and one account line for the receipt.
        /// </summary>
        public bool UpdateResidualAmt(string payWay, string cardNo, DataTable dtInfo, string flow_no, decimal favAmt, out string errMsg)
        {
            errMsg = string.Empty;
            if (dtInfo == null || dtInfo.Rows.Count == 0)
            {
                errMsg = "没有找到会员信息";
                return false;
            }
            DataRow row = dtInfo.Rows[0];
            string cardId = SIString.TryStr(row["card_id"]);
            decimal residual = SIString.TryDec(row["residual_amt"]);
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            try
            {
                DBHelper.ExecuteSql("update t_rm_vip_info set residual_amt = @residual_amt where card_id = @card_id",
                    new SqlParameter[] { new SqlParameter("@residual_amt", residual + favAmt), new SqlParameter("@card_id", cardId) }, trans);
                DBHelper.ExecuteSql(@"insert into t_rm_vip_acclist (consum_amt, ralvibex_num, oper_des, memo, card_id, card_no, card_type, branch_no, oper_type, oper_id, ope_date, flow_no)
                    values (@amt, 0, @pay_way, '储值', @card_id, @card_no, @card_type, @branch_no, 'S', @oper_id, getdate(), @flow_no)",
                    new SqlParameter[] { new SqlParameter("@amt", favAmt), new SqlParameter("@pay_way", payWay ?? string.Empty), new SqlParameter("@card_id", cardId),
                        new SqlParameter("@card_no", cardNo ?? string.Empty), new SqlParameter("@card_type", SIString.TryStr(row["card_type"])),
                        new SqlParameter("@branch_no", GVar.BranchNo ?? string.Empty), new SqlParameter("@oper_id", GOper.OperId ?? string.Empty),
                        new SqlParameter("@flow_no", flow_no ?? string.Empty) }, trans);
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The points of the returned receipt taken back from the card: an account line with the
        /// negative points the sale earned, and the card's points lowered by them.
        /// </summary>
        public bool InsertRetPoint(string sourceFlowNo, string newFlowNo, string cardId, string branchNo, string operId, decimal saleAmount, IDbTransaction objTrans)
        {
            foreach (PosSqlClass item in RetPointSql(sourceFlowNo, newFlowNo, cardId, branchNo, operId, saleAmount, "card_id"))
            {
                DBHelper.ExecuteSql(item.Sql, item.paramDetail.ToArray(), objTrans);
            }
            return true;
        }

        public bool InsertRetPoint(string sourceFlowNo, string newFlowNo, string cardId, string branchNo, string operId, decimal saleAmount, List<PosSqlClass> posSqlList)
        {
            posSqlList.AddRange(RetPointSql(sourceFlowNo, newFlowNo, cardId, branchNo, operId, saleAmount, "card_id"));
            return true;
        }

        /// <summary>
        /// The same for the parent card that shared in the points (father_card); nothing when the
        /// card has none.
        /// </summary>
        public bool InsertRetFarPoint(string sourceFlowNo, string newFlowNo, string cardId, string fatherCard, string branchNo, string operId, decimal saleAmount, IDbTransaction objTrans)
        {
            if (string.IsNullOrEmpty(fatherCard) || fatherCard.Trim() == cardId)
            {
                return true;
            }
            foreach (PosSqlClass item in RetPointSql(sourceFlowNo, newFlowNo, fatherCard.Trim(), branchNo, operId, saleAmount, "card_id"))
            {
                DBHelper.ExecuteSql(item.Sql, item.paramDetail.ToArray(), objTrans);
            }
            return true;
        }

        private static List<PosSqlClass> RetPointSql(string sourceFlowNo, string newFlowNo, string cardId, string branchNo, string operId, decimal saleAmount, string keyColumn)
        {
            Func<List<SqlParameter>> parms = () => new List<SqlParameter> { new SqlParameter("@source", sourceFlowNo ?? string.Empty),
                new SqlParameter("@flow_no", newFlowNo ?? string.Empty), new SqlParameter("@card_id", cardId ?? string.Empty),
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@oper_id", operId ?? string.Empty),
                new SqlParameter("@amt", saleAmount) };
            const string points = "(select isnull(sum(ralvibex_num),0) from t_rm_vip_acclist where flow_no = @source and " + "card_id = @card_id)";
            return new List<PosSqlClass>
            {
                new PosSqlClass { Sql = @"insert into t_rm_vip_acclist (consum_amt, ralvibex_num, oper_des, memo, card_id, card_no, card_type, branch_no, oper_type, oper_id, ope_date, flow_no)
                    select -@amt, -" + points + @", '退货', @source, card_id, card_no, card_type, @branch_no, 'R', @oper_id, getdate(), @flow_no from t_rm_vip_info where " + keyColumn + " = @card_id",
                    paramDetail = parms() },
                new PosSqlClass { Sql = "update t_rm_vip_info set now_ralvibex_num = now_ralvibex_num - " + points + ", ralvibex_num = ralvibex_num - " + points
                    + ", consum_amt = consum_amt - @amt where " + keyColumn + " = @card_id", paramDetail = parms() },
            };
        }

        public int Insert(t_rm_vip_acclist model, IDbTransaction objTrans)
        {
            var local = new Dal.SqliteDal.SqliteDal(null, null);
            return DBHelper.ExecuteSql(local.GetInsertSql(), ToSqlParameters(local.GetModelParamete(model)).ToArray(), objTrans);
        }

        public int Insert(t_rm_vip_acclist model, List<PosSqlClass> posSqlList)
        {
            var local = new Dal.SqliteDal.SqliteDal(null, null);
            posSqlList.Add(new PosSqlClass { Sql = local.GetInsertSql(), paramDetail = ToSqlParameters(local.GetModelParamete(model)) });
            return 1;
        }

        /// <summary>
        /// The sale counted on the card: amount, one more visit, points earned.
        /// </summary>
        public int Update(string cardID, decimal saleAmt, decimal totalPoints, IDbTransaction objTrans)
        {
            string sql = @"update t_rm_vip_info set consum_amt = consum_amt + @saleAmt, consum_count = consum_count + 1,
                now_ralvibex_num = now_ralvibex_num + @totalPoints, ralvibex_num = ralvibex_num + @totalPoints where rtrim(card_id) = @cardid";
            return DBHelper.ExecuteSql(sql, new SqlParameter[] { new SqlParameter("@saleAmt", saleAmt), new SqlParameter("@cardid", cardID ?? string.Empty),
                new SqlParameter("@totalPoints", totalPoints) }, objTrans);
        }

        #endregion

        #region 预订、平板单、送货

        /// <summary>
        /// The open pre-orders of the branch; a pre-order is taken out at any till of the branch,
        /// so the till does not narrow them.
        /// </summary>
        public DataTable GetOrderCustData(string filter, string branchNo, string posId)
        {
            return GetOrderCustData(filter, branchNo);
        }

        public DataTable GetOrderItem(string flowNo)
        {
            return GetOrderCustDataByFlowNo(flowNo);
        }

        public int InsertPayForRetOrder(t_rm_payflow payflow)
        {
            return InsertPayForRetOrder(payflow, payflow.flow_no);
        }

        /// <summary>
        /// The pre-order (t_rm_order_saleflow) and its deposit payments, in one transaction.
        /// </summary>
        public int SaveOrderSaleData(List<t_rm_order_saleflow> lstSaleflow, List<t_rm_payflow> lstPayflow)
        {
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            try
            {
                int rows = 0;
                foreach (t_rm_order_saleflow item in lstSaleflow)
                {
                    rows += InsertObject("t_rm_order_saleflow", item, trans);
                }
                SavePayFlow(lstPayflow, trans);
                trans.Commit();
                return rows;
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// The pad's open orders of the branch (one row per order, oldest first).
        /// </summary>
        public DataTable GetPadOrderFlowNo(string branch_no)
        {
            return DBHelper.GetData(@"select flow_no, card_id, min(oper_date) as oper_date from t_rm_pad_saleflow
                where branch_no = @branch_no group by flow_no, card_id order by min(oper_date)",
                new SqlParameter("@branch_no", branch_no ?? string.Empty));
        }

        public DataTable GetPadOrderSaleRow(string branch_no, string strFlowNo)
        {
            return DBHelper.GetData(@"select a.*, b.item_name from t_rm_pad_saleflow a left join t_bd_item_info b on a.item_no = b.item_no
                where a.branch_no = @branch_no and a.flow_no = @flow_no order by a.flow_id",
                new SqlParameter("@branch_no", branch_no ?? string.Empty), new SqlParameter("@flow_no", strFlowNo ?? string.Empty));
        }

        public void DeletePadOrder(string branch_no, string strFlowNo, List<PosSqlClass> posSqlList)
        {
            posSqlList.Add(new PosSqlClass
            {
                Sql = "delete from t_rm_pad_saleflow where branch_no = @branch_no and flow_no = @flow_no",
                paramDetail = new List<SqlParameter> { new SqlParameter("@branch_no", branch_no ?? string.Empty), new SqlParameter("@flow_no", strFlowNo ?? string.Empty) }
            });
        }

        public void DeletePadOrder(string branch_no, string strFlowNo)
        {
            DBHelper.ExecuteSql("delete from t_rm_pad_saleflow where branch_no = @branch_no and flow_no = @flow_no",
                new SqlParameter("@branch_no", branch_no ?? string.Empty), new SqlParameter("@flow_no", strFlowNo ?? string.Empty));
        }

        /// <summary>
        /// Retail customers (t_rm_salecust_info_temp) whose number, name, phone or address holds the
        /// text.
        /// </summary>
        public DataTable GetSaleCustInfoWS(string custNo)
        {
            return DBHelper.GetData(@"select * from t_rm_salecust_info_temp
                where temp_cust_no like @key or cust_name like @key or cust_tel like @key or cust_addr like @key",
                new SqlParameter("@key", "%" + custNo + "%"));
        }

        public DataTable GetSaleCustInfoTempById(string custNo)
        {
            return DBHelper.GetData("select * from t_rm_salecust_info_temp where temp_cust_no = @temp_cust_no",
                new SqlParameter("@temp_cust_no", custNo ?? string.Empty));
        }

        /// <summary>
        /// The branch's deliveries in the pay state of this till's receipts.
        /// </summary>
        public DataTable WsGetSelect(string branch_no, string pay_flag, string flow_no, string posId)
        {
            return DBHelper.GetData("select " + SendColumns + @" from t_rm_salecust_send where branch_no = @branch_no and pay_flag = @pay_flag
                and (flow_no like @pos or flow_no like 'T' + @pos)
                and (flow_no like @key or cust_tel like @key or cust_name like @key or cust_man like @key or cust_addr like @key) order by oper_date desc",
                new SqlParameter("@branch_no", branch_no ?? string.Empty), new SqlParameter("@pay_flag", pay_flag ?? string.Empty),
                new SqlParameter("@pos", (posId ?? string.Empty) + "%"), new SqlParameter("@key", "%" + flow_no + "%"));
        }

        /// <summary>
        /// The branch's online orders not downloaded yet (the receipts still to print).
        /// </summary>
        public DataTable GetWddInfo(string branchNo)
        {
            return DBHelper.GetData(@"select distinct sheet_no, orderman, ordertel, oper_date, a.address, openid, shopid, ver, pay_type, deal_type, card_id, paystatus,
                a.branch_no, b.branch_name, memo from t_order_bill_weixin a left join t_bd_branch_info b on a.branch_no = b.branch_no
                where a.branch_no = @branch_no and (IsDownload is null or IsDownload = '0') order by oper_date",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        #endregion

        #region 促销

        /// <summary>
        /// The conditions every special price of the till shares: the branch, today in its period,
        /// today's weekday set in week (one character per day from Sunday), and the time of day in
        /// its hours when it has them.
        /// </summary>
        private const string SpecPriceToday = @" rtrim(spec.branch_no) = @branch_no and getdate() between spec.start_date and spec.end_date
            and substring(spec.week, datepart(weekday, getdate()), 1) = '1'
            and (spec.begin_time is null or rtrim(spec.begin_time) = '' or convert(char(8), getdate(), 108) between spec.begin_time and spec.end_time)";

        private static DataTable SpecPrice(string columns, string join, string condition, string branchNo, params SqlParameter[] more)
        {
            List<SqlParameter> parms = new List<SqlParameter> { new SqlParameter("@branch_no", branchNo ?? string.Empty) };
            parms.AddRange(more);
            return DBHelper.GetData("select " + columns + " from t_rm_spec_price spec " + join + " where " + SpecPriceToday + condition, parms.ToArray());
        }

        public DataTable GetSpecPriceDataTable(string branchNo, string item_no)
        {
            return SpecPrice("item.item_name, spec.*", "left join t_bd_item_info item on spec.item_no = item.item_no", string.Empty, branchNo);
        }

        public DataTable GetSpecPriceOfPF(string branchNo)
        {
            return SpecPrice("spec.*, item.item_name, zsitem.item_name as gift_itemName",
                "join t_bd_item_info item on spec.item_no = item.item_no join t_bd_item_info zsitem on rtrim(zsitem.item_no) = spec.gift_item",
                " and rtrim(spec.special_type) = '3'", branchNo);
        }

        public DataTable GetSpecPriceOfPG(string branchNo)
        {
            return SpecPrice("item.item_name, spec.*", "left join t_bd_item_info item on spec.item_no = item.item_no", " and rtrim(spec.special_type) = 'D'", branchNo);
        }

        public DataTable GetSpecPriceOfPH(string branchNo, decimal totSaleAmt)
        {
            return SpecPrice("spec.*, item.item_name", "join t_bd_item_info item on spec.item_no = item.item_no",
                " and rtrim(spec.special_type) = '9' and spec.reach_val <= @tot", branchNo, new SqlParameter("@tot", totSaleAmt));
        }

        public DataTable GetSpecPriceOfPHAndPZ(string branchNo)
        {
            return SpecPrice("spec.*, item.item_name", "join t_bd_item_info item on spec.item_no = item.item_no", " and rtrim(spec.special_type) = '9'", branchNo);
        }

        public DataTable GetSpecPriceOfPZ(string branchNo)
        {
            return SpecPrice("spec.*, item.item_name", "join t_bd_item_info item on spec.item_no = item.item_no", " and rtrim(spec.special_type) = 'E'", branchNo);
        }

        /// <summary>
        /// where: the quoted special types the caller lists (PromoteBll builds it from its own
        /// constants), e.g. '1','2'.
        /// </summary>
        public DataTable GetSpecPriceOfSpecialType(string branchNo, string where)
        {
            return SpecPrice("spec.*, item.item_name", "join t_bd_item_info item on spec.item_no = item.item_no",
                " and rtrim(spec.special_type) in (" + where + ")", branchNo);
        }

        #endregion

        #region 上传

        /// <summary>
        /// A finished sale: its lines, payments and the member's account line, in one transaction.
        /// </summary>
        public int SaveSaleData(List<t_rm_saleflow> lstSaleflow, List<t_rm_payflow> lstPayflow, t_rm_vip_acclist acclist)
        {
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            try
            {
                int rows = SaveSaleFlow(lstSaleflow, trans);
                rows += SavePayFlow(lstPayflow, trans);
                if (acclist != null)
                {
                    rows += Insert(acclist, trans);
                }
                trans.Commit();
                return rows;
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Sales uploaded from the till's local database: the rows of its sale, pay and account
        /// tables, with the columns the server's tables share, in one transaction.
        /// </summary>
        public int SaveSaleData(DataTable dtSale, DataTable dtPay, DataTable dtAcclist)
        {
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            try
            {
                int rows = InsertRows("t_rm_saleflow", dtSale, trans) + InsertRows("t_rm_payflow", dtPay, trans) + InsertRows("t_rm_vip_acclist", dtAcclist, trans);
                trans.Commit();
                return rows;
            }
            catch
            {
                trans.Rollback();
                throw;
            }
        }

        private static string[] ServerColumns(string table, IEnumerable<string> names, IDbTransaction trans)
        {
            DataTable schema = DBHelper.GetData("select top 0 * from " + table);
            HashSet<string> wanted = new HashSet<string>(names, StringComparer.OrdinalIgnoreCase);
            return schema.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                .Where(c => wanted.Contains(c) && !schema.Columns[c].AutoIncrement).ToArray();
        }

        private static int InsertRows(string table, DataTable dt, IDbTransaction trans)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return 0;
            }
            string[] cols = ServerColumns(table, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName), trans);
            string sql = "insert into " + table + " (" + string.Join(",", cols) + ") values (" + string.Join(",", cols.Select(c => "@" + c)) + ")";
            int rows = 0;
            foreach (DataRow row in dt.Rows)
            {
                rows += DBHelper.ExecuteSql(sql, cols.Select(c => new SqlParameter("@" + c, row[c] ?? DBNull.Value)).ToArray(), trans);
            }
            return rows;
        }

        private static int InsertObject(string table, object item, IDbTransaction trans)
        {
            var props = item.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
            string[] cols = ServerColumns(table, props.Keys, trans);
            string sql = "insert into " + table + " (" + string.Join(",", cols) + ") values (" + string.Join(",", cols.Select(c => "@" + c)) + ")";
            return DBHelper.ExecuteSql(sql, cols.Select(c => new SqlParameter("@" + c, props[c].GetValue(item, null) ?? DBNull.Value)).ToArray(), trans);
        }

        #endregion
    }
}
