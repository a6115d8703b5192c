using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.ElectronicScale;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SHDSheetMasterDal (sheet master t_shd_sheet_master, detail t_shd_sheet_detail)
    /// 上户（送奶到户）：单据明细每天的送货在 t_shd_delivery_flow（delivery_flag '1' 送货，'0' 不送；
    /// sale_flag/sale_oper/sale_date 确认送达；tp_flag/tp_oper/tp_date 退瓶），暂停记录在
    /// t_shd_sheet_detail_detail，收款在 t_shd_recpay_flow_detail
    /// </summary>
    public class SHDSheetMasterDal : TableSheetDal
    {
        private static readonly TableDal _messFlow = new TableDal(typeof(mess_t_mess_flow), "flow_id");

        /// <summary>
        /// 送货流水连同客户、商品、送货员与机构的名称；chk 为表格的选择列
        /// </summary>
        private const string FlowSelect = @"select '0' as chk, f.*, s.sup_name, s.sup_addr, s.sup_tel, s.mobile, a.supcust_clsname,
                                              i.item_name, o.oper_name, b.branch_name
                                            from t_shd_delivery_flow f
                                            left join t_bd_supcust_info s on s.supcust_no = f.supcust_no
                                            left join t_bd_supcust_area a on a.supcust_clsno = s.region_no
                                            left join t_bd_item_info i on i.item_no = f.item_no
                                            left join t_sys_operator o on o.oper_id = f.delivery_man
                                            left join t_bd_branch_info b on b.branch_no = f.branch_no ";

        /// <summary>
        /// 执行中（order_status '0'）且已审核的上户单明细，连同客户与商品名称
        /// </summary>
        private const string RunningDetailSelect = @"select '0' as chk, d.*, m.supcust_no, m.branch_no, m.delivery_man, s.sup_name, s.mobile, i.item_name,
                                                       week1 = substring(d.del_week, 1, 1), week2 = substring(d.del_week, 2, 1), week3 = substring(d.del_week, 3, 1),
                                                       week4 = substring(d.del_week, 4, 1), week5 = substring(d.del_week, 5, 1), week6 = substring(d.del_week, 6, 1),
                                                       week7 = substring(d.del_week, 7, 1)
                                                     from t_shd_sheet_detail d
                                                     join t_shd_sheet_master m on m.sheet_no = d.sheet_no
                                                     left join t_bd_supcust_info s on s.supcust_no = m.supcust_no
                                                     left join t_bd_item_info i on i.item_no = d.item_no
                                                     where m.order_status = '0' and m.approve_flag = '1' and m.branch_no like @branch_no + '%' ";

        public SHDSheetMasterDal() : base(typeof(t_shd_sheet_master), "t_shd_sheet_detail") { }

        private static bool Checked(DataRow row)
        {
            return row.RowState != DataRowState.Deleted && row.Table.Columns.Contains("chk") && SIString.TryStr(row["chk"]) == "1";
        }

        private static SqlTranParm Tran(string sql, params SqlParameter[] parms)
        {
            return new SqlTranParm { CommandText = sql, Parameters = parms };
        }

        private static bool RunTran(List<SqlTranParm> list)
        {
            return list.Count > 0 && DBHelper.ExecuteSqlTran(list) > 0;
        }

        /// <summary>
        /// 采集：两条语句在一个事务中执行
        /// </summary>
        public bool MakeCollections(string sql1, string sql2)
        {
            return RunTran(new List<SqlTranParm> { Tran(sql1), Tran(sql2) });
        }

        /// <summary>
        /// 某送货员（deliveryMan 为前缀，% 为全部）某天（yyyy-MM-dd）要送、还未确认送达的送货流水
        /// </summary>
        public DataTable TodaySendQuery(string deliveryMan, string deliveryDate, string branchNo)
        {
            return DBHelper.GetData(FlowSelect + @"where f.delivery_man like @delivery_man and convert(char(10), f.delivery_date, 121) = @delivery_date
                                                     and f.branch_no like @branch_no + '%' and f.delivery_flag = '1' and isnull(f.sale_flag, '0') <> '1'
                                                   order by f.delivery_man, f.supcust_no, f.item_no",
                new SqlParameter("@delivery_man", deliveryMan ?? "%"), new SqlParameter("@delivery_date", deliveryDate ?? string.Empty),
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 选中（chk 为 1）的送货流水确认送达
        /// </summary>
        public bool TodaySendConfirm(DataTable dt, string operId)
        {
            List<SqlTranParm> list = new List<SqlTranParm>();
            foreach (DataRow row in dt.Rows)
            {
                if (Checked(row))
                    list.Add(Tran("update t_shd_delivery_flow set sale_flag = '1', sale_oper = @oper_id, sale_date = getdate() where flow_id = @flow_id",
                        new SqlParameter("@oper_id", operId ?? string.Empty), new SqlParameter("@flow_id", row["flow_id"])));
            }
            return RunTran(list);
        }

        /// <summary>
        /// 瓶奶（del_subno_flag '1'）已送达、还未退瓶的送货流水，条件为 listParms（送货员、送货日期）
        /// </summary>
        public DataTable ReturnBottleQuery(ListParams listParms, string branchNo)
        {
            List<SqlParameter> parms = new List<SqlParameter> { new SqlParameter("@branch_no", branchNo ?? string.Empty) };
            string where = string.Empty;
            if (listParms != null)
            {
                foreach (Parms item in listParms.ListParms)
                {
                    // 只接受流水表的列名
                    if (item.ColumnName != "delivery_man" && item.ColumnName != "delivery_date")
                        continue;
                    string p = "@p" + parms.Count;
                    where += item.ColumnName == "delivery_date"
                        ? " and convert(char(10), f.delivery_date, 121) = " + p
                        : " and f.delivery_man like " + p;
                    parms.Add(new SqlParameter(p, SIValue(item.Value)));
                }
            }
            return DBHelper.GetData(FlowSelect + @"where f.branch_no like @branch_no + '%' and f.del_subno_flag = '1' and f.sale_flag = '1'
                                                     and isnull(f.tp_flag, '0') <> '1'" + where + " order by f.delivery_man, f.supcust_no", parms.ToArray());
        }

        private static string SIValue(object v)
        {
            return v == null ? string.Empty : v.ToString();
        }

        /// <summary>
        /// 选中的送货流水已退瓶
        /// </summary>
        public bool ReturnBottleConfirm(DataTable dt, string operId)
        {
            List<SqlTranParm> list = new List<SqlTranParm>();
            foreach (DataRow row in dt.Rows)
            {
                if (Checked(row))
                    list.Add(Tran("update t_shd_delivery_flow set tp_flag = '1', tp_oper = @oper_id, tp_date = getdate() where flow_id = @flow_id",
                        new SqlParameter("@oper_id", operId ?? string.Empty), new SqlParameter("@flow_id", row["flow_id"])));
            }
            return RunTran(list);
        }

        /// <summary>
        /// 到 endDate 为止配送结束的执行中上户单明细（cusNo 为客户编码的模式，% 为全部）
        /// </summary>
        public DataTable ExpirationReminderQuery(string endDate, string cusNo, string branchNo)
        {
            return DBHelper.GetData(RunningDetailSelect + " and m.supcust_no like @supcust_no and d.del_enddate <= @end_date order by d.del_enddate, m.supcust_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@supcust_no", string.IsNullOrEmpty(cusNo) ? "%" : cusNo),
                new SqlParameter("@end_date", SIDate(endDate)));
        }

        private static DateTime SIDate(string text)
        {
            DateTime d;
            return DateTime.TryParse(text, out d) ? d : DateTime.MaxValue;
        }

        /// <summary>
        /// 记入短信流水（mess_t_mess_flow），由短信程序发出
        /// </summary>
        public bool SendShortMessage(List<mess_t_mess_flow> lstMess)
        {
            // flow_id is generated by the table (identity), so it is left out of the insert.
            string[] cols = _messFlow.Columns.Where(c => !string.Equals(c, "flow_id", StringComparison.OrdinalIgnoreCase)).ToArray();
            string insert = "insert into mess_t_mess_flow (" + string.Join(",", cols) + ") values (" + string.Join(",", cols.Select(c => "@" + c)) + ")";
            List<SqlTranParm> list = new List<SqlTranParm>();
            foreach (mess_t_mess_flow mess in lstMess)
                list.Add(Tran(insert, _messFlow.GetModelParamete(mess)));
            return RunTran(list);
        }

        /// <summary>
        /// 客户执行中的上户单明细，暂停天数与暂停后开始日期（stop_day、stop_date）可填
        /// </summary>
        public DataTable PauseSendQuery(string supcust_no, string branchNo)
        {
            return DBHelper.GetData(RunningDetailSelect + " and m.supcust_no = @supcust_no order by d.sheet_no, d.item_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@supcust_no", supcust_no ?? string.Empty));
        }

        /// <summary>
        /// 选中的明细暂停：暂停期间（暂停后开始日期前 stop_day 天起）的送货流水改为不送，明细记下暂停，
        /// 暂停记录写入 t_shd_sheet_detail_detail
        /// </summary>
        public bool PauseSendConfirm(DataTable dt, string operId)
        {
            List<SqlTranParm> list = new List<SqlTranParm>();
            foreach (DataRow row in dt.Rows)
            {
                if (!Checked(row))
                    continue;
                DateTime stopDate = Convert.ToDateTime(row["stop_date"]).Date;
                decimal stopDay = SIString.TryDec(row["stop_day"]);
                Func<SqlParameter[]> parms = () => new[]
                {
                    new SqlParameter("@sheet_no", SIString.TryStr(row["sheet_no"])), new SqlParameter("@item_no", SIString.TryStr(row["item_no"])),
                    new SqlParameter("@stop_day", stopDay), new SqlParameter("@stop_date", stopDate),
                    new SqlParameter("@begin_date", stopDate.AddDays(-(double)stopDay)), new SqlParameter("@oper_id", operId ?? string.Empty),
                    new SqlParameter("@supcust_no", SIString.TryStr(row["supcust_no"])), new SqlParameter("@branch_no", SIString.TryStr(row["branch_no"]))
                };
                list.Add(Tran(@"update t_shd_delivery_flow set delivery_flag = '0', oper_id = @oper_id, oper_date = getdate()
                                where voucher_no = @sheet_no and item_no = @item_no and delivery_date >= @begin_date and delivery_date < @stop_date
                                  and isnull(sale_flag, '0') <> '1'", parms()));
                list.Add(Tran("update t_shd_sheet_detail set stop_day = @stop_day, stop_date = @stop_date where sheet_no = @sheet_no and item_no = @item_no", parms()));
                list.Add(Tran(@"insert into t_shd_sheet_detail_detail (voucher_no, stop_day, stop_date, oper_id, oper_date, supcust_no, branch_no)
                                values (@sheet_no, @stop_day, @stop_date, @oper_id, getdate(), @supcust_no, @branch_no)", parms()));
            }
            return RunTran(list);
        }

        /// <summary>
        /// 单据该商品在暂停后开始日期之前（从明天起）是否还有要送的送货流水
        /// </summary>
        public DataTable PauseSendCheckDeliveryFlow(string sheetNo, string itemNo, DateTime dtEnd)
        {
            return DBHelper.GetData(@"select * from t_shd_delivery_flow where voucher_no = @sheet_no and item_no = @item_no
                                        and delivery_date >= @begin_date and delivery_date < @end_date and delivery_flag = '1'",
                new SqlParameter("@sheet_no", (sheetNo ?? string.Empty).Trim()), new SqlParameter("@item_no", (itemNo ?? string.Empty).Trim()),
                new SqlParameter("@begin_date", DateTime.Today.AddDays(1)), new SqlParameter("@end_date", dtEnd.Date));
        }

        /// <summary>
        /// 客户在期间内审核的执行中上户单（可终止）
        /// </summary>
        public DataTable StopSendQuery(string supcust_no, DateTime dtBegin, DateTime dtEnd, string branch_no)
        {
            return DBHelper.GetData(@"select '0' as chk, m.*, s.sup_name, o.oper_name, c.oper_name as confirm_man_name, x.oper_name as modified_id_name
                                      from t_shd_sheet_master m
                                      left join t_bd_supcust_info s on s.supcust_no = m.supcust_no
                                      left join t_sys_operator o on o.oper_id = m.oper_id
                                      left join t_sys_operator c on c.oper_id = m.confirm_man
                                      left join t_sys_operator x on x.oper_id = m.modified_id
                                      where m.supcust_no = @supcust_no and m.approve_flag = '1' and m.order_status = '0'
                                        and m.work_date >= @begin_date and m.work_date < @end_date and m.branch_no like @branch_no + '%'
                                      order by m.sheet_no",
                new SqlParameter("@supcust_no", supcust_no ?? string.Empty), new SqlParameter("@begin_date", dtBegin.Date),
                new SqlParameter("@end_date", dtEnd.Date.AddDays(1)), new SqlParameter("@branch_no", branch_no ?? string.Empty));
        }

        /// <summary>
        /// 选中的上户单终止（order_status '1'，终止人与日期记在 modified_id/modified_date），以后未送的流水不再送
        /// </summary>
        public bool StopSendConfirm(DataTable dt, string operId)
        {
            List<SqlTranParm> list = new List<SqlTranParm>();
            foreach (DataRow row in dt.Rows)
            {
                if (!Checked(row))
                    continue;
                list.Add(Tran("update t_shd_sheet_master set order_status = '1', modified_id = @oper_id, modified_date = getdate() where sheet_no = @sheet_no",
                    new SqlParameter("@oper_id", operId ?? string.Empty), new SqlParameter("@sheet_no", SIString.TryStr(row["sheet_no"]))));
                list.Add(Tran(@"update t_shd_delivery_flow set delivery_flag = '0', oper_id = @oper_id, oper_date = getdate()
                                where voucher_no = @sheet_no and delivery_date > getdate() and isnull(sale_flag, '0') <> '1'",
                    new SqlParameter("@oper_id", operId ?? string.Empty), new SqlParameter("@sheet_no", SIString.TryStr(row["sheet_no"]))));
            }
            return RunTran(list);
        }

        /// <summary>
        /// 客户在期间内的送货流水（临时变更：换商品、数量、时间、状态），带单价 valid_price
        /// </summary>
        public DataTable TempChangeQuery(string supcust_no, DateTime dtBegin, DateTime dtEnd, string branch_no)
        {
            return DBHelper.GetData(FlowSelect + @"where f.supcust_no = @supcust_no and f.delivery_date >= @begin_date and f.delivery_date < @end_date
                                                     and f.branch_no like @branch_no + '%' and isnull(f.sale_flag, '0') <> '1'
                                                   order by f.delivery_date, f.item_no",
                new SqlParameter("@supcust_no", supcust_no ?? string.Empty), new SqlParameter("@begin_date", dtBegin.Date),
                new SqlParameter("@end_date", dtEnd.Date.AddDays(1)), new SqlParameter("@branch_no", branch_no ?? string.Empty));
        }

        /// <summary>
        /// 选中的送货流水按表格改：商品、每天数量、上户时间、状态、是否瓶奶
        /// </summary>
        public bool TempChangeConfirm(DataTable dt, string operId)
        {
            List<SqlTranParm> list = new List<SqlTranParm>();
            foreach (DataRow row in dt.Rows)
            {
                if (!Checked(row))
                    continue;
                list.Add(Tran(@"update t_shd_delivery_flow set item_no = @item_no, del_day_num = @del_day_num, del_time = @del_time,
                                  delivery_flag = @delivery_flag, del_subno_flag = @del_subno_flag, oper_id = @oper_id, oper_date = getdate()
                                where flow_id = @flow_id",
                    new SqlParameter("@item_no", SIString.TryStr(row["item_no"])), new SqlParameter("@del_day_num", SIString.TryDec(row["del_day_num"])),
                    new SqlParameter("@del_time", SIString.TryStr(row["del_time"])), new SqlParameter("@delivery_flag", SIString.TryStr(row["delivery_flag"])),
                    new SqlParameter("@del_subno_flag", SIString.TryStr(row["del_subno_flag"])), new SqlParameter("@oper_id", operId ?? string.Empty),
                    new SqlParameter("@flow_id", row["flow_id"])));
            }
            return RunTran(list);
        }

        /// <summary>
        /// 对账：客户在期间内已送达的送货流水与金额（单价 × 每天数量）；ralvibexFlag 为 '1' 时只列已退瓶的，'0' 时只列未退瓶的，空为全部
        /// </summary>
        public DataTable ShAccountQuery(string supcust_no, DateTime dtBegin, DateTime dtEnd, string branch_no, string ralvibexFlag)
        {
            return DBHelper.GetData(FlowSelect.Replace("select '0' as chk, f.*,", "select '0' as chk, f.*, isnull(f.valid_price, 0) * isnull(f.del_day_num, 0) as amt,")
                                    + @"where f.supcust_no like @supcust_no and f.delivery_date >= @begin_date and f.delivery_date < @end_date
                                          and f.branch_no like @branch_no + '%' and f.sale_flag = '1'
                                          and (@flag = '' or isnull(f.tp_flag, '0') = @flag)
                                        order by f.delivery_date",
                new SqlParameter("@supcust_no", string.IsNullOrEmpty(supcust_no) ? "%" : supcust_no), new SqlParameter("@begin_date", dtBegin.Date),
                new SqlParameter("@end_date", dtEnd.Date.AddDays(1)), new SqlParameter("@branch_no", branch_no ?? string.Empty),
                new SqlParameter("@flag", ralvibexFlag ?? string.Empty));
        }

        /// <summary>
        /// 对账确认：选中的流水各记一笔收款（t_shd_recpay_flow_detail，金额 amt）
        /// </summary>
        public bool ShAccountConfirm(DataTable dt, string operId)
        {
            List<SqlTranParm> list = new List<SqlTranParm>();
            foreach (DataRow row in dt.Rows)
            {
                if (Checked(row))
                    list.Add(Tran(@"insert into t_shd_recpay_flow_detail (voucher_no, already_amt, pay_date, supcust_no, branch_no, oper_id)
                                    values (@voucher_no, @amt, getdate(), @supcust_no, @branch_no, @oper_id)",
                        new SqlParameter("@voucher_no", SIString.TryStr(row["voucher_no"])), new SqlParameter("@amt", SIString.TryDec(row["amt"])),
                        new SqlParameter("@supcust_no", SIString.TryStr(row["supcust_no"])), new SqlParameter("@branch_no", SIString.TryStr(row["branch_no"])),
                        new SqlParameter("@oper_id", operId ?? string.Empty)));
            }
            return RunTran(list);
        }

        /// <summary>
        /// 对账时退瓶：选中的流水记为已退瓶
        /// </summary>
        public bool ShAccountRbottleRalvibex(DataTable dt, string operId)
        {
            return ReturnBottleConfirm(dt, operId);
        }
    }
}
