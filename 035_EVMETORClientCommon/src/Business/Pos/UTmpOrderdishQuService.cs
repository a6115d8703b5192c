using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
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
    /// database (070's UTmpOrderdishQu), one row a dish line of an order (ch_billno), new at
    /// ch_state '0', approved '1', cancelled '4', and ch_billno_old the store bill it was taken
    /// into. A refund the customer asks for is marked as on the KB queue (CommonService):
    /// RefundStatus 1 / isUserCancel '3' asked, 3 / '4' agreed, 5 / '5' refused, '6' cancelled.
    /// Only the members on a job have a body; the others are not supported yet.
    /// </summary>
    public class UTmpOrderdishQuService : IUTmpOrderdishQuService
    {
        private const string Select = "select * from selrofen_u_tmp_orderdish_qu where coalesce(ch_branchno, @branchno) = @branchno and ";
        private IRepository<UTmpOrderdishQu> _uTmpOrderdishQuRepository = null;

        public UTmpOrderdishQuService()
        {
            _uTmpOrderdishQuRepository = new LocalRepository<UTmpOrderdishQu>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// The branch's queued orders, cancelled ones only when asked, newest first when isDesc:
        /// with no filter one entry an order (its first line, with the order's dishes, dish count
        /// and amounts); with a filter (bill, order number, mobile or contact) the matching lines.
        /// source keeps the bills that begin with it (MT..., EL...); wmHours > 0 keeps the last
        /// hours' orders.
        /// </summary>
        public IList<UTmpOrderdishQuModel> SourceFilterUTmpOrderdishQuList(string branchNo, bool SelectCancleOrder, string filter, string source, bool isDesc, bool isContainsWO = false, int wmHours = -1)
        {
            string where = SelectCancleOrder ? "true" : "coalesce(ch_state, '0') <> '4'";
            var parameters = new List<DbParameter>();
            if (!string.IsNullOrEmpty(filter))
            {
                where += " and (ch_billno = @filter or orderno = @filter or mobile = @filter or contact = @filter)";
                parameters.Add(Param("@filter", filter.Trim()));
            }
            IList<UTmpOrderdishQuModel> lines = Query(branchNo, where + Since(source, wmHours, parameters) + " order by dt_operdate" + (isDesc ? " desc" : "") + ", ch_billno, int_id", parameters.ToArray());
            return string.IsNullOrEmpty(filter) ? Orders(lines) : lines;
        }

        /// <summary>
        /// Whether one of the bills (a list of quoted bill numbers: 'MT01','MT02') was cancelled.
        /// </summary>
        public bool IsExistsCancelOrder(string branchNo, string billNos, bool isSelectWS = true)
        {
            return GetUserCancelOrders(branchNo, billNos).Count > 0;
        }

        /// <summary>
        /// The cancelled lines of the bills (quoted, as IsExistsCancelOrder takes them).
        /// </summary>
        public IList<UTmpOrderdishQuModel> GetUserCancelOrders(string branchNo, string billNos)
        {
            var parameters = new List<DbParameter>();
            return Query(branchNo, "ch_state = '4' and " + InBills(billNos, parameters), parameters.ToArray());
        }

        /// <summary>
        /// The lines of one queued order.
        /// </summary>
        public IList<UTmpOrderdishQuModel> GetUTmpOrderdishDetailQuListByBillNo(string billno, string branchNo)
        {
            return Query(branchNo, "ch_billno = @billno order by int_id", Param("@billno", billno ?? ""));
        }

        /// <summary>
        /// One queued order (its first line, with its dishes and amounts) by its own bill number
        /// or the platform's order number (the take-out record's online bill).
        /// </summary>
        public UTmpOrderdishQuModel GetUTmpOrderdishQuByBillno(string branchNo, string billNo)
        {
            return Orders(Query(branchNo, "(ch_billno = @billno or orderno = @billno) order by int_id", Param("@billno", billNo ?? ""))).FirstOrDefault();
        }

        /// <summary>
        /// The queued order taken into the store bill billNo.
        /// </summary>
        public UTmpOrderdishQuModel GetUTmpOrderdishQuByOldBillNo(string billNo, string branchNo)
        {
            return Orders(Query(branchNo, "ch_billno_old = @billno order by int_id", Param("@billno", billNo ?? ""))).FirstOrDefault();
        }

        /// <summary>
        /// The first line of the order taken into the store bill billNo (the send screen's cancel
        /// works out the amount from it).
        /// </summary>
        public UTmpOrderdishQuModel GetUserCancelOrderByBilloldNo(string branchNo, string billNo)
        {
            return Query(branchNo, "ch_billno_old = @billno order by int_id", Param("@billno", billNo ?? "")).FirstOrDefault();
        }

        /// <summary>
        /// Of the bills (quoted, as IsExistsCancelOrder takes them): how many are being handled
        /// (ch_deal 'Y') and not yet taken into a store bill; approvedCnt, how many another
        /// client has taken into a store bill already.
        /// </summary>
        public int QueryApprovedOrder(string branchNo, string billNos, out int approvedCnt)
        {
            var parameters = new List<DbParameter>();
            IList<UTmpOrderdishQuModel> lines = Query(branchNo, InBills(billNos, parameters), parameters.ToArray());
            approvedCnt = lines.Where(l => !string.IsNullOrEmpty(l.Billnoold)).Select(l => l.Billno).Distinct().Count();
            return lines.Where(l => l.Deal == "Y" && string.IsNullOrEmpty(l.Billnoold)).Select(l => l.Billno).Distinct().Count();
        }

        /// <summary>
        /// An order approved at the till: the store bill it was taken into (Billnoold), its pay
        /// number, state '1'.
        /// </summary>
        public bool CheckOrderDishQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo)
        {
            return Execute(branchNo, "ch_billno_old = @billnoold, ch_payno = @payno, ch_state = '1' where ch_billno = @billno", Param("@billnoold", orderdishQuModel.Billnoold ?? ""),
                Param("@payno", orderdishQuModel.Payno ?? ""), Param("@billno", orderdishQuModel.Billno));
        }

        /// <summary>
        /// The order's state written back (state "4" when its store records could not be made).
        /// </summary>
        public bool BackWriteOrderDishQuState(UTmpOrderdishQuModel orderdishQuModel, string branchNo, string state = "4")
        {
            return Execute(branchNo, "ch_state = @state where ch_billno = @billno", Param("@state", state), Param("@billno", orderdishQuModel.Billno));
        }

        /// <summary>
        /// New orders cancelled by the store: state '4', cancelled '6', by the operator.
        /// </summary>
        public bool CancleOrderDishQu(IList<UTmpOrderdishQuModel> orderDishQuList, string branchNo, string operId, ref string errMsg)
        {
            var parameters = new List<DbParameter> { Param("@operid", operId ?? "") };
            string bills = string.Join(",", orderDishQuList.Select(o => "'" + o.Billno + "'"));
            if (!Execute(branchNo, "ch_state = '4', isUserCancel = '6', vch_operID = @operid where " + InBills(bills, parameters), parameters.ToArray()))
            {
                errMsg = "未找到订单";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Approved orders cancelled from the send screen (by their store bills), as CancleOrderDishQu.
        /// </summary>
        public bool CancleOrderDishQuForSend(IList<UTogoModel> togoList, string branchNo, string operId, ref string error)
        {
            var parameters = new List<DbParameter> { Param("@operid", operId ?? "") };
            string bills = string.Join(",", togoList.Select(t => "'" + t.ChBillno + "'"));
            if (!Execute(branchNo, "ch_state = '4', isUserCancel = '6', vch_operID = @operid where " + InBills(bills, parameters).Replace("ch_billno in", "ch_billno_old in"), parameters.ToArray()))
            {
                error = "未找到线上订单";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 人工接单: the order of the store bill is taken in hand (ch_deal 'Y'), with its pay number when given.
        /// </summary>
        public bool ReceiptOrderDishQu(string oldBillNo, string branchNo, string payNo)
        {
            return Execute(branchNo, "ch_deal = 'Y', ch_payno = coalesce(nullif(@payno, ''), ch_payno) where ch_billno_old = @billno", Param("@payno", payNo ?? ""), Param("@billno", oldBillNo ?? ""));
        }

        /// <summary>
        /// The order of the take-out bill is sent: ch_sendflag 'Y' on the queue, which the
        /// platforms' side reads for the customer's message.
        /// </summary>
        public bool SendWCTTogoMessage(UTogoModel togoModel, IList<OrderDishModel> dishes, string branchNo, string togoOperID)
        {
            return Execute(branchNo, "ch_sendflag = 'Y' where ch_billno_old = @billno", Param("@billno", togoModel.ChBillno ?? ""));
        }

        /// <summary>
        /// The online order's platform status (the take-out record's online bill).
        /// </summary>
        public bool UpdateOnLineOrderStatus(UTogoModel togoModel, string branchNo, string orderStatus)
        {
            return Execute(branchNo, "status = @status where orderno = @billno or ch_billno = @billno or ch_billno_old = @billnoold", Param("@status", orderStatus.TryInt()),
                Param("@billno", togoModel.ChBillnoOnLine ?? ""), Param("@billnoold", togoModel.ChBillno ?? ""));
        }

        /// <summary>
        /// The platform answered the refund already done (agreed) or refused.
        /// </summary>
        public bool UpdateOnLineOrderStatusForReturnFail(string billNo, string branchNo, bool isAgreeSuccess)
        {
            return Execute(branchNo, (isAgreeSuccess ? "RefundStatus = 3, isUserCancel = '4'" : "RefundStatus = 5, isUserCancel = '5'") + " where ch_billno = @billno", Param("@billno", billNo ?? ""));
        }

        /// <summary>
        /// The customer's refund of an order (its bill or the platform's order number) was refused online.
        /// </summary>
        public bool IsOnLineRejectedOrder(string branchNo, string billNo)
        {
            return Query(branchNo, "(ch_billno = @billno or orderno = @billno) and RefundStatus = 5 and isUserCancel = '5'", Param("@billno", billNo ?? "")).Count > 0;
        }

        /// <summary>
        /// The customer's refund of an order (its bill or the platform's order number) was agreed.
        /// </summary>
        public bool IsOnLineAgreedOrder(string branchNo, string billNo)
        {
            return Query(branchNo, "(ch_billno = @billno or orderno = @billno) and RefundStatus = 3 and isUserCancel = '4'", Param("@billno", billNo ?? "")).Count > 0;
        }

        /// <summary>
        /// The customer asked a refund of the order taken into the store bill billNoOld.
        /// </summary>
        public bool IsWaitReturnForOnlineWM(string branchNo, string billNoOld)
        {
            return Query(branchNo, "ch_billno_old = @billno and RefundStatus = 1 and isUserCancel = '3'", Param("@billno", billNoOld ?? "")).Count > 0;
        }

        /// <summary>
        /// The orders whose customer asked a refund (one entry an order, as the KB queue's list).
        /// </summary>
        public IList<UTmpOrderdishQuModel> GetWaitReturnUTmpOrderdishQuList(string branchNo, string filter, string source, bool isDesc, int wmHours)
        {
            string where = "RefundStatus = 1 and isUserCancel = '3'";
            var parameters = new List<DbParameter>();
            if (!string.IsNullOrEmpty(filter))
            {
                where += " and (ch_billno like @filter or mobile like @filter or DaySeq = @seq)";
                parameters.Add(Param("@filter", "%" + filter.Trim() + "%"));
                parameters.Add(Param("@seq", filter.Trim()));
            }
            IList<UTmpOrderdishQuModel> orders = Orders(Query(branchNo, where + Since(source, wmHours, parameters) + " order by dt_operdate" + (isDesc ? " desc" : "") + ", ch_billno, int_id", parameters.ToArray()));
            foreach (UTmpOrderdishQuModel order in orders)
            {
                string head = order.Billno.Length < 2 ? "" : order.Billno.Substring(0, 2);
                order.BillType = head == "MT" ? "美团订单" : head == "EL" ? "饿了么订单" : head == "BD" ? "百度订单" : "未知";
                order.OrderCancelStatus = "用户申请退单";
            }
            return orders;
        }

        /// <summary>
        /// The store agreed ("1") the customer's refund, or took it back ("0") when the store's
        /// refund failed.
        /// </summary>
        public bool UpdateAgreeReturnStatus(string billNo, string branchNo, string agreeReturnStatus, string backReason = "")
        {
            return AgreeReturn("ch_billno", billNo, branchNo, agreeReturnStatus, backReason);
        }

        /// <summary>
        /// As UpdateAgreeReturnStatus, by the platform's order number.
        /// </summary>
        public bool UpdateAgreeReturnStatusForPartRefund(string orderno, string branchNo, string agreeReturnStatus, string backReason = "")
        {
            return AgreeReturn("orderno", orderno, branchNo, agreeReturnStatus, backReason);
        }

        /// <summary>
        /// The refund of a store bill: its order's state, and the customer's cancel state when given.
        /// </summary>
        public bool UpdateWSReturnOrderStatus(string billno, string branchNo, string state, string userCancelStatus, ref string errorMessage)
        {
            if (!Execute(branchNo, "ch_state = @state, isUserCancel = coalesce(nullif(@cancel, ''), isUserCancel) where ch_billno_old = @billno", Param("@state", state),
                Param("@cancel", userCancelStatus ?? ""), Param("@billno", billno ?? "")))
            {
                errorMessage = string.Format("单号：{0}未找到线上订单", billno);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The lines of an order read by the till with their dishes, and the dish memo as the
        /// line's printed memo.
        /// </summary>
        public IList<OrderDishModel> GetMircroOrderDish(List<OrderDishModel> orderDishList, string billno)
        {
            foreach (OrderDishModel line in orderDishList ?? new List<OrderDishModel>())
            {
                line.Dish = GetDishInfoByNo(line.ChDishno);
                if (!string.IsNullOrWhiteSpace(line.DishMemo) && line.Memo.Count == 0)
                {
                    line.Memo.Add(new OrderDishMemoModel { ChBillno = line.ChBillno, ChTableno = line.ChTableno, IntId = line.IntId, IntPmId = 1, VchPrintMemo = line.DishMemo, NumNum = 1 });
                }
            }
            return orderDishList;
        }

        /// <summary>
        /// The queue keeps no part refund of its orders (WriteBackPartRefundInfo is not supported yet): none.
        /// </summary>
        public bool HasPartRefund(string orderno, string branchNo)
        {
            return false;
        }

        /// <summary>
        /// The queue keeps no invoice for its orders: none.
        /// </summary>
        public TakeAwayInvoiceModel GetTakeAwayInvoice(string branchNo, string billNoOld)
        {
            return null;
        }

        public DishModel GetDishInfoByNo(string dishNo)
        {
            using (var dishService = new EVMETOR.Client.Common.Business.BaseData.DishService())
            {
                return dishService.GetSigleDish(dishNo);
            }
        }

        private bool AgreeReturn(string column, string value, string branchNo, string agreeReturnStatus, string backReason)
        {
            return Execute(branchNo, (agreeReturnStatus == "1" ? "RefundStatus = 3, isUserCancel = '4'" : "RefundStatus = 1, isUserCancel = '3'") + ", back_reason = @reason where " + column + " = @value",
                Param("@reason", backReason ?? ""), Param("@value", value ?? ""));
        }

        /// <summary>
        /// The branch's lines that meet the condition, each with its dish and the amounts of its
        /// quantity (ordered less returned).
        /// </summary>
        private IList<UTmpOrderdishQuModel> Query(string branchNo, string where, params DbParameter[] parameters)
        {
            IDatabaseHelper db = _uTmpOrderdishQuRepository.DatabaseHelper;
            var all = parameters.Concat(new[] { Param("@branchno", branchNo ?? "") }).ToArray();
            var dishes = new Dictionary<string, DishModel>();
            return db.ExecuteQueryAsListWithMapper<UTmpOrderdishQu>(Select + where, CommandType.Text, all).Select(e =>
            {
                UTmpOrderdishQuModel line = Mapper.Map<UTmpOrderdishQuModel>(e);
                string dishNo = (line.Dishno ?? "").Trim();
                if (!dishes.ContainsKey(dishNo))
                {
                    dishes[dishNo] = GetDishInfoByNo(dishNo);
                }
                line.Dish = dishes[dishNo] ?? new DishModel { ChDishno = dishNo };
                line.Unit = line.Dish.ChUnitno == null ? "" : db.ExecuteQueryAsSingle("select vch_unitname from selrofen_bt_dish_unit where ch_unitno = @unitno", CommandType.Text, Param("@unitno", line.Dish.ChUnitno)).TryStr();
                // the texts the take-out records are written from, empty where the order has none
                line.Tableno = line.Tableno ?? ""; line.Spec = line.Spec ?? ""; line.Orderno = line.Orderno ?? ""; line.Mobile = line.Mobile ?? ""; line.Contact = line.Contact ?? "";
                line.Note = line.Note ?? ""; line.Address = line.Address ?? ""; line.Payflag = line.Payflag ?? ""; line.Paymode = line.Paymode ?? ""; line.State = line.State ?? "";
                line.Billnoold = line.Billnoold ?? ""; line.DaySeq = line.DaySeq ?? "";
                line.BranchNo = branchNo;
                line.FullOrderno = line.Orderno;
                line.CustomerName = line.Contact;
                line.CheckFlag = line.State == "4";
                line.DishNum = (line.Num ?? 0) - (line.Back ?? 0);
                line.TotalPrice = line.RealPrices = line.DishNum * (line.Price ?? 0);
                return line;
            }).ToList();
        }

        /// <summary>
        /// One entry an order: its first line, with the order's dishes, dish count and amounts.
        /// </summary>
        private static IList<UTmpOrderdishQuModel> Orders(IList<UTmpOrderdishQuModel> lines)
        {
            return lines.GroupBy(l => l.Billno).Select(g =>
            {
                UTmpOrderdishQuModel order = g.First();
                order.OrderDishList = g.Select(ToOrderDish).ToList();
                order.SumDishNum = g.Sum(l => l.DishNum);
                order.SumPayAbleAmouts = order.NumAmount = g.Sum(l => l.TotalPrice);
                order.SumPracticalBill = order.SumPayAbleAmouts - g.Sum(l => l.num_disamt);
                return order;
            }).ToList();
        }

        /// <summary>
        /// Updates the branch's lines: set is "column = value, ... where condition".
        /// </summary>
        private bool Execute(string branchNo, string set, params DbParameter[] parameters)
        {
            string sql = "update selrofen_u_tmp_orderdish_qu set " + set.Replace(" where ", " where coalesce(ch_branchno, @branchno) = @branchno and (") + ")";
            return _uTmpOrderdishQuRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text, parameters.Concat(new[] { Param("@branchno", branchNo ?? "") }).ToArray()) > 0;
        }

        /// <summary>
        /// source keeps the bills that begin with it; wmHours > 0 the last hours' orders.
        /// </summary>
        private string Since(string source, int wmHours, List<DbParameter> parameters)
        {
            string where = "";
            if (!string.IsNullOrEmpty(source))
            {
                where += " and ch_billno like @source";
                parameters.Add(Param("@source", source.Trim() + "%"));
            }
            if (wmHours > 0)
            {
                where += " and dt_operdate >= @since";
                parameters.Add(Param("@since", DateTime.Now.AddHours(-wmHours)));
            }
            return where;
        }

        /// <summary>
        /// "ch_billno in (...)" for a list of quoted bill numbers ('MT01','MT02'), false for none.
        /// </summary>
        private string InBills(string billNos, List<DbParameter> parameters)
        {
            string[] bills = (billNos ?? "").Split(',').Select(b => b.Trim().Trim('\'')).Where(b => b != "").ToArray();
            if (bills.Length == 0)
            {
                return "false";
            }
            int first = parameters.Count;
            parameters.AddRange(bills.Select((b, i) => Param("@bill" + (first + i), b)));
            return "ch_billno in (" + string.Join(", ", bills.Select((b, i) => "@bill" + (first + i))) + ")";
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
            return _uTmpOrderdishQuRepository.DatabaseHelper.CreateParameter(name, value, ParameterDirection.Input);
        }

        public IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuList(string branchNo, bool SelectCancleOrder, string filter) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuAutoVerifyList(string branchNo) { throw new NotSupportedException(); }
        public IList<OrderDishModel> GetOrderDishByBillNo(string billno, string branchNo, string orderno) { throw new NotSupportedException(); }
        public bool SendOrderDishQu(string oldBillNo, string branchNo, string payNo) { throw new NotSupportedException(); }
        public int QueryOrderdishQu(string branchNo, string lastReminderTime, string curReminderTime) { throw new NotSupportedException(); }
        public int QueryOrderdishQuForTakeAway(string branchNos) { throw new NotSupportedException(); }
        public int QueryOrderdishQuForAutoVerify(string branchNo) { throw new NotSupportedException(); }
        public int QueryOtherClientApprovedOrderdishQu(string branchNo) { throw new NotSupportedException(); }
        public bool BackCheckOrderDishQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo) { throw new NotSupportedException(); }
        public bool CheckMOBillQu(UTmpOrderdishQuModel orderdishQuModel, string branchNo) { throw new NotSupportedException(); }
        public bool CheckSMBillState(UTmpOrderdishQuModel orderdishQuModel, string branchNo) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetUTmpOrderdishQu(string type, string branchNo) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> SearchCompleteUTmpOrder(string branchNo, string filter, string source, string dtDate) { throw new NotSupportedException(); }
        public bool UploadScanBarCodeOrders(List<ScanCodeOrderMasterModel> listMaster, List<ScanCodeOrderDetailModel> listDetail, ref string errMsg) { throw new NotSupportedException(); }
        public int GetWaitReturnUTmpOrderdishQuCount(string branchNo, bool isNewCancel = false, int wmHours = -1) { throw new NotSupportedException(); }
        public string GetOnLineBranchNoByOffLineBranchNo(string offLineBranchNo, string bussinessType, out string source) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetUTmpOrderdishQuWMClientApprovedList(string branchNo) { throw new NotSupportedException(); }
        public int GetOnLineAgreeReturnOrderCnt(string branchNo) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetOnLineAgreeReturnOrder(string branchNo) { throw new NotSupportedException(); }
        public int QueryMTAutoAgreeReturnOrdersCnt(string branchNo) { throw new NotSupportedException(); }
        public void MTAutoAgreeReturnOrdersOperation(string branchNo) { throw new NotSupportedException(); }
        public int GetOnLineWMRefundOrderCnt(string branchNo, out int bdRefundCnt, out int elmRefundCnt) { throw new NotSupportedException(); }
        public bool GetCancelSql(int index, UTmpOrderdishQuModel item, string branchNo, string operId, IDictionary<string, DbParameter[]> cmdDic, ref string errMsg) { throw new NotSupportedException(); }
        public bool UpdateTakeAwayInvoiceStatus(string branchNo, Dictionary<string, string> orderList) { throw new NotSupportedException(); }
        public IList<UTmpOrderdishQuModel> GetTakeAwayInvoiceOrderList(string branchNo, int hours, string source, bool isDesc) { throw new NotSupportedException(); }
        public int QueryOrderdishQuSM(string branchNo, string lastReminderTime) { throw new NotSupportedException(); }
        public bool KbOrderInfoCallWrite(string paraListStr) { throw new NotSupportedException(); }
        public bool UpdateWMPartRedundInfo(string branchNo) { throw new NotSupportedException(); }
        public bool WriteBackPartRefundInfo(UTmpOrderdishQuModel orderdishQuModel, string branchNo) { throw new NotSupportedException(); }
        public string GetCDDeliver(List<string> orderList, string branchNo) { throw new NotSupportedException(); }
        public bool CheckUTempIsCheckout(string orderno) { throw new NotSupportedException(); }
        public bool CheckUTempParRefund(string orderno) { throw new NotSupportedException(); }
    }
}
