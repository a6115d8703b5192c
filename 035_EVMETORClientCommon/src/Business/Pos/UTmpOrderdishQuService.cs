using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Stm;
using EVMETOR.Middleware.Services.Pos;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 外卖、自提订单队列 (the branch server's service, which the tills and the pads' host call at
    /// ServerAddress): the online orders queued in selrofen_u_tmp_orderdish_qu on the branch
    /// database, one row a dish line of an order (ch_billno), new at ch_state '0', cancelled at
    /// '4', and ch_billno_old the store bill it was taken into. Only the members on a job have a
    /// body; the others are not supported yet.
    /// </summary>
    public class UTmpOrderdishQuService : IUTmpOrderdishQuService
    {
        private readonly PGSqlHelper _dbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);

        /// <summary>
        /// The branch's queued orders, cancelled ones only when asked, newest first when isDesc:
        /// with no filter one entry an order (its first line, with the order's dish count and
        /// amounts); with a filter (bill, order number, mobile or contact) the matching lines.
        /// source keeps the bills that begin with it (MT..., EL...); wmHours > 0 keeps the last
        /// hours' orders.
        /// </summary>
        public IList<UTmpOrderdishQuModel> SourceFilterUTmpOrderdishQuList(string branchNo, bool SelectCancleOrder, string filter, string source, bool isDesc, bool isContainsWO = false, int wmHours = -1)
        {
            var parameters = new List<DbParameter> { Param("@branchno", branchNo ?? "") };
            string sql = @"select q.*, d.vch_dishname, u.vch_unitname from selrofen_u_tmp_orderdish_qu q
                left join selrofen_bt_dish d on d.ch_dishno = q.ch_dishno left join selrofen_bt_dish_unit u on u.ch_unitno = d.ch_unitno
                where coalesce(q.ch_branchno, @branchno) = @branchno";
            if (!SelectCancleOrder)
            {
                sql += " and coalesce(q.ch_state, '0') <> '4'";
            }
            if (!string.IsNullOrEmpty(filter))
            {
                sql += " and (q.ch_billno = @filter or q.orderno = @filter or q.mobile = @filter or q.contact = @filter)";
                parameters.Add(Param("@filter", filter.Trim()));
            }
            if (!string.IsNullOrEmpty(source))
            {
                sql += " and q.ch_billno like @source";
                parameters.Add(Param("@source", source.Trim() + "%"));
            }
            if (wmHours > 0)
            {
                sql += " and q.dt_operdate >= @since";
                parameters.Add(Param("@since", DateTime.Now.AddHours(-wmHours)));
            }
            sql += " order by q.dt_operdate" + (isDesc ? " desc" : "") + ", q.ch_billno, q.int_id";
            List<UTmpOrderdishQuModel> lines = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, parameters.ToArray()).AsEnumerable().Select(ToModel).ToList();
            if (!string.IsNullOrEmpty(filter))
            {
                return lines;
            }
            return lines.GroupBy(l => l.Billno).Select(g =>
            {
                UTmpOrderdishQuModel order = g.First();
                order.OrderDishList = g.Select(ToOrderDish).ToList();
                order.SumDishNum = g.Sum(l => l.DishNum);
                order.SumPayAbleAmouts = g.Sum(l => l.TotalPrice);
                order.SumPracticalBill = order.SumPayAbleAmouts - g.Sum(l => l.num_disamt);
                return order;
            }).ToList();
        }

        /// <summary>
        /// Whether one of the bills (a list of quoted bill numbers: 'MT01','MT02') was cancelled.
        /// </summary>
        public bool IsExistsCancelOrder(string branchNo, string billNos, bool isSelectWS = true)
        {
            string[] bills = Bills(billNos);
            if (bills.Length == 0)
            {
                return false;
            }
            var parameters = bills.Select((b, i) => Param("@bill" + i, b)).ToList();
            parameters.Add(Param("@branchno", branchNo ?? ""));
            string sql = "select count(*) from selrofen_u_tmp_orderdish_qu where ch_state = '4' and coalesce(ch_branchno, @branchno) = @branchno and ch_billno in ("
                + string.Join(", ", bills.Select((b, i) => "@bill" + i)) + ")";
            return _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, parameters.ToArray()).TryInt() > 0;
        }

        /// <summary>
        /// The lines of one queued order.
        /// </summary>
        public IList<UTmpOrderdishQuModel> GetUTmpOrderdishDetailQuListByBillNo(string billno, string branchNo)
        {
            return _dbHelper.ExecuteQueryAsDataTable(@"select q.*, d.vch_dishname, u.vch_unitname from selrofen_u_tmp_orderdish_qu q
                left join selrofen_bt_dish d on d.ch_dishno = q.ch_dishno left join selrofen_bt_dish_unit u on u.ch_unitno = d.ch_unitno
                where q.ch_billno = @billno and coalesce(q.ch_branchno, @branchno) = @branchno order by q.int_id", CommandType.Text,
                Param("@billno", billno ?? ""), Param("@branchno", branchNo ?? "")).AsEnumerable().Select(ToModel).ToList();
        }

        /// <summary>
        /// Of the bills (quoted, as IsExistsCancelOrder takes them): how many are being handled
        /// (ch_deal 'Y') and not yet taken into a store bill; approvedCnt, how many another
        /// client has taken into a store bill already.
        /// </summary>
        public int QueryApprovedOrder(string branchNo, string billNos, out int approvedCnt)
        {
            approvedCnt = 0;
            string[] bills = Bills(billNos);
            if (bills.Length == 0)
            {
                return 0;
            }
            var parameters = bills.Select((b, i) => Param("@bill" + i, b)).ToList();
            parameters.Add(Param("@branchno", branchNo ?? ""));
            string where = " from selrofen_u_tmp_orderdish_qu where coalesce(ch_branchno, @branchno) = @branchno and ch_billno in ("
                + string.Join(", ", bills.Select((b, i) => "@bill" + i)) + ")";
            approvedCnt = _dbHelper.ExecuteQueryAsSingle("select count(distinct ch_billno)" + where + " and coalesce(ch_billno_old, '') <> ''", CommandType.Text, parameters.ToArray()).TryInt();
            return _dbHelper.ExecuteQueryAsSingle("select count(distinct ch_billno)" + where + " and ch_deal = 'Y' and coalesce(ch_billno_old, '') = ''", CommandType.Text, parameters.ToArray()).TryInt();
        }

        /// <summary>
        /// An order approved at the till: the store bill it was taken into (Billnoold), its pay
        /// number, state '1'.
        /// </summary>
        public bool CheckOrderDishQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo)
        {
            return _dbHelper.ExecuteNonQuery("update selrofen_u_tmp_orderdish_qu set ch_billno_old = @billnoold, ch_payno = @payno, ch_state = '1' where ch_billno = @billno and coalesce(ch_branchno, @branchno) = @branchno",
                CommandType.Text, Param("@billnoold", orderdishQuModel.Billnoold ?? ""), Param("@payno", orderdishQuModel.Payno ?? ""),
                Param("@billno", orderdishQuModel.Billno), Param("@branchno", branchNo ?? "")) > 0;
        }

        /// <summary>
        /// The order's state written back (state "4" when its store records could not be made).
        /// </summary>
        public bool BackWriteOrderDishQuState(UTmpOrderdishQuModel orderdishQuModel, string branchNo, string state = "4")
        {
            return _dbHelper.ExecuteNonQuery("update selrofen_u_tmp_orderdish_qu set ch_state = @state where ch_billno = @billno and coalesce(ch_branchno, @branchno) = @branchno",
                CommandType.Text, Param("@state", state), Param("@billno", orderdishQuModel.Billno), Param("@branchno", branchNo ?? "")) > 0;
        }

        public DishModel GetDishInfoByNo(string dishNo)
        {
            return new EVMETOR.Client.Common.Business.BaseData.DishService().GetSigleDish(dishNo);
        }

        private static string[] Bills(string billNos)
        {
            return (billNos ?? "").Split(',').Select(b => b.Trim().Trim('\'')).Where(b => b != "").ToArray();
        }

        private static OrderDishModel ToOrderDish(UTmpOrderdishQuModel line)
        {
            return new OrderDishModel
            {
                ChBillno = line.Billno, ChTableno = line.Tableno, IntId = line.Id, ChDishno = line.Dishno, VchSpec = line.Spec ?? "", NumNum = line.DishNum,
                NumPrice = line.Price ?? 0, NumPriceOrg = line.Priceorg ?? 0, IntDiscount = 100, ChConsult = "0", ChSuitflag = "N", ChSpecialflag = "N",
                ChPresentflag = "N", ChHungflag = "N", DtOperdate = line.Operdate ?? DateTime.Now, Dish = line.Dish, Memo = new List<OrderDishMemoModel>()
            };
        }

        private DbParameter Param(string name, object value)
        {
            return _dbHelper.CreateParameter(name, value, ParameterDirection.Input);
        }

        private static UTmpOrderdishQuModel ToModel(DataRow r)
        {
            decimal num = r["num_num"].TryDec() - r["num_back"].TryDec();
            decimal price = r["num_price"].TryDec();
            return new UTmpOrderdishQuModel
            {
                Flowid = r["int_flowid"].TryInt(), Billno = r["ch_billno"].TryStr(), Tableno = r["ch_tableno"].TryStr(), Id = r["int_id"].TryInt(),
                Dishno = r["ch_dishno"].TryStr(), Spec = r["vch_spec"].TryStr(), Num = r["num_num"].TryDec(), Back = r["num_back"].TryDec(), Price = price,
                Priceorg = r["num_price_org"].TryDec(), Operdate = r["dt_operdate"] as DateTime?, Orderno = r["orderno"].TryStr(), Status = r["status"].TryInt(),
                Mobile = r["mobile"].TryStr(), Contact = r["contact"].TryStr(), CustomerName = r["contact"].TryStr(), Note = r["note"].TryStr(),
                Address = r["vch_address"].TryStr(), Diningtime = r["diningtime"] as DateTime?, Payflag = r["ch_payflag"].TryStr(), Paymode = r["ch_paymode"].TryStr(),
                State = r["ch_state"].TryStr(), CheckFlag = r["ch_state"].TryStr() == "4", Billnoold = r["ch_billno_old"].TryStr(), DaySeq = r["dayseq"].TryStr(),
                num_disamt = r["num_disamt"].TryDec(), BranchNo = r["ch_branchno"].TryStr(), Unit = r["vch_unitname"].TryStr(),
                Dish = new DishModel { ChDishno = r["ch_dishno"].TryStr(), VchDishname = r["vch_dishname"].TryStr() },
                DishNum = num, TotalPrice = num * price, RealPrices = num * price
            };
        }

        public IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuList(string branchNo, bool SelectCancleOrder, string filter) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuAutoVerifyList(string branchNo) { throw new NotSupportedException(); }
        public UTmpOrderdishQuModel GetUTmpOrderdishQuByOldBillNo(string billNo, string branchNo) { throw new NotSupportedException(); }
        public IList<OrderDishModel> GetOrderDishByBillNo(string billno, string branchNo, string orderno) { throw new NotSupportedException(); }
        public bool CancleOrderDishQu(IList<UTmpOrderdishQuModel> orderDishQuList, string branchNo, string operId, ref string errMsg) { throw new NotSupportedException(); }
        public bool CancleOrderDishQuForSend(IList<UTogoModel> togoList, string branchNo, string operId, ref string error) { throw new NotSupportedException(); }
        public bool SendOrderDishQu(string oldBillNo, string branchNo, string payNo) { throw new NotSupportedException(); }
        public bool ReceiptOrderDishQu(string oldBillNo, string branchNo, string payNo) { throw new NotSupportedException(); }
        public bool SendWCTTogoMessage(UTogoModel togoModel, IList<OrderDishModel> dishes, string branchNo, string togoOperID) { throw new NotSupportedException(); }
        public int QueryOrderdishQu(string branchNo, string lastReminderTime, string curReminderTime) { throw new NotSupportedException(); }
        public int QueryOrderdishQuForTakeAway(string branchNos) { throw new NotSupportedException(); }
        public int QueryOrderdishQuForAutoVerify(string branchNo) { throw new NotSupportedException(); }
        public int QueryOtherClientApprovedOrderdishQu(string branchNo) { throw new NotSupportedException(); }
        public bool BackCheckOrderDishQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo) { throw new NotSupportedException(); }
        public bool CheckMOBillQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo) { throw new NotSupportedException(); }
        public bool CheckSMBillState(UTmpOrderdishQuModel orderdishQuModel, string branchNo) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetUTmpOrderdishQu(string type, string branchNo) { throw new NotSupportedException(); }
        public UTmpOrderdishQuModel GetUserCancelOrderByBilloldNo(string branchNo, string billNo) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetUserCancelOrders(string branchNo, string billNos) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> SearchCompleteUTmpOrder(string branchNo, string filter, string source, string dtDate) { throw new NotSupportedException(); }
        public bool UploadScanBarCodeOrders(List<ScanCodeOrderMasterModel> listMaster, List<ScanCodeOrderDetailModel> listDetail, ref string errMsg) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetWaitReturnUTmpOrderdishQuList(string branchNo, string filter, string source, bool isDesc, int wmHours) { throw new NotSupportedException(); }
        public int GetWaitReturnUTmpOrderdishQuCount(string branchNo, bool isNewCancel = false, int wmHours = -1) { throw new NotSupportedException(); }
        public bool UpdateOnLineOrderStatus(UTogoModel togoModel, string branchNo, string orderStatus) { throw new NotSupportedException(); }
        public string GetOnLineBranchNoByOffLineBranchNo(string offLineBranchNo, string bussinessType, out string source) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuWMClientApprovedList(string branchNo) { throw new NotSupportedException(); }
        public bool UpdateOnLineOrderStatusForReturnFail(string billNo, string branchNo, bool isAgreeSuccess) { throw new NotSupportedException(); }
        public bool IsOnLineRejectedOrder(string branchNo, string billNo) { throw new NotSupportedException(); }
        public bool IsOnLineAgreedOrder(string branchNo, string billNo) { throw new NotSupportedException(); }
        public int GetOnLineAgreeReturnOrderCnt(string branchNo) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetOnLineAgreeReturnOrder(string branchNo) { throw new NotSupportedException(); }
        public bool UpdateAgreeReturnStatus(string billNo, string branchNo, string agreeReturnStatus, string backReason = "") { throw new NotSupportedException(); }
        public bool UpdateWSReturnOrderStatus(string billno, string branchNo, string state, string userCancelStatus, ref string errorMessage) { throw new NotSupportedException(); }
        public int QueryMTAutoAgreeReturnOrdersCnt(string branchNo) { throw new NotSupportedException(); }
        public void MTAutoAgreeReturnOrdersOperation(string branchNo) { throw new NotSupportedException(); }
        public int GetOnLineWMRefundOrderCnt(string branchNo, out int bdRefundCnt, out int elmRefundCnt) { throw new NotSupportedException(); }
        public IList<OrderDishModel> GetMircroOrderDish(List<OrderDishModel> orderDishList, string billno) { throw new NotSupportedException(); }
        public bool GetCancelSql(int index, UTmpOrderdishQuModel item, string branchNo, string operId, IDictionary<string, DbParameter[]> cmdDic, ref string errMsg) { throw new NotSupportedException(); }
        public bool IsWaitReturnForOnlineWM(string branchNo, string billNoOld) { throw new NotSupportedException(); }
        public TakeAwayInvoiceModel GetTakeAwayInvoice(string branchNo, string billNoOld) { throw new NotSupportedException(); }
        public bool UpdateTakeAwayInvoiceStatus(string branchNo, Dictionary<string, string> orderList) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetTakeAwayInvoiceOrderList(string branchNo, int hours, string source, bool isDesc) { throw new NotSupportedException(); }
        public int QueryOrderdishQuSM(string branchNo, string lastReminderTime) { throw new NotSupportedException(); }
        public bool KbOrderInfoCallWrite(string paraListStr) { throw new NotSupportedException(); }
        public bool UpdateWMPartRedundInfo(string branchNo) { throw new NotSupportedException(); }
        public bool WriteBackPartRefundInfo(UTmpOrderdishQuModel orderdishQuModel, string branchNo) { throw new NotSupportedException(); }
        public UTmpOrderdishQuModel GetUTmpOrderdishQuByBillno(string branchNo, string billNo) { throw new NotSupportedException(); }
        public bool UpdateAgreeReturnStatusForPartRefund(string orderno, string branchNo, string agreeReturnStatus, string backReason = "") { throw new NotSupportedException(); }
        public bool HasPartRefund(string orderno, string branchNo) { throw new NotSupportedException(); }
        public string GetCDDeliver(List<string> orderList, string branchNo) { throw new NotSupportedException(); }
        public bool CheckUTempIsCheckout(string orderno) { throw new NotSupportedException(); }
        public bool CheckUTempParRefund(string orderno) { throw new NotSupportedException(); }
    }
}
