/*
 * Reads the checkout tables of this POS client and answers bill, payment, member and day-end
 * upload questions. Each method builds SQL with string.Format, passes caller values through
 * EscapeSqlValue before quoting them, and runs the SQL through _masterRepository.DatabaseHelper.
 * When ClientConfig.Current.IsSqlite is false, ifnull is rewritten to coalesce and the SQLite
 * rowid column is dropped, so one query text serves both databases. The two checkout loaders
 * enrich each row with remote member, point and pay mode data obtained through ServiceProxy.
 * Connection error display is switched off around the member calls. Error handling differs by
 * method: some return a sentinel, some return null, and some let the exception propagate.
 */
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Vip.MemberHang;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderMasterService : IOrderMasterService
    {
        /// <summary>
        /// Splits a comma separated list whose items may be single-quoted, with a doubled quote
        /// standing for one literal quote. Unquoted items are trimmed. Quoted items keep their
        /// inner spaces. Example: " 'a''b', c d ,'x' " gives a'b, "c d" and x. A null or blank list
        /// gives an empty list. An unterminated quote takes the rest of the string as the item.
        /// </summary>
        private static List<string> ParseSqlValueList(string list)
        {
            var values = new List<string>();
            if (string.IsNullOrWhiteSpace(list)) return values;
            int i = 0;
            while (i < list.Length)
            {
                while (i < list.Length && (char.IsWhiteSpace(list[i]) || list[i] == ',')) i++;
                if (i >= list.Length) break;
                var sb = new StringBuilder();
                if (list[i] == '\'')
                {
                    i++;
                    while (i < list.Length)
                    {
                        if (list[i] == '\'')
                        {
                            // Checks the next character so that '' inside a quoted item appends
                            // one quote and keeps reading, while a lone quote ends the item.
                            if (i + 1 < list.Length && list[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(list[i]);
                        i++;
                    }
                    while (i < list.Length && list[i] != ',') i++;
                    values.Add(sb.ToString());
                }
                else
                {
                    while (i < list.Length && list[i] != ',') { sb.Append(list[i]); i++; }
                    // Unquoted items run to the next comma, so quotes inside them are kept
                    // literally and only the outer whitespace is removed.
                    values.Add(sb.ToString().Trim());
                }
            }
            return values;
        }

        /// <summary>
        /// 取当前结账的所有付款信息
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public Middleware.Models.Pos.CheckoutMasterModel GetCheckOutMaster(string billNo)
        {
            // Looks up by pay number, not bill number. SingleOrDefault throws if more than one
            // checkout row shares this ch_payno, and returns null if there is none.
            string sql = string.Format("select * from selrofen_u_checkout_master where ch_payno='{0}' ", EscapeSqlValue(billNo));
            var checkOutMaster = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CheckoutMaster>(sql).SingleOrDefault();
            if (checkOutMaster == null) return null;
            var checkOutMasterModel = checkOutMaster.MapTo<Middleware.Models.Pos.CheckoutMasterModel>();
            // The three lists start empty, so the returned model never carries null for them, even
            // though nothing here fills them.
            checkOutMasterModel.ListCountDish = new List<MemberTypeCountDishModel>();
            checkOutMasterModel.ListPayHang = new List<PayHangModel>();//会员挂账金额清单
            checkOutMasterModel.ListPointDish = new List<PointDishModel>();//会员积分信息记录
            //如果是会员消费，取会员信息及积分
            if (!string.IsNullOrEmpty(checkOutMasterModel.MemberNo))
            {
                // Turns off connection error display for the remote member and point calls. The
                // finally block turns it back on even when a call throws. The exception itself is
                // not caught and leaves the method.
                Logger.IsShowConnectError = false;
                try
                {
                var member = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                // The remote query can return several members for the trimmed number. An exact
                // match on Memberno is then picked, and SingleOrDefault throws if two members have
                // the same number.
                var members = member.GetMultMember(checkOutMasterModel.MemberNo.Trim(), ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                VipMemberModel vipMember = null;
                if (members != null && members.Count >= 1)
                {
                    vipMember = members.Where(x => x.Memberno.Equals(checkOutMasterModel.MemberNo.Trim())).SingleOrDefault();
                }
                if (vipMember == null)
                {
                    // A member number that the server does not recognise is treated as no member,
                    // with zero points, instead of failing the whole lookup.
                    checkOutMasterModel.TotalPoint = 0;
                    checkOutMasterModel.VipMember = null;
                }
                else
                {
                    var vipPointLogService = ServiceProxy.Create<IVipPointLogService>(ClientConfig.Current.ServerAddress);
                    // Points are asked for this payment's pay number and member within the
                    // configured branch, so one bill paid in several payments can show different
                    // point totals.
                    var totalPoint = vipPointLogService.GetBillPoint(checkOutMasterModel.Payno, checkOutMasterModel.MemberNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                    checkOutMasterModel.TotalPoint = totalPoint;
                    checkOutMasterModel.VipMember = vipMember;
                }
                }
                finally
                {
                    Logger.IsShowConnectError = true;
                }
            }

            // Details are keyed by the trimmed pay number of the loaded row, not by the caller's
            // argument, so padding stored in ch_payno does not stop the match.
            sql = string.Format("select * from selrofen_u_checkout_detail where ch_payno='{0}'", EscapeSqlValue(checkOutMaster.Payno.Trim()));
            var checkOutDetail = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CheckoutDetail>(sql).ToList();
            var checkOutDetailModel = checkOutDetail.MapTo<List<Middleware.Models.Pos.CheckoutDetailModel>>();

            // The full pay mode list is fetched once and matched to each detail by number. A
            // detail with an unknown pay mode gets a null PayMode, and two pay modes with the same
            // number make SingleOrDefault throw.
            var payModeService = ServiceProxy.Create<IPayModeService>();
            var payModeList = payModeService.GetAllPayMode();
            foreach (var item in checkOutDetailModel)
            {
                var payMode = payModeList.Where(x => x.Paymodeno.Equals(item.PayModeNo)).SingleOrDefault();
                item.PayMode = payMode;
            }

            if (checkOutMasterModel == null) return null;
            checkOutMasterModel.Details = checkOutDetailModel;
            return checkOutMasterModel;
        }

        /// <summary>
        /// 选择账单历史，查账时，显示账单菜谱的备注信
        /// 暂存菜谱的备注
        /// </summary>
        /// <param name="billNo"></param>
        public List<Middleware.Models.Pos.OrderDishMemoModel> GetMemo(string billNo)
        {
            // Only the stored bill number is trimmed in the comparison. A caller value with
            // surrounding spaces therefore matches nothing.
            var sql = string.Format("SELECT * FROM selrofen_u_tmp_orderdish_memo where trim(ch_billno)='{0}'", EscapeSqlValue(billNo));
            IList<OrderTempDishMemo> listMemo = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempDishMemo>(sql).ToList();
            List<Middleware.Models.Pos.OrderDishMemoModel> memo = listMemo.MapTo<List<Middleware.Models.Pos.OrderDishMemoModel>>();
            return memo;
        }

        /// <summary>
        /// Sums Cost over every checkout row of the bill whose ch_state is 'Y'. For example,
        /// payments of 30.00 and 20.50 give 50.50, and a bill with no such rows gives 0.00.
        /// </summary>
        public Decimal GetCheckOutTotalAmt(string billno)
        {
            Decimal totalAmt = 0.00M;
            string sql = string.Format("select * from selrofen_u_checkout_master where ch_billno='{0}' and ch_state = 'Y'", EscapeSqlValue(billno));
            var checkOutMaster = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CheckoutMaster>(sql);
            checkOutMaster.ToList().ForEach(x => totalAmt += x.Cost);
            return totalAmt;
        }

        /// <summary>
        /// Does the same enrichment as GetCheckOutMaster, but for every checkout row of the bill in
        /// state 'Y'. A bill with no such rows gives an empty list rather than null.
        /// </summary>
        public List<Middleware.Models.Pos.CheckoutMasterModel> GetAllCheckOutMaster(string billNo)
        {
            string sql = string.Format("select * from selrofen_u_checkout_master where ch_billno='{0}' and ch_state = 'Y'", EscapeSqlValue(billNo));
            var checkOutMaster = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CheckoutMaster>(sql);
            var checkOutMasterModel = checkOutMaster.MapTo<List<Middleware.Models.Pos.CheckoutMasterModel>>();
            if (checkOutMasterModel.Count > 0)
            {
                foreach (var item in checkOutMasterModel)
                {
                    item.ListCountDish = new List<MemberTypeCountDishModel>();
                    item.ListPayHang = new List<PayHangModel>();//会员挂账金额清单
                    item.ListPointDish = new List<PointDishModel>();//会员积分信息记录
                    // Each payment is checked for a member on its own, because different payments
                    // of one bill can carry different member numbers.
                    if (!string.IsNullOrEmpty(item.MemberNo))
                    {
                        // Connection error display is off only while this payment's member calls
                        // run, and is restored in finally before the details are loaded.
                        Logger.IsShowConnectError = false;
                        try
                        {
                        var member = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                        var members = member.GetMultMember(item.MemberNo.Trim(), ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                        VipMemberModel vipMember = null;
                        if (members != null && members.Count >= 1)
                        {
                            vipMember = members.Where(x => x.Memberno.Equals(item.MemberNo.Trim())).SingleOrDefault();
                        }
                        if (vipMember == null)
                        {
                            item.TotalPoint = 0;
                            item.VipMember = null;
                        }
                        else
                        {
                            var vipPointLogService = ServiceProxy.Create<IVipPointLogService>(ClientConfig.Current.ServerAddress);
                            var totalPoint = vipPointLogService.GetBillPoint(item.Payno, item.MemberNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                            item.TotalPoint = totalPoint;
                            item.VipMember = vipMember;
                        }
                        }
                        finally
                        {
                            Logger.IsShowConnectError = true;
                        }
                    }

                    // The shared sql variable is overwritten for each payment, so after the loop
                    // it holds only the last detail query.
                    sql = string.Format("select * from selrofen_u_checkout_detail where ch_payno='{0}'", EscapeSqlValue(item.Payno.Trim()));
                    var checkOutDetail = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CheckoutDetail>(sql).ToList();
                    var checkOutDetailModel = checkOutDetail.MapTo<List<Middleware.Models.Pos.CheckoutDetailModel>>();

                    // Unlike the single-payment loader, the pay mode list is fetched again for
                    // every payment in the loop.
                    var payModeService = ServiceProxy.Create<IPayModeService>();
                    var payModeList = payModeService.GetAllPayMode();
                    foreach (var modeItem in checkOutDetailModel)
                    {
                        var payMode = payModeList.Where(x => x.Paymodeno.Equals(modeItem.PayModeNo)).SingleOrDefault();
                        modeItem.PayMode = payMode;
                    }
                    if (item == null) return null;
                    item.Details = checkOutDetailModel;

                }
            }
            return checkOutMasterModel;

        }

        /// <summary>
        /// LIKE '%x' is a suffix match, so this is true when any detail row of the given pay mode
        /// has a memo ending in the trade number, for example a memo "WX:123456" against trade
        /// number 123456.
        /// </summary>
        public bool IsExistMobilePayFlowNo(PayModeModel payway, string trade_no)
        {
            string sql = string.Format(@"SELECT COUNT(0) cnt FROM selrofen_u_checkout_detail 
WHERE ch_paymodeno='{0}' AND vch_memo LIKE '%{1}'", EscapeSqlValue(payway.Paymodeno), EscapeSqlValue(trade_no));
            DataTable dt = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql);
            // The count is read back as text and parsed. A zero count or an empty result means no
            // earlier payment used this flow number.
            if (dt != null && dt.Rows.Count > 0 && int.Parse(dt.Rows[0]["cnt"].ToString()) > 0)
            {
                return true;
            }
            return false;
        }

      
        /// <summary>
        /// Builds a ready-to-use IN list of member checkout pay numbers. For example, rows P1 and
        /// P2 give 'P1','P2'. No rows give an empty string, and any failure is logged and gives the
        /// literal text "Exception", so callers must test for that value.
        /// </summary>
        public string GetAllMemberCheckoutPayno(string beginDate,string endDate)
        {
            try
            {
                if(string.IsNullOrWhiteSpace(endDate))
                {
                    // A blank end falls back to the current time in the same yyyy-MM-dd HH:mm:ss
                    // form, so the range stays a plain text comparison against dt_operdate.
                    endDate=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                string PayNoList = string.Empty; ;
                // Rows whose member number is null or empty are excluded, because ifnull/coalesce
                // maps null to '' before the comparison.
                string sql = string.Format(@" select ch_payno  from selrofen_u_checkout_master
                                           where ifnull(vch_memberno, '') != '' and dt_operdate >= '{0}' and dt_operdate <= '{1}' ", EscapeSqlValue(beginDate), EscapeSqlValue(endDate));
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                DataTable dt = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row["ch_payno"] != null && !string.IsNullOrEmpty(row["ch_payno"].ToString()))
                        {
                            // Each pay number is escaped again and quoted before joining, so the
                            // result can be placed directly inside an IN (...) clause.
                            PayNoList += "'" + EscapeSqlValue(row["ch_payno"].ToString()) + "',";
                        }

                    }
                }
                // Removes the trailing comma that each appended item leaves behind.
                return PayNoList.Trim(',');
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return "Exception";
            }
        }
        /// <summary>
        /// 检查该订单是否有退单记录
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        public bool HasReturnOrder(string payno)
        {
            // A bill counts as returned when any checkout row points back to this pay number
            // through ch_unpayno.
            string sql = string.Format(@"select count(0) from selrofen_u_checkout_master where ch_unpayno = '{0}' ", EscapeSqlValue(payno));
            var obj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
            if (obj != null && obj.TryInt() > 0)
            {
                return true;
            }
            return false;
        }

       /// <summary>
        /// 根据业务日检查是否有审核账单
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public bool HasBusinessDaysAgo(int day)
        {
            //获取某一天以前的数据
            string sql = "select count(1) from {0} where {1} < '{2}'";
            // The cutoff is day−1 days before today, at midnight, as a yyyy-MM-dd string. For
            // example, day = 3 gives two days ago, and day = 1 gives today, so any checkout row
            // from an earlier day counts.
            var formate = string.Format(sql, "selrofen_u_checkout_master", "dt_operdate", DateTime.Now.AddDays(-day + 1).ToString("yyyy-MM-dd"));
            var obj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(formate);
            if (obj != null && obj.TryInt() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据信用方式判断是否有不可删除的记录
        /// </summary>
        /// <param name="payModeNoList"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public bool CheckDataByPayMode(List<string> payModeNoList,int day)
        {
            // Each pay mode number is escaped and wrapped in quotes. For example, ["01","02"]
            // becomes '01','02' for the IN clause.
            string payModeNo = "'" + string.Join("','", payModeNoList.Select(EscapeSqlValue)) + "'";
            string sql = "select count(1) from selrofen_u_checkout_detail where ch_paymodeno in ({0}) and dt_operdate >= '{1}'";
            // The cutoff is day+1 days before now: day = 3 looks back four days. The date is
            // formatted as yyyy-MM-dd to match the stored operation time.
            var formate = string.Format(sql, payModeNo, DateTime.Now.AddDays(-day-1).ToString("yyyy-MM-dd"));
            var obj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(formate);
            if (obj != null && obj.TryInt() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取某订单菜谱中的时间，如果在点菜表中查不到，则查临时表,如点单的时间都查不到，取当前时间
        /// </summary>
        /// <param name="Billno"></param>
        /// <returns></returns>
        public DateTime GetFristOrderDishDateTime(string Billno)
        {
            // The default is the current time with fractional seconds dropped by the string round
            // trip. It is returned when neither dish table has a time for the bill.
            DateTime min = System.Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            string sql1 = string.Format(" SELECT min(dt_operdate) FROM selrofen_u_orderdish where trim(ch_billno)='{0}'", EscapeSqlValue(Billno));
            object firstOperDate = this._masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql1);
            // min() over no rows yields a null cell whose text is empty, so both the null check
            // and the empty text check are needed before converting.
            if (firstOperDate != null && !firstOperDate.ToString().Equals(""))
            {
                min = System.Convert.ToDateTime(firstOperDate);
            }
            else
            {
                // The temporary dish table is consulted only when the main dish table has no rows
                // for the bill, so a time found there never overrides one from the main table.
                string sql2 = string.Format(" SELECT min(dt_operdate) FROM selrofen_u_tmp_orderdish where trim(ch_billno)='{0}'", EscapeSqlValue(Billno));
                var firstTmpOperDate = this._masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql2);
                if (firstTmpOperDate != null && !firstTmpOperDate.ToString().Equals(""))
                {
                    min = System.Convert.ToDateTime(firstTmpOperDate);
                }
            }
            return min;
        }

        /// <summary>
        /// 确保打印报表时打印的为一天业务数据,用于日结上传时导出数据
        /// </summary>
        /// <returns></returns>
        public List<Middleware.Models.DataTransfer.DataItem> GetOrderMasterModelByBussinessDay(DateTime dtOperdateBegin, DateTime dtOperdateEnd, bool isExceptionUpload)
        {
            // Always adds exactly five DataItems, in the order master, table, dishes, checkout
            // master, checkout detail, each tagged with the configured branch. An item's Data
            // stays unset when its query returns no rows, and any exception returns null instead
            // of a partial list.
            List<Middleware.Models.DataTransfer.DataItem> dataItems = new List<Middleware.Models.DataTransfer.DataItem>();
            try
            {
                //开单表数据
                string sqlMaster = string.Format(@"SELECT rowid as uniqueID,* FROM selrofen_u_master  where ch_billno in 
                                                         (select ch_billno from selrofen_u_checkout_master where dt_operdate between '{0}' and '{1}' )  ", dtOperdateBegin.ToString("yyyy-MM-dd HH:mm:ss"), dtOperdateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                // In exception upload mode, rows are chosen by their own operation time and an
                // upload flag of T (matched case-insensitively). In normal mode, rows are chosen
                // through the checkouts made inside the range.
                if (isExceptionUpload)
                {
                    sqlMaster = string.Format(@"SELECT rowid as uniqueID,* FROM selrofen_u_master  where dt_operdate between '{0}' and '{1}'  ", dtOperdateBegin.ToString("yyyy-MM-dd HH:mm:ss"), dtOperdateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                    sqlMaster += "  and upper(ch_upflag) = 'T' ";
                }
                if (!ClientConfig.Current.IsSqlite)
                {
                    // Outside SQLite the rowid column does not exist, so the uniqueID alias is
                    // removed and every column is still selected with *.
                    sqlMaster = sqlMaster.Replace("rowid as uniqueID,", "").Replace("ifnull", "coalesce");
                }
                var dtMaster = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(sqlMaster);

                var enMstaer = new Middleware.Models.DataTransfer.DataItem();

                enMstaer.BranchNo = ClientConfig.Current.BranchNo;
                enMstaer.DispalyName = "开单表数据";
                enMstaer.DownloadType = Middleware.Models.DataTransfer.DownloadType.Base;
                enMstaer.TableName = "selrofen_u_master";
                if (dtMaster != null && dtMaster.Rows != null && dtMaster.Rows.Count > 0)
                {
                    enMstaer.Data = dtMaster;
                }
                dataItems.Add(enMstaer);

                //开台表数据
                string sqlTable = string.Format(@"SELECT rowid as uniqueID,* FROM selrofen_u_table where ch_payno in 
                                                           (select ch_payno from selrofen_u_checkout_master where dt_operdate between '{0}' and '{1}' )  ", dtOperdateBegin.ToString("yyyy-MM-dd HH:mm:ss"), dtOperdateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                if (isExceptionUpload)
                {
                    sqlTable = string.Format(@"SELECT rowid as uniqueID,* FROM selrofen_u_table where dt_operdate between '{0}' and '{1}'  ", dtOperdateBegin.ToString("yyyy-MM-dd HH:mm:ss"), dtOperdateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                    sqlTable += "  and upper(ch_upflag) = 'T' ";
                }
                if (!ClientConfig.Current.IsSqlite)
                {
                    sqlTable = sqlTable.Replace("rowid as uniqueID,", "").Replace("ifnull", "coalesce");
                }
                var dtTable = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(sqlTable);

                var enTable = new Middleware.Models.DataTransfer.DataItem();

                enTable.BranchNo = ClientConfig.Current.BranchNo;
                enTable.DispalyName = "开台表数据";
                enTable.DownloadType = Middleware.Models.DataTransfer.DownloadType.Base;
                enTable.TableName = "selrofen_u_table";
                if (dtTable != null && dtTable.Rows != null && dtTable.Rows.Count > 0)
                {
                    enTable.Data = dtTable;
                }
                dataItems.Add(enTable);

                //点菜流水数据
                string sqlOrderTable = string.Format(@"SELECT rowid as uniqueID,
                                                          *
                                                    FROM  selrofen_u_orderdish
                                                    WHERE ch_billno NOT LIKE 'V%' AND 
                                                        ch_payno IN (
                                                            SELECT ch_payno
                                                                FROM selrofen_u_checkout_master
                                                            WHERE dt_operdate BETWEEN '{0}' AND '{1}'
                                                        ) ", dtOperdateBegin.ToString("yyyy-MM-dd HH:mm:ss"), dtOperdateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                if (isExceptionUpload)
                {
                    sqlOrderTable = string.Format(@"SELECT rowid as uniqueID,
                                                          *
                                                    FROM  selrofen_u_orderdish
                                                    WHERE ch_billno NOT LIKE 'V%' AND 
                                                        dt_operdate BETWEEN '{0}' AND '{1}' ", dtOperdateBegin.ToString("yyyy-MM-dd HH:mm:ss"), dtOperdateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                    sqlOrderTable += "  and upper(ch_upflag) = 'T' ";
                }
                if (!ClientConfig.Current.IsSqlite)
                {
                    sqlOrderTable = sqlOrderTable.Replace("rowid as uniqueID,", "").Replace("ifnull", "coalesce");
                }
                var dtOrderDish = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(sqlOrderTable);
                var enOrderDish = new Middleware.Models.DataTransfer.DataItem();

                enOrderDish.BranchNo = ClientConfig.Current.BranchNo;
                enOrderDish.DispalyName = "点菜流水数据";
                enOrderDish.DownloadType = Middleware.Models.DataTransfer.DownloadType.Base;
                enOrderDish.TableName = "selrofen_u_orderdish";
                if (dtOrderDish != null && dtOrderDish.Rows != null && dtOrderDish.Rows.Count > 0)
                {
                    enOrderDish.Data = dtOrderDish;
                }
                dataItems.Add(enOrderDish);

                //收银主表数据
                string sqlCheckOutMaster = string.Format(@"select rowid as uniqueID,* from selrofen_u_checkout_master where dt_operdate between '{0}' and '{1}'  ", dtOperdateBegin.ToString("yyyy-MM-dd HH:mm:ss"), dtOperdateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                if (isExceptionUpload)
                {
                    // In exception mode the checkout master query keeps the same range and only
                    // gains the upload flag filter, because this table already carries the
                    // operation time used for the range.
                    sqlCheckOutMaster = string.Format(@"select rowid as uniqueID,* from selrofen_u_checkout_master where dt_operdate between '{0}' and '{1}'  ", dtOperdateBegin.ToString("yyyy-MM-dd HH:mm:ss"), dtOperdateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                    sqlCheckOutMaster += "  and upper(ch_upflag) = 'T' ";
                }
                if (!ClientConfig.Current.IsSqlite)
                {
                    sqlCheckOutMaster = sqlCheckOutMaster.Replace("rowid as uniqueID,", "").Replace("ifnull", "coalesce");
                }
                var dtcheckOutMaster = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(sqlCheckOutMaster);

                var encheckOutMaster = new Middleware.Models.DataTransfer.DataItem();

                encheckOutMaster.BranchNo = ClientConfig.Current.BranchNo;
                encheckOutMaster.DispalyName = "收银主表数据";
                encheckOutMaster.DownloadType = Middleware.Models.DataTransfer.DownloadType.Base;
                encheckOutMaster.TableName = "selrofen_u_checkout_master";
                if (dtcheckOutMaster != null && dtcheckOutMaster.Rows != null && dtcheckOutMaster.Rows.Count > 0)
                {
                    encheckOutMaster.Data = dtcheckOutMaster;
                }
                dataItems.Add(encheckOutMaster);


                //收银明细数据

                string sqlCheckoutDetail = string.Format(@"SELECT rowid as uniqueID,
                                                               *
                                                          FROM selrofen_u_checkout_detail
                                                         WHERE ch_payno IN (
                                                                   SELECT ch_payno
                                                                     FROM selrofen_u_checkout_master
                                                                    WHERE dt_operdate BETWEEN '{0}' AND '{1}'
                                                               )  ", dtOperdateBegin.ToString("yyyy-MM-dd HH:mm:ss"), dtOperdateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                if (isExceptionUpload)
                {
                    // Exception mode selects detail rows by their own dt_operdate instead of
                    // through the checkout master, so details flagged T are included even if their
                    // master row falls outside the range.
                    sqlCheckoutDetail = string.Format(@"SELECT rowid as uniqueID,
                                                               *
                                                          FROM selrofen_u_checkout_detail
                                                         WHERE dt_operdate BETWEEN '{0}' AND '{1}' ", dtOperdateBegin.ToString("yyyy-MM-dd HH:mm:ss"), dtOperdateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                    sqlCheckoutDetail += "  and upper(ch_upflag) = 'T' ";
                }
                if (!ClientConfig.Current.IsSqlite)
                {
                    sqlCheckoutDetail = sqlCheckoutDetail.Replace("rowid as uniqueID,", "").Replace("ifnull", "coalesce");
                }
                var dtcheckoutdetail = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(sqlCheckoutDetail);

                var encheckoutdetail = new Middleware.Models.DataTransfer.DataItem();

                encheckoutdetail.BranchNo = ClientConfig.Current.BranchNo;
                encheckoutdetail.DispalyName = "收银明细数据";
                encheckoutdetail.DownloadType = Middleware.Models.DataTransfer.DownloadType.Base;
                encheckoutdetail.TableName = "selrofen_u_checkout_detail";
                if (dtcheckoutdetail != null && dtcheckoutdetail.Rows != null && dtcheckoutdetail.Rows.Count > 0)
                {
                    encheckoutdetail.Data = dtcheckoutdetail;
                }
                dataItems.Add(encheckoutdetail);
            }
            catch
            {
                return null;
            }
            return dataItems;
        }

        /// <summary>
        /// True when any take-away row sharing the online bill number of the given bill has a memo
        /// starting with #部分退单. Any error is reported as false. With a pay number, the bill's
        /// take-away row is the one of that payment.
        /// </summary>
        public bool HasPartReturnOrder(string billno, string payno = "")
        {
            try
            {
                // The subquery finds the online bill number of the given bill. Restricted to one
                // payment, it is then compared with every take-away row. The pay number goes in as
                // the @payno parameter, while the bill number is escaped into the text.
                string sql = string.Format(@" select count(0) from selrofen_u_togo where ifnull(ch_billnoonline, '') = (select ch_billnoonline from selrofen_u_togo where ch_billno = '{0}'{1})  
                                                                                    --and ifnull(ch_state, '') = 'N'  
                                                                                    and ifnull(vch_memo, '') like '#部分退单%'  ", EscapeSqlValue(billno), string.IsNullOrEmpty(payno) ? "" : " and ch_payno = @payno");
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                // The parameterised overload is used only when the SQL actually contains @payno,
                // so the two branches must stay in step with the condition in the format call
                // above.
                var obj = string.IsNullOrEmpty(payno) ? _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql)
                    : _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text, CreateTextParameter("@payno", payno));
                if (obj != null && obj.TryInt() > 0)
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Multi-bill form of HasPartReturnOrder without the pay number filter. The input may be
        /// quoted or bare, for example 'B1','B2' or B1,B2. It is reparsed with ParseSqlValueList
        /// and requoted, and any error gives false.
        /// </summary>
        public bool HasPartReturnOrderForList(string billnos)
        {
            try
            {
                // IN is used on both levels, so a partial return memo on any take-away row sharing
                // an online bill number with any listed bill makes the result true.
                string sql = string.Format(@" select count(0) from selrofen_u_togo where ifnull(ch_billnoonline, '') in (select ch_billnoonline from selrofen_u_togo where ch_billno in ({0}))  
                                                                                     and ifnull(vch_memo, '') like '#部分退单%'  ", string.Join(",", ParseSqlValueList(billnos).Select(v => "'" + EscapeSqlValue(v) + "'")));
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                var obj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
                if (obj != null && obj.TryInt() > 0)
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// 获取最新的一次日结时间
        /// </summary>
        /// <returns></returns>
        public string GetLatestDaySumupTime()
        {
            try
            {
                // Takes the latest end time over all day-end records. No records, an unparsable
                // value or any error gives an empty string.
                string sql = string.Format(@" select max(dt_end) from selrofen_u_day_sumup ");
                var obj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
                if (obj != null && !string.IsNullOrWhiteSpace(obj.ToString()))
                {
                    DateTime dt= DateTime.Parse(obj.ToString());
                    // The stored value is reformatted with slashes, so callers receive yyyy/MM/dd
                    // HH:mm:ss whatever form the database returned.
                    return dt.ToString("yyyy/MM/dd HH:mm:ss");
                }
            }
            catch
            {
                return "";
            }
            return "";
        }

        public bool IsExistCheckoutInfo(string zalreNoCode)
        {
            try
            {
                // A suffix match on the payment memo, with null memos treated as empty. Errors are
                // logged and reported as false, so a failed check reads the same as not found.
                string sql = string.Format(@" select count(0) from selrofen_u_checkout_detail where ifnull(vch_memo,'') like '%{0}' ", EscapeSqlValue(zalreNoCode));
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                var obj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
                if (obj != null && obj.TryInt() > 0)
                {
                    return true;
                }
            }
            catch(Exception ex)
            {
                Logger.Error(ex, true);
                return false;
            }
            return false;
        }
    }
}
