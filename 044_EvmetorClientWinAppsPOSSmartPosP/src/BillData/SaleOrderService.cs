/*
 * Converts point-of-sale orders between the local SaleOrderData model and the JSON bodies of a
 * remote bill API, and sends them with SysHttpHelper.Post. Query methods build a small JObject,
 * post it, check the transport result and usually the response "Code" through ToResponseCode, then
 * rebuild orders with DeserializeBills or DeserializeBill. The deserializers also enrich each line
 * from the local ItemDao and ChronographyConfigDao tables. Commit methods go through
 * ReqCommitData, which fills a Bill header and then adds pay flows, sale flows and desk flows in
 * that order; successful online commits copy the member's remaining saving amount and score back
 * onto the order. The class has no fields, and the service-call methods catch exceptions and
 * report them in SQLResult.ErrMessage rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.CusException;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;
using Evmetor.Client.WinApps.POS.ServiceMode.Order;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.ChronographyConfig;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using SaleFlowItemSaleType = Evmetor.Client.WinApps.POS.ServiceMode.BizCom.SaleFlowItemSaleType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.BookupFlow;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData
{
    /// <summary>
    /// Holds no state, so instances are interchangeable; every value a method needs arrives through
    /// its parameters, SysConfig, SysEnvironment or the local DAO classes it constructs on each
    /// call.
    /// </summary>
    public class SaleOrderService
    {
        public SaleOrderService()
        {
        }


        /// <summary>
        /// Returns a new, empty result without reading the argument or calling the API: Data stays
        /// at its default and ErrMessage is not set.
        /// </summary>
        public SQLResult<SaleOrderData> SelectById(SaleOrderData _memberQuery)
        {
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            return _result;
        }

        /// <summary>
        /// Posts the date range and bill number to the bill-master query endpoint and maps the
        /// "Bills" array into a list. Unlike SelectByNo it does not pass the response through
        /// ToResponseCode, so a non-zero API code is noticed only if the body lacks a usable
        /// "Bills" array and parsing throws.
        /// </summary>
        public SQLResult<List<SaleOrderData>> Select(string FromDate, string ToData, string orderNo)
        {

            SQLResult<List<SaleOrderData>> _result = new SQLResult<List<SaleOrderData>>();
            try
            {
                string _json = SysConfig.API_QUERYBILLMASTERS;
                JObject _requstData = ReqBillCheckQuery(FromDate, ToData, orderNo);
                HttpResult _rs = SysHttpHelper.Post(_json, _requstData.ToString(), true);
                string _jsonResult = _rs.Data;
                // A transport failure is reported by either a message or an exception object; the
                // text message takes precedence, and Error.Message is used only when ErrorMessage
                // is empty.
                if (!string.IsNullOrEmpty(_rs.ErrorMessage) || _rs.Error!=null)
                {
                    _result.ErrMessage = string.IsNullOrEmpty(_rs.ErrorMessage) ? _rs.Error.Message : _rs.ErrorMessage;
                    return _result;
                }
                // Data is created only after the transport check, so a transport failure leaves
                // Data null. If DeserializeBills throws partway through, Data keeps the bills
                // already added and ErrMessage is also set.
                _result.Data = new List<SaleOrderData>();
                DeserializeBills(_result.Data, _jsonResult);
            }catch(Exception e)
            {
                // Every exception, including parse and enum errors from DeserializeBills, ends up
                // here with the method name prefixed to its message.
                _result.ErrMessage = "error from SaleOrderService.Selete():" + e.Message;
            }


            return _result;
        }


        /// <summary>
        /// Loads one full bill by number in three stages: transport check, API code check, then
        /// deserialization followed by enrichment of package children from the local item table.
        /// Each stage returns early with ErrMessage set, and Data is non-null only when the first
        /// two stages pass.
        /// </summary>
        public SQLResult<SaleOrderData> SelectByNo(string _orderNo)
        {
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            try
            {
                string _json = SysConfig.API_QUERYBYBILLNO;

                JObject _requstData = ReqQueryBill(_orderNo);
                HttpResult _rs = SysHttpHelper.Post(_json, _requstData.ToString(), true);
                string _jsonResult = _rs.Data;
                if (!string.IsNullOrEmpty(_rs.ErrorMessage) || _rs.Error!=null)
                {
                    // Both messages are concatenated, and Error is null-conditional, so with only
                    // a text message the result is that text; with both, e.g. "timeout" and "x",
                    // it becomes "timeoutx".
                    _result.ErrMessage = _rs.ErrorMessage;
                    _result.ErrMessage += _rs.Error?.Message;
                    return _result;
                }
                SQLResult<bool> _codeResult = ToResponseCode(_rs);
                // ToResponseCode sets Data false with the server's Message for any non-zero code,
                // but that Message may be empty, so the Data check is still needed to catch a
                // failure with no text.
                if (!string.IsNullOrEmpty(_codeResult.ErrMessage) || !_codeResult.Data)
                {
                    _result.ErrMessage = _codeResult.ErrMessage;
                    return _result;
                }
                // DeserializeBill must fill ItemList before AttachPackageChildItem runs, because
                // the enrichment reads the item ids and child lists from it.
                _result.Data = new SaleOrderData();
                DeserializeBill(_result.Data, _jsonResult);

                AttachPackageChildItem(_result.Data);//补充从本地捆绑商品子商品数据

            }
            catch (ItemDelException e)
            {
                // ItemDelException comes from ToItemSpecNameData when a bill line's spec can no
                // longer be matched. Its message reaches the caller unprefixed so it can be shown
                // as is, and it is logged at Error level.
                _result.ErrMessage = e.Message;
                GLog.Instance.WriteLog("查询订单信息["+_orderNo+"]SelectByNo出错了,_err:"+e.Message.ToString(),GLogEnum.Error);
            }
            catch (Exception e)
            {
                // Any other failure gets the method-name prefix, and the log receives the full
                // exception text, including the stack trace, at Info level.
                _result.ErrMessage = "error from SaleOrderService.SelectByNo():" + e.Message;
				GLog.Instance.WriteLog("查询订单信息["+_orderNo+"]SelectByNo出错了,_err:"+e.ToString(),GLogEnum.Info);
            }
            return _result;
        }
        /// <summary>
        /// 通过支付码查询订单
        /// </summary>
        public SQLResult<bool> SelectByPayCardNo(string _payCardNo)
        {
            // Reuses ReqQueryBill, so the pay card number is sent in the "BillNo" field to the
            // write-off check endpoint. Data ends up true only when the response code is "0"; a
            // non-zero code with an empty Message returns Data false and no error text.
            SQLResult<bool> _result = new SQLResult<bool>();
            try
            {
                string _json =SysConfig.API_CHECKWRITEOFFBILL;

                JObject _requstData = ReqQueryBill(_payCardNo);
                HttpResult _rs = SysHttpHelper.Post(_json, _requstData.ToString(), true);
                string _jsonResult = _rs.Data;
                if (!string.IsNullOrEmpty(_rs.ErrorMessage) || _rs.Error!=null)
                {
                    _result.ErrMessage = string.IsNullOrEmpty(_rs.ErrorMessage) ? _rs.Error.Message : _rs.ErrorMessage;
                    return _result;
                }
                SQLResult<bool> _codeResult = ToResponseCode(_rs);
                if (!string.IsNullOrEmpty(_codeResult.ErrMessage))
                {
                    _result.ErrMessage = _codeResult.ErrMessage;
                    return _result;
                }

                _result.Data = _codeResult.Data;

            }
            catch (Exception e)
            {
                _result.ErrMessage = "error from SaleOrderService.SelectByPayCardNo():" + e.Message;
            }
            return _result;
        }

        /// <summary>
        /// 提交订单
        /// </summary>
        public SQLResult<bool> SavCommit(SaleOrderData _saleOrderData,bool _offline=false,bool isTemporary=false)
        {
            // Builds the commit body with the offline and temporary flags, then logs both the
            // request and the raw HTTP result under the order number. Only ErrorMessage is tested
            // before ToResponseCode, which itself turns a non-null Error into ErrMessage.
            SQLResult<bool> _result = new SQLResult<bool>();
            try
            {
                string _json = SysConfig.API_SAVCOMMITBILL;
                // ReqCommitData also modifies the order, because ToCommitCardNoFlows may fill
                // _saleOrderData.SaleCardNoFlows when it was empty.
                JObject _requstData = ReqCommitData(_saleOrderData,_offline,isTemporary);
                GLog.Instance.WriteLog("提交SavCommit交易数据请求:单号:"+_saleOrderData.OrderNo+",_rsHttp:" + JsonConvert.SerializeObject(_requstData), GLogEnum.Normal);
                HttpResult _rsHttp = SysHttpHelper.Post(_json, _requstData.ToString(), true);
                GLog.Instance.WriteLog("提交SavCommit交易数据返回:单号:"+_saleOrderData.OrderNo+",_rsHttp:" + JsonConvert.SerializeObject(_rsHttp), GLogEnum.Normal);
                // An exception-only transport failure (Error set, ErrorMessage empty) is not
                // caught here; it is reported by ToResponseCode on the next step.
                if (!string.IsNullOrEmpty(_rsHttp.ErrorMessage))
                {
                    _result.ErrMessage = _rsHttp.ErrorMessage;
                    return _result;
                }
                // The result object is replaced, not merged, so ErrMessage afterwards is whatever
                // ToResponseCode produced; the catch block below then writes onto that
                // replacement.
                _result = ToResponseCode(_rsHttp);
                // Offline submissions skip the balance read-back. For online ones, the body is
                // parsed again because ToResponseCode does not hand back its parsed object.
                if (!_offline && _result.Data)
                {
                    JObject _jResult = (JObject)JsonConvert.DeserializeObject(_rsHttp.Data);
                    // A missing, empty or unparseable field becomes 0 through the ConvertJToken
                    // helpers, so a member-less reply such as "RemainSavingAmount": "" sets
                    // RemainAmount to 0.
                    _saleOrderData.RemainAmount = ConvertJTokenToDecimal(_jResult["RemainSavingAmount"]);
                    _saleOrderData.RemainScore = ConvertJTokenToInt(_jResult["MemberAccountScore"]);
                }
                // Runs whenever the HTTP call returned without a transport message, whether the
                // server accepted the bill or not, and only writes log lines.
                MemberLog(_saleOrderData);


            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog("提交SavCommit交易数据返回异常:单号:"+_saleOrderData.OrderNo+",_err:"+e.Message, GLogEnum.Info);
                _result.ErrMessage = "error from SaleOrderService.SavCommit():" + e.Message;
            }
            return _result;
        }

        /// <summary>
        /// Sends only the payments that carry a member id to the member pay-check endpoint. The
        /// reply body is deserialized into BillCheckMmeberPay only when the response code is "0";
        /// otherwise Data stays null.
        /// </summary>
        public SQLResult<BillCheckMmeberPay> MemberPayCheck(long tenantId, long branchId, string orderNo,
            List<PayItemData> payList)
        {
            SQLResult<BillCheckMmeberPay> _result = new SQLResult<BillCheckMmeberPay>();
            try
            {
                string _json = SysConfig.API_MemberPayCheck;
                // Throws if payList is null or if a member payment has a null PayMode; the catch
                // below turns that into ErrMessage.
                JObject _requstData = ReqMemberPaycheckData(tenantId, branchId, orderNo, payList);
                HttpResult _rsHttp = SysHttpHelper.Post(_json, _requstData.ToString(), true);
                if (!string.IsNullOrEmpty(_rsHttp.ErrorMessage))
                {
                    _result.ErrMessage = _rsHttp.ErrorMessage;
                    return _result;
                }

                var _httpResult = ToResponseCode(_rsHttp);
                if (_httpResult.Data)
                {
                    _result.Data = JsonConvert.DeserializeObject<BillCheckMmeberPay>(_rsHttp.Data);
                }
            }
            catch (Exception e)
            {
                _result.ErrMessage = "error from SaleOrderService.MemberPayCheck():" + e.Message;
            }

            return _result;
        }

        /// <summary>
        /// Same flow as SavCommit against the temporary-commit endpoint, but isTemporary is left at
        /// false unless a temporary bill list sets it, and only the response, not the request, is
        /// logged.
        /// </summary>
        public SQLResult<bool> SavTemporaryCommit(SaleOrderData _saleOrderData, bool _offline = false)
        {
            SQLResult<bool> _result = new SQLResult<bool>();
            try
            {
                string _json = SysConfig.API_SAVTEMPORARYCOMMITBILL;
                // No teList is passed, so the request never carries TemporaryBills and isTemporary
                // stays false.
                JObject _requstData = ReqCommitData(_saleOrderData, _offline);
                HttpResult _rsHttp = SysHttpHelper.Post(_json, _requstData.ToString(), true);
                GLog.Instance.WriteLog("提交SavTemporaryCommit暂结交易数据返回:单号:" + _saleOrderData.OrderNo + ",_rsHttp:" + JsonConvert.SerializeObject(_rsHttp), GLogEnum.Normal);
                if (!string.IsNullOrEmpty(_rsHttp.ErrorMessage))
                {
                    _result.ErrMessage = _rsHttp.ErrorMessage;
                    return _result;
                }
                _result = ToResponseCode(_rsHttp);
                if (!_offline && _result.Data)
                {
                    JObject _jResult = (JObject)JsonConvert.DeserializeObject(_rsHttp.Data);
                    _saleOrderData.RemainAmount = ConvertJTokenToDecimal(_jResult["RemainSavingAmount"]);
                    _saleOrderData.RemainScore = ConvertJTokenToInt(_jResult["MemberAccountScore"]);
                }
                MemberLog(_saleOrderData);

            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog("提交SavTemporaryCommit暂结交易数据返回异常:单号:" + _saleOrderData.OrderNo + ",_err:" + e.Message, GLogEnum.Info);
                _result.ErrMessage = "error from SaleOrderService.SavTemporaryCommit():" + e.Message;
            }
            return _result;
        }

        /// <summary>
        /// 提交订单
        /// </summary>
        public SQLResult<bool> Commit(SaleOrderData _saleOrderData, bool _offline = false, List<TemporaryBillInfo> teList = null)
        {
            // Posts either online or offline. ReqCommitData receives the offline flag too, so an
            // offline body wraps the bill in a one-element "BillList" array, while an online body
            // carries a single "Bill" object.
            SQLResult<bool> _result = new SQLResult<bool>();
            try
            {
                string _json = SysConfig.API_COMMITBILL;
                // The endpoint choice and the body shape must agree, and both follow the same
                // _offline flag.
                if (_offline) _json = SysConfig.API_OFFCOMMITBILL;
                // teList is the only way isTemporary becomes true here: a temporary bill whose
                // BillOrderNo equals the order's SourceBillNo both gets attached and sets the
                // flag.
                JObject _requstData = ReqCommitData(_saleOrderData, _offline, false, teList);
                HttpResult _rsHttp = SysHttpHelper.Post(_json, _requstData.ToString(), true);
                if (!string.IsNullOrEmpty(_rsHttp.ErrorMessage))
                {
                    _result.ErrMessage = _rsHttp.ErrorMessage;
                    return _result;
                }
                _result = ToResponseCode(_rsHttp);
                if (!_offline && _result.Data)
                {
                    JObject _jResult = (JObject)JsonConvert.DeserializeObject(_rsHttp.Data);
                    _saleOrderData.RemainAmount = ConvertJTokenToDecimal(_jResult["RemainSavingAmount"]);
                    _saleOrderData.RemainScore = ConvertJTokenToInt(_jResult["MemberAccountScore"]);
                }
                MemberLog(_saleOrderData);
            }
            catch (Exception e)
            {
                // On exception the whole order is serialized into the log together with the full
                // exception text, which helps reproduce failures of the request mapping.
                GLog.Instance.WriteLog("SaleOrderService_Commit出错了，_saleOrderData：" + JsonConvert.SerializeObject(_saleOrderData) + ",_err:" + e.ToString(), GLogEnum.Info);
                _result.ErrMessage = "error from SaleOrderService.Commit():" + e.Message;
            }
            return _result;
        }
        /// <summary>
        /// 退款暂结交易
        /// </summary>
        public SQLResult<bool> RefundTemporaryCommit(SaleOrderData _saleOrderData)
        {
            // Always uses the online body shape ("Bill"), because ReqCommitData is called with its
            // defaults. Balances are read back on success, but unlike the commit methods MemberLog
            // is not called.
            SQLResult<bool> _result = new SQLResult<bool>();
            try
            {
                string _json = SysConfig.API_RefundTemporaryCommit;
                // With defaults, isTemporary starts false and no teList is attached.
                JObject _requstData = ReqCommitData(_saleOrderData);
                HttpResult _rsHttp = SysHttpHelper.Post(_json, _requstData.ToString(), true);
                if (!string.IsNullOrEmpty(_rsHttp.ErrorMessage))
                {
                    _result.ErrMessage = _rsHttp.ErrorMessage;
                    return _result;
                }
                _result = ToResponseCode(_rsHttp);
                if (_result.Data)
                {
                    JObject _jResult = (JObject)JsonConvert.DeserializeObject(_rsHttp.Data);
                    _saleOrderData.RemainAmount = ConvertJTokenToDecimal(_jResult["RemainSavingAmount"]);
                    _saleOrderData.RemainScore = ConvertJTokenToInt(_jResult["MemberAccountScore"]);
                }
            }
            catch (Exception e)
            {
                _result.ErrMessage = "error from SaleOrderService.RefundTemporaryCommit():" + e.Message;
            }
            return _result;
        }


        /// <summary>
        /// 部份退款暂结交易
        /// </summary>
        public SQLResult<bool> PartRefundTemporaryCommit(SaleOrderData _saleOrderData)
        {
            // Same shape as RefundTemporaryCommit but aimed at the partial-refund endpoint; the
            // caller's order decides which lines and payments are refunded.
            SQLResult<bool> _result = new SQLResult<bool>();
            try
            {
                string _json = SysConfig.API_PartRefundTemporaryCommit;
                JObject _requstData = ReqCommitData(_saleOrderData);
                HttpResult _rsHttp = SysHttpHelper.Post(_json, _requstData.ToString(), true);
                if (!string.IsNullOrEmpty(_rsHttp.ErrorMessage))
                {
                    _result.ErrMessage = _rsHttp.ErrorMessage;
                    return _result;
                }
                _result = ToResponseCode(_rsHttp);
                if (_result.Data)
                {
                    JObject _jResult = (JObject)JsonConvert.DeserializeObject(_rsHttp.Data);
                    _saleOrderData.RemainAmount = ConvertJTokenToDecimal(_jResult["RemainSavingAmount"]);
                    _saleOrderData.RemainScore = ConvertJTokenToInt(_jResult["MemberAccountScore"]);
                }
            }
            catch (Exception e)
            {
                _result.ErrMessage = "error from SaleOrderService.PartRefundTemporaryCommit():" + e.Message;
            }
            return _result;
        }


        /// <summary>
        /// Builds the pay-check body from the tenant, branch, order number and the member-linked
        /// payments only. Compared with ToCommitPayFlows it omits PayDiffAmt, timestamps,
        /// PayFromType and TemporaryOrderNo, and it does not fall back to an order-level member id.
        /// </summary>
        public JObject ReqMemberPaycheckData(long tenantId, long branchId, string orderNo, List<PayItemData> payList)
        {
            JObject _result = new JObject();
            _result["TenantId"] = tenantId;
            _result["OrderNo"] = orderNo;
            _result["BranchId"] = branchId;
            var payFlowList = new List<PayFlow>();
            foreach (var payItem in payList)
            {
                // Payments with MemberId 0 or below are dropped, so an order paid only by cash
                // produces an empty "PayFlows" array.
                if (payItem.MemberId > 0)
                {
                    PayFlow _payFlow = new PayFlow();
                    _payFlow.RowNo = (short) payItem.RowNo;
                    // The cast goes through byte, so PayAction values are expected to fit in 0 to
                    // 255; anything larger wraps in the default unchecked context.
                    _payFlow.PayFlag = (PosPayFlag) (byte) payItem.PayAction;
                    _payFlow.PaymentId = payItem.PayMode.PayModeId;
                    _payFlow.CurrencyId = payItem.PayMode.CurrencyId;
                    _payFlow.CurrencyRate = payItem.PayMode.CurrencyRate;
                    _payFlow.PayAmt = payItem.PayAmount;
                    _payFlow.PayCardNo = payItem.PayCardNo;
                    _payFlow.PayQrCode = payItem.PayQrCode;
                    _payFlow.ReferenceNo = payItem.ReferenceNo;
                    _payFlow.TerminalNo = payItem.TerminalNo;
                    _payFlow.IsDeposit = payItem.IsDeposit;
                    _payFlow.PayScore = payItem.PayScore;
                    _payFlow.Memo = payItem.Memo;
                    _payFlow.PaymentCode = payItem.PayMode.PayModeCode;
                    _payFlow.PaymentName = payItem.PayMode.PayModeName;
                    _payFlow.CurrencyName = payItem.PayMode.CurrencyName;
                    _payFlow.PayChannel = (Evmetor.Client.WinApps.POS.ServiceMode.BizCom.VerChannel)payItem.PayChannel;
                    _payFlow.MemberId = payItem.MemberId;
                    _payFlow.PayOrderNo = payItem.PayOrderNo;
                    payFlowList.Add(_payFlow);
                }
            }

            // RequestService.SetApiRequst receives the finished object, as in every request
            // builder in this class, so it runs after all business fields are in place.
            _result["PayFlows"] = JArray.FromObject(payFlowList);
            RequestService.SetApiRequst(_result);
            return _result;
        }

        /// <summary>
        /// Maps an order into a Bill and wraps it as the commit request. The header is copied
        /// first, then matching temporary bills, then pay flows, sale flows and desk flows. Offline
        /// requests carry "BillList" as a one-element array and online ones carry a single "Bill";
        /// both get "BillCommitStatus" 0.
        /// </summary>
        public JObject ReqCommitData(SaleOrderData _data,bool _offline=false,bool isTemporary=false, List<TemporaryBillInfo> teList=null)
        {
            JObject _result = new JObject();

            Bill _bill = new Bill();
            // The "x" format turns a numeric value into lowercase hex; a string value is written
            // unchanged, which keeps the hex text stored by DeserializeBill.
            _bill.HexId = string.Format("{0:x}",_data.OrderId);
            _bill.BillNo = _data.OrderNo;
            _bill.BranchId = _data.BranchId;
            _bill.ClientCode = SysEnvironment.LoginData.OperatorData.ClientCode;
            _bill.SaleWay = (PosSaleWay)(byte)_data.SaleType;
            _bill.BillType = (int) _data.BillType;
            _bill.SaleMoney = _data.SaleAmount;
            // MemberId is written as lowercase hex, e.g. 255 becomes "ff", which ToMemder reads
            // back with Convert.ToInt64(..., 16). A non-member order sends "0".
            _bill.HexMemberId =string.Format("{0:x}", _data.MemberId);
            // Member code, name and balances are copied only when both the id is positive and
            // MemberInfo is present; otherwise those Bill fields keep their defaults.
            if (_data.MemberId > 0&&_data.MemberInfo!=null)
            {
                _bill.MemberCode = _data.MemberInfo.MemberCode;
                _bill.MemberName = _data.MemberInfo.MemberName;
                _bill.RemainScore = _data.MemberInfo.RemainScore;
                _bill.SavingRemainAmt = _data.MemberInfo.RemainAmount;
            }
            _bill.CardNo = _data.CardNo;
            _bill.FlowNo = _data.FlowNo;
            _bill.ThirdFlowNo = _data.ThirdFlowNo;
			_bill.TakeNo = _data.TakeNo;
            _bill.AreaName = _data.AreaName;
            _bill.IsTakeAway = false;
            _bill.DiscountType = (PosDiscountType)(short)_data.DiscountType;
            _bill.OperatorCode = _data.OperatorData.UserCode;
            // CreateDate falls back to BillDate only when CreateTime is null; an empty CreateTime
            // string is not treated as missing and makes DateTime.Parse throw. Both dates are
            // reformatted, e.g. "2024/1/5 9:03" becomes "2024-01-05 09:03:00".
            _bill.CreateDate = _data.CreateTime==null? DateTime.Parse(_data.BillDate).ToString("yyyy-MM-dd HH:mm:ss"):DateTime.Parse(_data.CreateTime).ToString("yyyy-MM-dd HH:mm:ss");
            _bill.OperDate = DateTime.Parse(_data.BillDate).ToString("yyyy-MM-dd HH:mm:ss");
            _bill.Memo = _data.Memo;
            _bill.CusName = _data.CustomerInfo?.CustomerName ?? null;
            _bill.CusPhone = _data.CustomerInfo?.Telephone ?? null;
            _bill.PayStatus = (int) _data.PayState;
            _bill.MobileOrderStatus = 0;
            _bill.SaleStatus =BillSaleStatus.Normal;
            _bill.SourceBillNo = _data.SourceBillNo;
            _bill.ReturnReason = _data.ReturnReason;
            _bill.CustNum = _data.ConsumerCount;
            _bill.DiscountAmt = _data.DiscountAmount;
            _bill.ReturnBillInfos = null;
            _bill.OfflineMember = null;
            _bill.FromType = (int) _data.FromType;
            _bill.OrderDeliverType = (int) _data.OrderDeliverType;
            _bill.Version = SysEnvironment.SysVersionsNo;
            _bill.sxid = _data.sxid;
            #region 前端传isTemporary值没有用，因为这个值是一个类似于缓存的问题不能准确的传递
            // This value is only a starting point: the temporary-bill loop below sets isTemporary
            // to true whenever a matching entry is found.
            _bill.isTemporary = isTemporary;
            #endregion
            _bill.IsLowConsumer = _data.IsLowConsumer;
            _bill.MarketerId = _data.MarketerId;
            // A null or empty teList leaves TemporaryBills untouched. A non-empty list that has no
            // match still produces an empty, non-null TemporaryBills list.
            if (teList != null)
            {
                if (teList.Any())
                {
                    _bill.TemporaryBills = new List<TemporaryBill>();
                    foreach (var t in teList)
                    {
                        // Entries are matched on the order's SourceBillNo and re-keyed to the
                        // current OrderNo with State 1; e.g. SourceBillNo "A1" and OrderNo "B2"
                        // turn an entry with BillOrderNo "A1" into one with BillOrderNo "B2".
                        if (t.BillOrderNo == _data.SourceBillNo)
                        {
                            _bill.TemporaryBills.Add(new TemporaryBill()
                            {
                                BillOrderNo = _data.OrderNo,
                                BranchId = t.BranchId,
                                CreateTime = t.CreateTime,
                                DeskId = t.DeskId,
                                OrderNo = t.OrderNo,
                                State = 1,
                                TenantId = t.TenantId,
                                UpdateTime = t.UpdateTime
                            });
                            _bill.isTemporary = true;
                        }
                    }
                }
            }
            // A zero PayOperId is only written to the log here; the value passed on to the Bill is
            // the order's own.
            if(_data.PayOperId == 0)
            {
                GLog.Instance.WriteLog($"订单[{_data.OrderNo}]本地单据转换线上ReqCommitData支付操作人为0，赋值为当前登录账户id：{ SysEnvironment.LoginData.OperatorData.UserId}", GLogEnum.Normal);
            }
           
            _bill.PayOperId = _data.PayOperId;//支付操作人
            // The three flow builders fill separate Bill lists. Only ToCommitCardNoFlows writes
            // back to the order, by creating data.SaleCardNoFlows when it was empty and setting
            // per-desk totals on those objects.
            ToCommitPayFlows(_bill, _data,_data.TemporayOrderNo); //付款
            ToCommitSaleFlows(_bill, _data,_data.TemporayOrderNo); //销售
            // ToCommitCardNoFlows can return before setting _bill.SaleCardNoFlows when a desk
            // lookup finds nothing, so the Bill may go out without desk flows.
            ToCommitCardNoFlows(_bill, _data); //开台
            // The Bill is converted to JSON by Json.NET in both branches, so property names follow
            // the Bill class and its serializer attributes.
            if (_offline)
            {
                List<Bill> _billList = new List<Bill>();
                _billList.Add(_bill);
                _result["BillList"] = JArray.FromObject(_billList);
            }
            else
            {
                _result["Bill"] = JObject.Parse(JsonConvert.SerializeObject(_bill));
            }
            _result["BillCommitStatus"] = 0;
            RequestService.SetApiRequst(_result);
            return _result;
        }

        //销售流水
        private void ToCommitSaleFlows(Bill _bill, SaleOrderData data,string temporaryOrderNo = "")
        {
            // Turns each order line into a SaleFlow. Package parents carry their children nested
            // in PackageDetails instead of in the flat list.
            var _saleFlowList = new List<SaleFlow>();
            // One counter numbers parents and package children together; e.g. package A with
            // children c1 and c2, then item B, gives A=1, c1=2, c2=3, B=4.
            int _rowNo = 0;
            foreach (var t in data.ItemList)
            {
                var saleFlowData = ToSaleFlow(t, ++_rowNo, SaleFlowItemSaleType.General, temporaryOrderNo);
                // Broader than the exact "Premium" test in ToSaleFlow, so a memo that only
                // contains the word, such as "Premium gift", also marks the line as premium.
                if (!string.IsNullOrEmpty(t.Memo) && t.Memo.Contains("Premium"))
                {
                    saleFlowData.ItemSaleType = SaleFlowItemSaleType.Premium;
                }
                // ChildItems must not be null. A line with children is treated as a package only
                // when it has no attached position items; otherwise it is sent without
                // PackageDetails, so its children are not sent.
                if (t.ChildItems.Count > 0)
                {
                    if (t.AttachPositionItemList == null || !t.AttachPositionItemList.Any())//捆绑商品
                    {
                        saleFlowData.PackageItemId = t.ItemId;
                        saleFlowData.ItemSaleType = SaleFlowItemSaleType.IsPackage;

                        List<SaleFlow> _child = new List<SaleFlow>();
                        t.ChildItems.ForEach(f =>
                        {
                            // Children start as AsPackage, but ToSaleFlow still changes a child to
                            // Premium when its own memo is exactly "Premium".
                            var _childItem = ToSaleFlow(f, ++_rowNo, SaleFlowItemSaleType.AsPackage, temporaryOrderNo); //捆绑子商品
                            _childItem.OriginalPrice = 0;
                            _childItem.Price = 0; //捆绑商品的子商品单价，要为0，不然统计所有金额时会出错
                            _childItem.Amount = 0; //捆绑商品的子商品合计金额，要为0，不然统计所有金额时会出错
                            _child.Add(_childItem);
                        });
                        saleFlowData.PackageDetails = _child;
                    }
                }

                //支持新版PAD指定开台
                if (string.IsNullOrEmpty(saleFlowData.CardNo))
                {
                    // The line's own CardNo wins, and the bill's CardNo fills in only when it is
                    // empty. The per-desk totals in ToCommitCardNoFlows read the item's CardNo,
                    // not this filled-in value.
                    saleFlowData.CardNo = _bill.CardNo;
                }

                _saleFlowList.Add(saleFlowData);
            }
            _bill.SaleFlows = _saleFlowList;
        }

        //销售流水
        private SaleFlow ToSaleFlow(SaleItemData item, int _rowNo, SaleFlowItemSaleType _type,string temporaryOrderNo = "")
        {
            // Copies one order line into a SaleFlow: prices, quantity, spec, condiments and tastes
            // (both as JSON text and as lists), commission settings and operator data. ItemData
            // and AttachPropertyItemList must not be null.
            SaleFlow _saleFlow = new SaleFlow();
            _saleFlow.HexId = item.HexId;
            _saleFlow.RowNo = (short)_rowNo;
            _saleFlow.HexItemId = string.Format("{0:x}",item.ItemId);
            // The original price sent includes the spec surcharge, e.g. 20 plus a spec price of 5
            // gives 25; ToItemData subtracts it again when the bill is read back.
            _saleFlow.OriginalPrice = item.OriginalPrice + item.OriginalSpecPrice;
            // The price is sent as an absolute value, so a sum of -12 goes out as 12; any sign has
            // to come from Qty or Amount.
            _saleFlow.Price = Math.Abs(item.SalePrice + item.SpecPrice);
            _saleFlow.Qty = item.SaleQuantity;
            _saleFlow.ReturnSaleQty = item.ReturnSaleQty; //退货已消耗数量
            // The line amount adds ChildddPriceAmount to the real sale amount, so a line at 30
            // with 4 of child extras is sent as 34.
            _saleFlow.Amount = item.SaleRealAmount + item.ChildddPriceAmount;
            _saleFlow.DiscountType = (PosDiscountType)(short)item.DiscountType;
            // An exact "Premium" memo overrides the requested sale type, so even a package child
            // can be sent as Premium.
            if (item.Memo == "Premium")
            {
                _saleFlow.ItemType = ItemItemType.Premium;
                _saleFlow.ItemSaleType = SaleFlowItemSaleType.Premium;
            }
            else
            {
                _saleFlow.ItemType = ItemItemType.General;
                _saleFlow.ItemSaleType = _type;
            }
            // Reset for every flow; ToCommitSaleFlows sets it afterwards, and only for package
            // parents.
            _saleFlow.PackageItemId = 0;
            // Only the first "spec" property is sent; with none, the spec id is 0 and the name is
            // empty, which ToItemSpecNameData treats as "no spec" on read-back.
            var _attachPropertyItemData = item.AttachPropertyItemList.FirstOrDefault(f => f.PropertyCode == "spec");
            _saleFlow.ItemSpecId = _attachPropertyItemData == null ? 0 : _attachPropertyItemData.PropertyItemId; //规格
            _saleFlow.ItemSpecName = _attachPropertyItemData == null ? "" : _attachPropertyItemData.PropertyItemName; //规格
            _saleFlow.Memo = item.Memo;
            _saleFlow.ItemCode = item.ItemData.ItemCode;
            _saleFlow.ItemName = item.ItemName;
            _saleFlow.UnitName = item.UnitName;
            _saleFlow.CategoryId = item.ItemData.CategoryId;
            _saleFlow.SubdId = item.ItemData.SubdId;
            _saleFlow.ReturnQty = 0;
            _saleFlow.Flag = null;
            // Unlike OriginalPrice above, DiscountPrice excludes the spec surcharge, so for 20
            // plus 5 it stays 20.
            _saleFlow.DiscountPrice = item.OriginalPrice;
            _saleFlow.DiscountType = (PosDiscountType)(short)item.DiscountType;
            _saleFlow.TemporaryOrderNo = temporaryOrderNo;
            #region 配料成份口味
            // Condiments are sent twice, as the SaleFlowIngredient JSON string and as
            // IngredientList built from the same list, so the two always agree.
            var ItemIngredientlist = new List<Ingredient>();
            foreach (var _d in item.AttachPropertyItemList.Where(f => f.PropertyCode == "condiments").ToList())
            {

                ItemIngredientlist.Add(new Ingredient
                {
                    Id = _d.PropertyItemId,
                    Name = _d.PropertyItemName,
                    Price = _d.Price,
                    Qty = _d.Quantity,
                    IsItemNumEqual = _d.IsItemNumEqual
                });
            }
            // ToSaleFlowIngredientData reads this string back. It restores name, price, quantity
            // and the item-quantity flag, but it does not read the Id.
            _saleFlow.SaleFlowIngredient = JsonConvert.SerializeObject(ItemIngredientlist);
            // A null position list serializes as the text "null", which ToItemData replaces with
            // "[]" because it contains no "position".
            _saleFlow.PositionJson = JsonConvert.SerializeObject(item.AttachPositionItemList);//record position item
            #endregion
            _saleFlow.IngredientAmount = item.CondimentsAmount;
            _saleFlow.IngredientList = IngredientExtend.ToSaleIngredients(ItemIngredientlist);
            var FlavorList = new List<SaleFlavor>();
            // Tastes carry their PropertyItemId in lowercase hex, which ToFlavorsJson parses back
            // with base 16 into both PropertyId and PropertyItemId.
            foreach (var _f in item.AttachPropertyItemList.Where(f => f.PropertyCode == "taste").ToList())
            {

                // The taste price is written to both Price and OriginalPrice, so tastes are never
                // sent with a discount.
                var  saleFlavor = new SaleFlavor
                {
                    HexId =string.Format("{0:x}",_f.PropertyItemId),
                    Name = _f.PropertyItemName,
                    Price = _f.Price,
                    Qty = _f.Quantity,
                    OriginalPrice = _f.Price,
                    IsItemNumEqual = _f.IsItemNumEqual
                };

                FlavorList.Add(saleFlavor);

            }
            _saleFlow.FlavorAddAmount = item.TasteAmount;
            _saleFlow.FlavorList = FlavorList;
            _saleFlow.sxid = item.sxid;
            _saleFlow.FromType = (int)(item.FromType);
            _saleFlow.OperCode = item.OperCode;
            // The line timestamp goes through the ToDateTime extension and is then formatted as
            // yyyy-MM-dd HH:mm:ss, matching the bill header dates.
            _saleFlow.OperDate = ((item.CreateTime).ToDateTime()).ToString("yyyy-MM-dd HH:mm:ss");
            _saleFlow.WaiterId = item.WaiterId;
            _saleFlow.SaleterId = item.SaleterId;
            _saleFlow.ItemOperId = item.ItemOperId;
            _saleFlow.WaiterDeductAmt = item.WaiterDeductAmt;
            _saleFlow.DishDeductAmt = item.DishDeductAmt;
            _saleFlow.SalterDeductAmt = item.SalterDeductAmt;
            // The three commission modes are cast between enums by their numeric value; ToItemData
            // parses them back with Enum.Parse, so the numbers must mean the same thing in both
            // enums.
            _saleFlow.ServiceDeduct = (CommissionServiceWay)item.ItemData.ServiceDeduct;
            _saleFlow.ServiceAmt = item.ItemData.ServiceAmt;
            _saleFlow.dishDeduct = (CommissionServiceWay)item.ItemData.dishDeduct;
            _saleFlow.dishAmt = item.ItemData.dishAmt;
            _saleFlow.SaleDeduct = (CommissionServiceWay)item.ItemData.SaleDeduct;
            _saleFlow.SaleAmt = item.ItemData.SaleAmt;
            _saleFlow.PackageItemOrginalAmount = item.PackageItemOrginalAmount;
            _saleFlow.PackageItemDiscountAmount = item.PackageItemDiscountAmount;
            _saleFlow.PackageItemAddPrice = item.PackageAddPrice;
            _saleFlow.SpellItemId = item.SpellItemId;
            _saleFlow.MarketerId = item.MarketerId;
            _saleFlow.CardNo = item.CardNo;
            _saleFlow.RealPayAmt = item.RealPayAmt;
            _saleFlow.PackageItemFlowAmt = item.PackageItemFlowAmt;
            return _saleFlow;
        }

        //付款流水
        private void ToCommitPayFlows(Bill _bill, SaleOrderData data,string temporaryOrderNo = "")
        {
            // Creates one PayFlow for each PayList entry, in list order, keeping each entry's own
            // RowNo instead of renumbering. PayList and every PayMode must be non-null.
            var _payFlowList = new List<PayFlow>();
            foreach (var t in data.PayList)
            {
                PayFlow _payFlow = new PayFlow();
                // RowNo is cast to short, so values outside its range wrap.
                _payFlow.RowNo = (short)t.RowNo;
                _payFlow.PayFlag = (PosPayFlag)(byte)t.PayAction;
                _payFlow.PaymentId = t.PayMode.PayModeId;
                _payFlow.CurrencyId = t.PayMode.CurrencyId;
                _payFlow.CurrencyRate = t.PayMode.CurrencyRate;
                _payFlow.PayAmt = t.PayAmount;
                _payFlow.PayDiffAmt = t.PayDiffAmount;
                _payFlow.PayCardNo = t.PayCardNo;
                _payFlow.PayQrCode = t.PayQrCode;
                _payFlow.ReferenceNo = t.ReferenceNo;
                _payFlow.TerminalNo = t.TerminalNo;
                _payFlow.IsDeposit = t.IsDeposit;
                _payFlow.PayScore = t.PayScore;
                _payFlow.Memo = t.Memo;
                _payFlow.PaymentCode = t.PayMode.PayModeCode;
                _payFlow.PaymentName = t.PayMode.PayModeName;
                _payFlow.CurrencyName = t.PayMode.CurrencyName;
                _payFlow.PayChannel = (Evmetor.Client.WinApps.POS.ServiceMode.BizCom.VerChannel)t.PayChannel;
                // A payment with MemberId 0 inherits the order's member; e.g. with an order member
                // of 1001, a zero-member payment is sent as 1001.
                _payFlow.MemberId = t.MemberId == 0 ? data.MemberId : t.MemberId;
                _payFlow.PayOrderNo = t.PayOrderNo;
                // The pay source is derived from the order's FromType for every payment, not from
                // the payment's own PayFromType.
                _payFlow.PayFromType = (int)data.FromType.ConvertToPayFrom();
                _payFlow.CreateTime = t.CreateTime;
                _payFlow.UpdateTime = t.UpdateTime;
                _payFlow.TemporaryOrderNo = temporaryOrderNo;
                _payFlowList.Add(_payFlow);
            }
            _bill.PayFlows = _payFlowList;
        }

        //开台流水
        private void ToCommitCardNoFlows(Bill _bill, SaleOrderData data)
        {
            // Non-empty existing desk flows are reused as they are. Otherwise new ones are built
            // from DeskList, or else from a local desk lookup by CardNo unless the order comes
            // from OnlyQueue or BarberAppointment. Per-desk totals are then recomputed for flows
            // with a positive DeskId.
            if (data.SaleCardNoFlows == null || data.SaleCardNoFlows.Count <= 0)
            {
                data.SaleCardNoFlows = new List<SaleCardNoFlow>();
                if (data.DeskList != null && data.DeskList.Count > 0)
                {
                    foreach (var t in data.DeskList)
                    {
                        // A master desk (IsMaster "1") with zero guests takes the order's guest
                        // count; e.g. an order of 4 with a master desk at 0 gives 4, while a
                        // non-master desk at 0 stays 0.
                        data.SaleCardNoFlows.Add(new SaleCardNoFlow()
                        {
                            TenantId = data.TenantId,
                            BranchId = data.BranchId,
                            BillNo = data.OrderNo,
                            AreaName = t.AreaName,
                            AreaId = t.AreaId,
                            DeskName = t.DeskName,
                            DeskId = t.DeskId,
                            ConsumerCount = t.IsMaster == "1" && t.ConsumerCount == 0 ? data.ConsumerCount : t.ConsumerCount
                        });
                    }
                }
                else if (data.FromType != OrderFromType.OnlyQueue && data.FromType != OrderFromType.BarberAppointment)
                {
                    // The desk is looked up by name, using the order's CardNo, within the order's
                    // tenant.
                    DeskQuery _query = new DeskQuery();
                    _query.TenantId = data.TenantId;
                    _query.Name = data.CardNo;
                    var queryResult = new DeskDao().SelectById(_query);
                    // When no desk is found, the method returns before assigning
                    // _bill.SaleCardNoFlows, and data.SaleCardNoFlows is left as an empty list.
                    if (queryResult.Data == null) return;
                    // The looked-up area and desk ids are used only when the order's own id is 0
                    // and the lookup reported no error.
                    data.SaleCardNoFlows.Add(new SaleCardNoFlow()
                    {
                        TenantId = data.TenantId,
                        BranchId = data.BranchId,
                        BillNo = data.OrderNo,
                        AreaName = data.AreaName,
                        AreaId = data.AreaId == 0 && string.IsNullOrEmpty(queryResult.ErrMessage) ? queryResult.Data.AreaId : data.AreaId,
                        DeskName = data.CardNo,
                        DeskId = data.DeskId == 0 && string.IsNullOrEmpty(queryResult.ErrMessage) ? queryResult.Data.DeskId : data.DeskId,
                        ConsumerCount = data.ConsumerCount
                    });
                }
            }
            // Flows with DeskId 0 or below are left out of the bill but stay in
            // data.SaleCardNoFlows.
            var filterNoFreeDesk =
                    data.SaleCardNoFlows.Where(f => f.DeskId > 0).ToList();

            //计算列表项的金额--------------------

            for (int i = 0; i < filterNoFreeDesk.Count; i++) //订单用餐位置列表
            {
                var _ch = filterNoFreeDesk[i];
                // Lines are matched to a desk by exact, case-sensitive equality of the line's
                // CardNo and the desk name; lines with an empty CardNo fall under no desk.
                var itemList = data.ItemList.Where(f => f.CardNo == _ch.DeskName).ToList(); //订单商品项
                decimal oriAmount = default(decimal);
                decimal discAmount = default(decimal);
                decimal saleAmount = default(decimal);

                if (itemList != null && itemList.Count > 0)
                {
                    // Example: one line with SaleMoney 18, AttachAmount 2, OriginalPrice 10 and
                    // quantity 2 gives a sale amount of 20, an original amount of 22 and a
                    // discount of 2. A desk with no lines gets 0 for all three.
                    saleAmount = itemList.Sum(f => f.SaleMoney + f.AttachAmount);
                    oriAmount = itemList.Sum(f => f.OriginalPrice * f.SaleQuantity + f.AttachAmount); //原价总计 = 原价 * 数量 + 附加项价格                                                                                                      
                    discAmount = oriAmount - saleAmount; //优惠金额                  
                }
                // The filtered list holds the same objects as data.SaleCardNoFlows, so these
                // totals also appear on the caller's order.
                filterNoFreeDesk[i].OriginalAmount = oriAmount; //原价
                filterNoFreeDesk[i].DiscountAmount = discAmount; //优惠 
                filterNoFreeDesk[i].SaleAmount = saleAmount; //金额
            }

            _bill.SaleCardNoFlows = filterNoFreeDesk;
        }


        /// <summary>
        /// 更新
        /// </summary>
        public SQLResult<SaleOrderData> Update(SaleOrderData _memberData)
        {
            // Returns an empty result without contacting the API or reading the argument.
            return new SQLResult<SaleOrderData>();
        }


        /// <summary>
        /// The dates and bill number are sent as given, without validation; "NewRequest" is always
        /// "Y".
        /// </summary>
        private JObject ReqBillCheckQuery(string _fromDate,string _toData,string _orderNo)
        {
            JObject _requstData = new JObject
            {
                ["BeginDate"] = _fromDate,
                ["EndDate"] = _toData,
                ["NewRequest"] = "Y",
                ["BillNo"] = _orderNo,
            };
            RequestService.SetApiRequst(_requstData);
            return _requstData;
        }

        /// <summary>
        /// Used both for bill numbers and for pay card numbers, so the value always travels in the
        /// "BillNo" field.
        /// </summary>
        private JObject ReqQueryBill(string orderNo)
        {
            JObject result = new JObject
            {
                ["BillNo"] = orderNo
            };
            RequestService.SetApiRequst(result);
            return result;
        }

        /// <summary>
        /// Lighter mapping used for bill lists: header fields, operator, customer, status, pay
        /// flows and desk flows only, without sale lines, member, return info or bookup flows. Each
        /// bill is appended in the order of the "Bills" array.
        /// </summary>
        public void DeserializeBills(List<SaleOrderData> saleOrderDatas, string _json)
        {
            var _bills = (JObject)JsonConvert.DeserializeObject(_json);
            // The body must contain a "Bills" array, and each bill must contain every field read
            // with plain ToString, because a missing property comes back null and throws.
            foreach (var _bill in _bills["Bills"])
            {
                var saleOrderData = new SaleOrderData();
                string _hexId = _bill["HexId"].ToString();
                string _clientCode = _bill["ClientCode"].ToString();
                saleOrderData.OrderNo = _bill["BillNo"].ToString();
                saleOrderData.SaleAmount = decimal.Parse(_bill["SaleMoney"].ToString());
                saleOrderData.CardNo = _bill["CardNo"].ToString();
                // AreaName is skipped when it is missing or its text is "null" in any letter case,
                // so the order keeps its default area name.
                if (_bill["AreaName"] != null && _bill["AreaName"].ToString().ToLower() != "null") saleOrderData.AreaName = _bill["AreaName"].ToString();
                // Enum.Parse accepts a name or a numeric string; a numeric string such as "7"
                // parses even when no member has that value.
                saleOrderData.DiscountType = (DiscountType)Enum.Parse(typeof(DiscountType), _bill["DiscountType"].ToString());
                ToOrderType(saleOrderData, _bill);
                UserData _operatorData = new UserData();
                _operatorData.UserCode = _bill["OperatorCode"].ToString();
                saleOrderData.OperatorData = _operatorData;
                saleOrderData.Memo = _bill["Memo"].ToString();
                OrderCustomerData _customerData = new OrderCustomerData();
                _customerData.CustomerName = _bill["CusName"].ToString();
                _customerData.Telephone = _bill["CusPhone"].ToString();
                // An empty CustNum counts as one guest.
                saleOrderData.ConsumerCount = _bill["CustNum"].ToString() == "" ? 1 : Convert.ToInt32(_bill["CustNum"]);
                saleOrderData.CustomerInfo = _customerData;
                saleOrderData.BillDate = _bill["OperDate"].ToString();
                saleOrderData.EndBillDate = _bill["OperDate"].ToString();
                saleOrderData.SourceBillNo = _bill["SourceBillNo"].ToString();
                saleOrderData.ReturnReason = _bill["ReturnReason"].ToString();
                // The mobile order status becomes the order's State; an empty value makes
                // Enum.Parse throw, which the caller's catch reports.
                ToMobileOrderStatus(saleOrderData, _bill["MobileOrderStatus"].ToString());
                saleOrderData.PayState = (OrderPayState)Enum.Parse(typeof(OrderPayState), _bill["PayStatus"].ToString());
                ToPayFlow(saleOrderData, _bill["PayFlows"]);
                ToCardNoFlow(saleOrderData, _bill["SaleCardNoFlows"]);
                saleOrderData.FromType =(OrderFromType)Enum.Parse(typeof(OrderFromType), _bill["FromType"].ToString());
                // SaleStatus is assigned after the order is added, which still reaches the listed
                // order because the list holds the same object.
                saleOrderDatas.Add(saleOrderData);
                //发票
                saleOrderData.SaleStatus = _bill["SaleStatus"].ToString();
            }

        }


        /// <summary>
        /// Full mapping of the "Bill" object used by SelectByNo. Fields read with plain ToString or
        /// Parse are required, while those read with ?. default to "" or 0. The helper calls at the
        /// end depend on earlier assignments: SaleType before ToSaleFlows, and BillDate before
        /// ToPayFlow.
        /// </summary>
        public void DeserializeBill(SaleOrderData saleOrderData, string _json)
        {
            var _bill = ((JObject)JsonConvert.DeserializeObject(_json))["Bill"];
            saleOrderData.OrderId = _bill["HexId"].ToString();
            saleOrderData.OrderNo = _bill["BillNo"].ToString();
            saleOrderData.SaleAmount = decimal.Parse(_bill["SaleMoney"].ToString());
            // The minimum-consumption amount starts equal to the bill total.
            saleOrderData.LowConsumerAmount = saleOrderData.SaleAmount;
            saleOrderData.CardNo = _bill["CardNo"].ToString();
            // These optional numbers default to an empty string when absent.
            saleOrderData.FlowNo = _bill["FlowNo"]?.ToString() ?? "";
            saleOrderData.ThirdFlowNo = _bill["ThirdFlowNo"]?.ToString() ?? "";
            saleOrderData.TakeNo = _bill["TakeNo"]?.ToString() ?? "";
            var _neediscf = _bill["IsLowConsumer"]?.ToString() ?? "";
            // Only the exact text "1" marks minimum consumption; any other value, including a
            // missing one, gives false.
            saleOrderData.IsLowConsumer = _neediscf == "1" ? true : false;
            if (_bill["AreaName"] != null && _bill["AreaName"].ToString().ToLower() != "null") saleOrderData.AreaName = _bill["AreaName"].ToString();
            saleOrderData.DiscountType = (DiscountType)Enum.Parse(typeof(DiscountType), _bill["DiscountType"].ToString());
            // FromType is optional here but required in DeserializeBills.
            if (_bill["FromType"] != null && !string.IsNullOrEmpty(_bill["FromType"].ToString()))
            {
                saleOrderData.FromType = (OrderFromType)Enum.Parse(typeof(OrderFromType), _bill["FromType"].ToString());
            }
            // Empty values leave the defaults. The header MarketerId is parsed as decimal, whereas
            // ToItemData parses the line-level MarketerId as hex.
            if (!string.IsNullOrEmpty(_bill["MarketerId"].ToString()))
            {
                saleOrderData.MarketerId = long.Parse(_bill["MarketerId"].ToString());
            }
            if (!string.IsNullOrEmpty(_bill["PayOperId"].ToString()))
            {
                saleOrderData.PayOperId = long.Parse(_bill["PayOperId"].ToString());
            }
            // Must run before ToSaleFlows, which copies SaleType into each line's ActionType.
            ToOrderType(saleOrderData, _bill);
            ToMemder(saleOrderData, _bill);
            UserData _operatorData = new UserData();
            _operatorData.UserCode = _bill["OperatorCode"].ToString();
            saleOrderData.OperatorData = _operatorData;
            saleOrderData.Memo = _bill["Memo"].ToString();
            OrderCustomerData _customerData = new OrderCustomerData();
            _customerData.CustomerName = _bill["CusName"].ToString();
            _customerData.Telephone = _bill["CusPhone"].ToString();
            saleOrderData.ConsumerCount = _bill["CustNum"].ToString() == "" ? 1 : Convert.ToInt32(_bill["CustNum"]);
            saleOrderData.CustomerInfo = _customerData;
            saleOrderData.BillDate = _bill["OperDate"].ToString();
            saleOrderData.EndBillDate = _bill["OperDate"].ToString();
            saleOrderData.SourceBillNo = _bill["SourceBillNo"].ToString();
            saleOrderData.ReturnReason = _bill["ReturnReason"].ToString();
            saleOrderData.MemberMECouponStatus = Convert.ToInt32(_bill["MemberMECouponStatus"].ToString());
            // Appends to the order's existing ReturnInfoList and then sorts it, so that list must
            // already exist.
            ToReturnBillInfos(saleOrderData, _bill["ReturnBillInfos"]);
            ToMobileOrderStatus(saleOrderData, _bill["MobileOrderStatus"].ToString());
            saleOrderData.PayState = (OrderPayState)Enum.Parse(typeof(OrderPayState), _bill["PayStatus"].ToString());
            // Sale lines are rebuilt through ToItemData, which queries the local item table per
            // line and may throw ItemDelException for a missing spec.
            ToSaleFlows(saleOrderData, _bill);
            ToPayFlow(saleOrderData, _bill["PayFlows"]);
            ToCardNoFlow(saleOrderData, _bill["SaleCardNoFlows"]);
            ToBookupFlow(saleOrderData, _bill["BookFlowDataList"]);
            var _takeAway = _bill["IsTakeAway"].ToString();

        }
        //合并外带和堂吃
        private void ToOrderType(SaleOrderData _saleOrderData, JToken _saleway)
        {
            // The SaleWay property must exist, since its text is read before the empty check. An
            // empty or unlisted value leaves SaleType unchanged, and both "3" and "4" map to
            // BelowLine.
            if (string.IsNullOrEmpty(_saleway["SaleWay"].ToString())) return;
            string _b = _saleway["SaleWay"].ToString();
            switch (_b)
            {
                case "0"://普通
                    _saleOrderData.SaleType = OrderType.SALE;
                    break;
                case "1":
                    _saleOrderData.SaleType = OrderType.TakeAway;
                    break;
                case "2":
                    _saleOrderData.SaleType = OrderType.ServiceSelf;
                    break;
                case "3":
                    _saleOrderData.SaleType = OrderType.BelowLine;
                    break;
                case "4":
                    _saleOrderData.SaleType = OrderType.BelowLine;
                    break;
            }
        }

        private void ToMemder(SaleOrderData saleOrderData, JToken _data)
        {
            // The member fields are parsed on every bill, so DiscountRate, RemainScore and
            // SavingRemainAmt must be numeric even for non-member orders.
            MemberData _member = new MemberData();
            _member.MemberCode = _data["MemberCode"].ToString();
            _member.MemberName = _data["MemberName"].ToString();

            ConsumeInfoData _jfb = new ConsumeInfoData { DiscountRate = short.Parse(_data["DiscountRate"].ToString()) };
            _member.CurrentConsumeInfoData = _jfb;
            _member.RemainScore = int.Parse(_data["RemainScore"].ToString());
            _member.RemainAmount = decimal.Parse(_data["SavingRemainAmt"].ToString());

            MemberTypeData _memberTypeData = new MemberTypeData();
            _memberTypeData.MemberTypeName = _data["MemberCategoryName"].ToString();
            _member.MemberTypeData = _memberTypeData;
            // MemberId and MemberInfo are set only when HexMemberId is non-empty; otherwise the
            // parsed member object is dropped.
            if (!string.IsNullOrEmpty(_data["HexMemberId"].ToString()))
            {
                // The hex id is parsed with base 16 ("ff" becomes 255), and the member object then
                // stores it as decimal text, "255".
                saleOrderData.MemberId = Convert.ToInt64(_data["HexMemberId"].ToString(),16);
                _member.HexMemberId = saleOrderData.MemberId.ToString();
                saleOrderData.MemberInfo = _member;
            }
        }

        private void ToMobileOrderStatus(SaleOrderData saleOrderData, JToken _data)
        {
            var _status = _data.ToString();
            if (_status == null) return;
            // The status text is parsed by name or number into OrderState; an empty string makes
            // Enum.Parse throw.
            saleOrderData.State = (OrderState)Enum.Parse(typeof(OrderState), _status);
        }


        //销售流水
        private void ToSaleFlows(SaleOrderData saleOrderData, JToken _data)
        {
            // Rebuilds order lines from the flat "SaleFlows" array. For each package parent it
            // scans the whole array again for its children. Rows that are neither package parents
            // nor have PackageItemId "0" are not added at the top level, so children appear only
            // nested under their parent.
            foreach (var _d in _data["SaleFlows"])
            {
                SaleItemData _itemData = new SaleItemData();
                ItemData _item = new ItemData();
                _itemData.ActionType = (SeleItemActionType)saleOrderData.SaleType;
                //捆绑商品存入--捆绑主商品项
                if (_d["ItemSaleType"].ToString() == ((int)SaleFlowItemSaleType.IsPackage).ToString())
                {
                    // The parent must be mapped first, because the child match below compares
                    // against _item.ItemId, which ToItemData parses from HexItemId.
                    ToItemData(_itemData, _item, _d);
                    //捆绑商品存入--捆绑子商品项
                    foreach (var _d2 in _data["SaleFlows"])
                    {
                        // Example: parent P (IsPackage, item 10, Flag "a"), child C (AsPackage,
                        // PackageItemId "10", Flag "a") and plain X (PackageItemId "0") give
                        // ItemList [P with child C, X].
                        if (_d2["ItemSaleType"].ToString() == ((int)SaleFlowItemSaleType.AsPackage).ToString())
                        {
                            // PackageItemId is compared as decimal text against the parent's id.
                            // Flag must also match, which keeps two copies of the same package
                            // apart.
                            if (_d2["PackageItemId"].ToString() == _item.ItemId.ToString() && _d2["Flag"].ToString() == _d["Flag"].ToString())
                            {
                                SaleItemData _subItemData = new SaleItemData(); //捆绑子商品
                                ItemData _subItem = new ItemData();
                                ToItemData(_subItemData, _subItem, _d2);
                                _itemData.ChildItems.Add(_subItemData);

                                _subItem.ParentId = _item.ItemId;
                                _item.ChildItems.Add(_subItem);
                            }
                        }
                    }
                    saleOrderData.ItemList.Add(_itemData);
                }
                else if (_d["PackageItemId"].ToString() == "0")
                {
                    // A plain line takes the same mapping path as a package parent, including the
                    // local item lookup.
                    ToItemData(_itemData, _item, _d);
                    saleOrderData.ItemList.Add(_itemData);
                }

            }

        }
        //转出配料
        private List<AttachPropertyItemData> ToSaleFlowIngredientData(string _SaleFlowIngredientjson)
        {

            // Rebuilds condiment properties from the SaleFlowIngredient JSON that ToSaleFlow
            // wrote; empty text gives an empty list, and any other text must parse as a JSON
            // array.
            if (string.IsNullOrEmpty(_SaleFlowIngredientjson)) return new List<AttachPropertyItemData>();
            var ingredientJArray = (JArray)JsonConvert.DeserializeObject(_SaleFlowIngredientjson);//配料json
            var IngredientIns = new List<AttachPropertyItemData>();
            foreach (var _j in ingredientJArray)
            {
                var _AttachPropertyItemData = new AttachPropertyItemData();
                _AttachPropertyItemData.PropertyCode = "condiments";
                _AttachPropertyItemData.PropertyItemName = _j["Name"].ToString();
                _AttachPropertyItemData.Price = decimal.Parse(_j["Price"].ToString());
                _AttachPropertyItemData.Quantity =Convert.ToDecimal(_j["Qty"]);
                // The flag is inverted on the way in: IsItemNumEqual true becomes NotItemNumEqual
                // 0, and false becomes 1; when it is absent, the default is kept.
                if (_j["IsItemNumEqual"]!=null) _AttachPropertyItemData.NotItemNumEqual = Convert.ToBoolean(_j["IsItemNumEqual"])?0:1;
                IngredientIns.Add(_AttachPropertyItemData);
            }
            return IngredientIns;
        }
        //转出口味
        private List<AttachPropertyItemData> ToFlavorsJson(string _Flavorsjson)
        {
            // Rebuilds taste properties from FlavorList JSON; the hex HexId becomes both property
            // ids, e.g. "1a" becomes 26.
            if (string.IsNullOrEmpty(_Flavorsjson)) return new List<AttachPropertyItemData>();
            var flavorJArray = (JArray)JsonConvert.DeserializeObject(_Flavorsjson);//口味json
            var FlavorsIns = new List<AttachPropertyItemData>();
            foreach (var _m in flavorJArray)
            {
                var _AttachPropertyItemData = new AttachPropertyItemData();
                _AttachPropertyItemData.PropertyCode = "taste";
                _AttachPropertyItemData.PropertyId = Convert.ToInt64(_m["HexId"].ToString(),16);
                _AttachPropertyItemData.PropertyItemId =Convert.ToInt64(_m["HexId"].ToString(),16);
                _AttachPropertyItemData.PropertyItemName = _m["Name"].ToString();
                _AttachPropertyItemData.Price = decimal.Parse(_m["Price"].ToString());
                decimal _Qty = 1;
                // A quantity that does not parse, such as "", falls back to 1.
                _AttachPropertyItemData.Quantity = decimal.TryParse(_m["Qty"].ToString(), out _Qty) && _m["Qty"] != null ? _Qty : 1;
                if (_m["IsItemNumEqual"] != null) _AttachPropertyItemData.NotItemNumEqual = Convert.ToBoolean(_m["IsItemNumEqual"]) ? 0 : 1;
                FlavorsIns.Add(_AttachPropertyItemData);
            }
            return FlavorsIns;
        }
        /// <summary>
        /// 取规格
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <param name="_ItemSpecName"></param>
        /// <returns></returns>
        private List<AttachPropertyItemData> ToItemSpecNameData(SaleItemData _saleItemData, string _ItemSpecName)
        {
            // Finds the spec item by name among the local item's "spec" properties. An empty name
            // means no spec and returns an empty list.
            if (string.IsNullOrEmpty(_ItemSpecName)) return new List<AttachPropertyItemData>();
            // The starting value is a non-null empty instance, so when the local item has no
            // "spec" property at all, this instance is returned with only the code and name set,
            // and no exception is thrown.
            AttachPropertyItemData _AttachPropertyItemData = new AttachPropertyItemData();
            var SpecNameData = new List<AttachPropertyItemData>();
            // Each "spec" property overwrites the result in turn, so with several of them the
            // match from the last one wins, even when that match is null.
            _saleItemData.ItemData.AttachPropertyList.Where(f => f.PropertyCode == "spec").ToList().ForEach(f =>
            {
                _AttachPropertyItemData = f.Items.Where(m => m.PropertyItemName == _ItemSpecName).FirstOrDefault();
            });
            // A spec that no longer matches is accepted for time-priced items, using the line's
            // original price as the spec price.
            if (_AttachPropertyItemData == null)
            {
                //根据单据的价格修改规格项
                var chronographyConfigResult =
                    new ChronographyConfigDao().ItemIsChronography(_saleItemData.ItemId);
                // The exemption needs both an error-free lookup and a true result; any lookup
                // error counts as not time-priced.
                if (string.IsNullOrEmpty(chronographyConfigResult.ErrMessage) && chronographyConfigResult.Data)
                {
                    _AttachPropertyItemData = new AttachPropertyItemData() { Price = _saleItemData.OriginalPrice };
                }

            }
            if (_AttachPropertyItemData == null)
            {
                // This message reaches the caller of SelectByNo unprefixed through its
                // ItemDelException handler.
                throw new ItemDelException("规格" + _ItemSpecName + "已被删除,无法重新结账/退款");
            }
            // When the match came from AttachPropertyList, these assignments change that same
            // shared object in the local item data.
            _AttachPropertyItemData.PropertyCode = "spec";
            _AttachPropertyItemData.PropertyItemName = _ItemSpecName;

            SpecNameData.Add(_AttachPropertyItemData);
            return SpecNameData;
        }
        //付款流水
        private void ToPayFlow(SaleOrderData saleOrderData, JToken _data)
        {
            // Maps each pay flow to a PayItemData with its own PayModeData. Fields read without a
            // null test are required. PayDiffAmt, PayQrCode, ReferenceNo, TerminalNo and IsDeposit
            // default when absent, and every payment's UpdateTime is the bill date, not a
            // per-payment time.
            PayItemData _payData;


            foreach (var _d in _data)
            {
                _payData = new PayItemData();
                var _payWayData = new PayModeData();
                _payData.RowNo = int.Parse(_d["RowNo"].ToString());
                _payData.PayId = int.Parse(_d["PaymentId"].ToString());
                _payData.PayAmount = decimal.Parse(_d["PayAmt"].ToString());
                // E.g. an absent PayDiffAmt gives 0, while "1.50" gives 1.50.
                _payData.PayDiffAmount = _d["PayDiffAmt"] == null ? 0 : decimal.Parse(_d["PayDiffAmt"].ToString());
                _payData.PayCardNo = _d["PayCardNo"].ToString();
                _payData.PayQrCode = _d["PayQrCode"] == null ? "" : _d["PayQrCode"].ToString();
                _payData.ReferenceNo = _d["ReferenceNo"] == null ? "" : _d["ReferenceNo"].ToString();
                _payData.TerminalNo = _d["TerminalNo"] == null ? "" : _d["TerminalNo"].ToString();
                // bool.Parse accepts "True" or "False" in any letter case, which is how a JSON
                // boolean prints through ToString.
                _payData.IsDeposit = _d["IsDeposit"] == null ? false : bool.Parse(_d["IsDeposit"].ToString());
                _payData.PayScore = int.Parse(_d["PayScore"].ToString());
                _payData.PayOrderNo = _d["PayOrderNo"].ToString();
                _payData.Memo = _d["Memo"].ToString();
                //付款方式信息--Start
                _payWayData.CurrencyId = long.Parse(_d["CurrencyId"].ToString());
                _payWayData.CurrencyRate = decimal.Parse(_d["CurrencyRate"].ToString());
                _payWayData.PayModeId = long.Parse(_d["PaymentId"].ToString());
                _payWayData.PayModeCode = _d["PaymentCode"].ToString();
                _payWayData.PayModeName = _d["PaymentName"].ToString();
                _payWayData.CurrencyName = _d["CurrencyName"].ToString();
                _payData.PayMode = _payWayData;
                //付款方式信息--End
                _payData.UpdateTime = saleOrderData.BillDate;

                _payData.PayAction = (PayAction)Convert.ToInt32(_d["PayFlag"]);
                _payData.MemberId = long.Parse(_d["MemberId"].ToString());

                _payData.PayFromType = (PayFromType)Convert.ToInt32(_d["PayFromType"].ToString());

                saleOrderData.PayList.Add(_payData);

            }
        }

        //开台流水
        private void ToCardNoFlow(SaleOrderData saleOrderData, JToken _data)
        {
            // The list is always replaced, so a null or missing "SaleCardNoFlows" leaves the order
            // with an empty list.
            saleOrderData.SaleCardNoFlows = new List<SaleCardNoFlow>();
            if (_data != null)
            {
                foreach (var _d in _data)
                {

                    SaleCardNoFlow _saleCardNoFlow = new SaleCardNoFlow();
                    _saleCardNoFlow.TenantId = long.Parse(_d["TenantId"].ToString());
                    _saleCardNoFlow.BranchId = long.Parse(_d["BranchId"].ToString());
                    _saleCardNoFlow.BillNo = _d["BillNo"].ToString();
                    _saleCardNoFlow.DeskId = long.Parse(_d["DeskId"].ToString());
                    _saleCardNoFlow.DeskName = _d["DeskName"].ToString();
                    _saleCardNoFlow.AreaId = long.Parse(_d["AreaId"].ToString());
                    _saleCardNoFlow.AreaName = _d["AreaName"].ToString();
                    _saleCardNoFlow.ConsumerCount = int.Parse(_d["ConsumerCount"].ToString());

                    _saleCardNoFlow.OriginalAmount = decimal.Parse(_d["OriginalAmount"].ToString());
                    _saleCardNoFlow.DiscountAmount = decimal.Parse(_d["DiscountAmount"].ToString());
                    _saleCardNoFlow.SaleAmount = decimal.Parse(_d["SaleAmount"].ToString());
                    // Duplicates are detected by tenant, branch, desk and bill number together,
                    // and only the first occurrence is kept; e.g. two rows for desk 5 on the same
                    // bill keep the earlier row's amounts.
                    if (!(saleOrderData.SaleCardNoFlows.Exists(ex => ex.TenantId == _saleCardNoFlow.TenantId
                              && ex.BranchId == _saleCardNoFlow.BranchId
                              && ex.DeskId == _saleCardNoFlow.DeskId
                              && ex.BillNo == _saleCardNoFlow.BillNo)))
                    {

                        saleOrderData.SaleCardNoFlows.Add(_saleCardNoFlow);
                    }
                }
            }
        }

        /// <summary>
        /// 退定金
        /// </summary>
        private void ToBookupFlow(SaleOrderData saleOrderData, JToken data)
        {
            // A missing "BookFlowDataList" returns before the list is touched, so an existing
            // BookupFlowList is kept. This differs from ToCardNoFlow, which always resets its
            // list.
            if (data == null) return;
            saleOrderData.BookupFlowList = new List<BookupFlow>();
            foreach (var d in data)
            {
                PayItemData _payData = new PayItemData();
                PayModeData _payWayData = new PayModeData();
                BookupFlow bookupFlow = new BookupFlow();
                bookupFlow.BillNo = d["BillNo"].ToString();
                bookupFlow.PaySign = Convert.ToByte(d["PaySign"].ToString());
                bookupFlow.BookAllAmt = Convert.ToDecimal(d["BookAllAmt"].ToString());
                bookupFlow.TransType = Convert.ToByte(d["TransType"].ToString());
                // Empty date text becomes default(DateTime), i.e. DateTime.MinValue, instead of a
                // parse error.
                bookupFlow.ClientDate = d["ClientDate"].ToString() == "" ? default(DateTime) : DateTime.Parse(d["ClientDate"].ToString());
                bookupFlow.MasterId = Convert.ToInt64(d["MasterId"].ToString());
                bookupFlow.DiscountBookAmt = Convert.ToDecimal(d["DiscountBookAmt"].ToString());
                bookupFlow.MemberId = Convert.ToInt64(d["MemberId"].ToString());
                bookupFlow.Memo = d["Memo"].ToString();
                bookupFlow.OperDate = d["OperDate"].ToString() == "" ? default(DateTime) : DateTime.Parse(d["OperDate"].ToString());
                bookupFlow.TenantId = Convert.ToInt64(d["TenantId"].ToString());
                bookupFlow.OperId = d["OperId"] == null ? 0 : Convert.ToInt64(d["OperId"].ToString());
                bookupFlow.BranchId = d["BranchId"] == null ? 0 : Convert.ToInt64(d["BranchId"].ToString());
                bookupFlow.PayAmt = Convert.ToDecimal(d["PayAmt"].ToString());
                bookupFlow.RefId = d["RefId"] == null ? 0 : Convert.ToInt64(d["RefId"].ToString());
                bookupFlow.SeltteDate = d["SeltteDate"].ToString() == "" ? default(DateTime) : DateTime.Parse(d["SeltteDate"].ToString());
                bookupFlow.SourceBillId = d["SourceBillId"] == null ? 0 : Convert.ToInt64(d["SourceBillId"].ToString());
                saleOrderData.BookupFlowList.Add(bookupFlow);
            }
        }

        //传值--商品信息项
        private void ToItemData(SaleItemData saleItemData, ItemData _itemData, JToken _item)
        {
            // Maps one sale flow row into a SaleItemData and its ItemData. It enriches them from
            // the local item table (property lists, VIP price, weight unit, print options), then
            // adds condiments, tastes and spec, and finally undoes the spec surcharge added by
            // ToSaleFlow.
            saleItemData.HexId = _item["HexId"].ToString();
            saleItemData.RecNo = _item["RowNo"].ToString();
            saleItemData.RowNo = int.Parse(_item["RowNo"].ToString());
            saleItemData.DiscountType =
                (DiscountType)Enum.Parse(typeof(DiscountType), _item["DiscountType"].ToString());
            saleItemData.SalePrice = decimal.Parse(_item["Price"].ToString());
            saleItemData.SaleQuantity = decimal.Parse(_item["Qty"].ToString());
            saleItemData.Memo = _item["Memo"].ToString();
            saleItemData.ReturnQuantity = decimal.Parse(_item["ReturnQty"].ToString());
            saleItemData.OriginalPrice = decimal.Parse(_item["OriginalPrice"].ToString());
            // The amounts are taken from "Amount" only when it differs from price times quantity;
            // e.g. price 10, quantity 3 and amount 28 sets both to 28, while amount 30 leaves them
            // as SaleItemData provides.
            if (saleItemData.SalePrice * saleItemData.SaleQuantity != decimal.Parse(_item["Amount"].ToString()))
            {
                saleItemData.SaleAmount = decimal.Parse(_item["Amount"].ToString());
                saleItemData.OriginalAmount = decimal.Parse(_item["Amount"].ToString());
            }
            saleItemData.WeightCount = decimal.Parse(_item["WeightCount"]?.ToString() ?? "0");
            saleItemData.WeightCountUnit = _item["WeightCountUnit"]?.ToString() ?? "";
            // The item id arrives as hex text and is parsed with base 16.
            _itemData.ItemId = Convert.ToInt64(_item["HexItemId"].ToString(), 16);
            _itemData.ItemCode = _item["ItemCode"].ToString();
            _itemData.ItemName = _item["ItemName"].ToString();
            if (_item["UnitName"] != null) _itemData.UnitName = _item["UnitName"].ToString();
            if (_item["ItemFlavorName"] != null) saleItemData.ItemFlavorName = _item["ItemFlavorName"].ToString();
            _itemData.CategoryId = int.Parse(_item["CategoryId"].ToString());
            _itemData.CategoryName = _item["CategoryName"].ToString();
            _itemData.PriceData = new ItemPriceData { RetailPrice = decimal.Parse(_item["OriginalPrice"].ToString()) };

            // The local lookup uses the logged-in tenant and requests attached properties, which
            // ToItemSpecNameData relies on to match the spec name.
            var query = new ItemQuery
            {
                ItemId = _itemData.ItemId,
                TenantId = SysEnvironment.TenantData.TenantId,
                IsAttachProperty = "1"
            };
            var itemResult = new ItemDao().SelectById(query);
            // When the item is not found locally, AttachPropertyList, VIP price, weight unit and
            // print options are not filled, and ToItemSpecNameData then works from whatever
            // ItemData already holds.
            if (itemResult.Data != null)
            {
                _itemData.AttachPropertyList = itemResult.Data.AttachPropertyList;
                _itemData.VipPrice = itemResult.Data.VipPrice;
                saleItemData.VipPrice = itemResult.Data.VipPrice;
                saleItemData.WeightCountUnit = itemResult.Data.WeightCountUnit;//称重单位赋值

                //如果没有商品打印配置，则按查询值赋值
                if (_itemData.PrintOptionData == null)
                {
                    // The local item's print options are used when present. Otherwise a default is
                    // built with label printing "Y" and the row's PrinterNo, falling back to "1".
                    if (itemResult.Data.PrintOptionData != null)
                    {
                        _itemData.PrintOptionData = itemResult.Data.PrintOptionData;
                    }
                    else
                    {
                        string _PrinterNoStr = "1"; //由于commit没有传值，所以取默认1号厨打打印机
                        if (_item["PrinterNo"] != null && !string.IsNullOrEmpty(_item["PrinterNo"].ToString()))
                        {
                            _PrinterNoStr = _item["PrinterNo"].ToString();
                        }
                        _itemData.PrintOptionData = new ItemOptionPrintData()
                        {
                            LabelPrintOpened = "Y",
                            PrinterNo = _PrinterNoStr
                        };
                    }
                }
                else
                {//处理因后台查询不到商品打印配置，结账bug丢失问题
                    // Runs only when the existing options lack the label flag or the printer
                    // number. When the local item has options, they replace the whole object, and
                    // the row's PrinterNo and LabelPrint are then written into that local object.
                    if (_itemData.PrintOptionData.LabelPrintOpened == null ||
                        _itemData.PrintOptionData.PrinterNo == null)
                    {
                        _itemData.PrintOptionData.LabelPrintOpened = "Y";
                        if (itemResult.Data.PrintOptionData != null)
                        {
                            _itemData.PrintOptionData = itemResult.Data.PrintOptionData;
                        }
                        if (_item["PrinterNo"] != null && !string.IsNullOrEmpty(_item["PrinterNo"].ToString()))
                        {
                            _itemData.PrintOptionData.PrinterNo = _item["PrinterNo"].ToString();
                        }
                        if (_item["LabelPrint"] != null)
                        {
                            _itemData.PrintOptionData.LabelPrintOpened = _item["LabelPrint"].ToString();
                        }
                    }
                }

            }
            // Must be assigned before ToItemSpecNameData below, which reads the spec properties
            // through _saleItemData.ItemData.
            saleItemData.ItemData = _itemData;
            //规格口味配料
            saleItemData.AttachPropertyItemList.AddRange(ToSaleFlowIngredientData(_item["SaleFlowIngredient"].ToString()));
            saleItemData.AttachPropertyItemList.AddRange(ToFlavorsJson(_item["FlavorList"].ToString()));
            saleItemData.AttachPropertyItemList.AddRange(ToItemSpecNameData(saleItemData, _item["ItemSpecName"].ToString()));
            // Position JSON is kept only when its text contains "position" in any letter case;
            // anything else, including "null", becomes "[]".
            saleItemData.AttachPositionJson = _item["PositionJson"] != null &&
                                             _item["PositionJson"].ToString().ToLower().Contains("position") ? _item["PositionJson"].ToString() : "[]";
            // "[]" fails the "position" test, so AttachPositionItemList is parsed only from real
            // position data and otherwise keeps its default.
            if (!string.IsNullOrWhiteSpace(saleItemData.AttachPositionJson) && saleItemData.AttachPositionJson.ToLower().Contains("position"))
            {
                Microsoft.AjaxJsonEx.ScriptData _src = new Microsoft.AjaxJsonEx.ScriptData(saleItemData.AttachPositionJson);
                saleItemData.AttachPositionItemList = _src.GetList<AttachPositionItemData>("",false);
            }

            //处理规格单价重新计算问题
            if (saleItemData.OriginalSpecPrice > 0 && saleItemData.OriginalPrice >= saleItemData.OriginalSpecPrice)
            {
                // Reverses the spec surcharge added by ToSaleFlow when the line reports an
                // original spec price above 0 and not above OriginalPrice; e.g. OriginalPrice 25
                // with spec 5 becomes 20, and SalePrice 23 with spec 5 becomes 18.
                saleItemData.SalePrice = saleItemData.SalePrice - saleItemData.SpecPrice;
                saleItemData.OriginalPrice = saleItemData.OriginalPrice - saleItemData.OriginalSpecPrice;
            }

            //TP支付相关
            saleItemData.TPPaidMeg = _item["TPPaidMeg"].ToString();
            //会员营销编号
            saleItemData.sxid = _item["sxid"] == null?null:_item["sxid"].ToString();
            // With no FromType the null-conditional yields null, which Enum.Parse rejects, so in
            // practice the field is required.
            saleItemData.FromType = (OrderFromType)Enum.Parse(typeof(OrderFromType), _item["FromType"]?.ToString());
            //经办人
            saleItemData.OperCode = _item["OperCode"]?.ToString();
            saleItemData.CreateTime = _item["OperDate"].ToString();
            // WaiterId, SaleterId and ItemOperId are decimal text, while a non-empty MarketerId on
            // a line is hex.
            saleItemData.WaiterId = long.Parse(_item["WaiterId"].ToString()); 
            if (!string.IsNullOrEmpty(_item["MarketerId"].ToString()))
            {
                saleItemData.MarketerId = Convert.ToInt64(_item["MarketerId"].ToString(), 16);
            }
            saleItemData.SaleterId = long.Parse(
                _item["SaleterId"].ToString());
            saleItemData.ItemOperId = long.Parse(_item["ItemOperId"].ToString());
            saleItemData.ItemData.ServiceDeduct = (CommissionWay)Enum.Parse(typeof(CommissionWay), _item["ServiceDeduct"]?.ToString()); //计酬方式
            saleItemData.ItemData.ServiceAmt = decimal.Parse(_item["ServiceAmt"]?.ToString()); //计酬金额
            saleItemData.ItemData.SaleDeduct = (CommissionWay)Enum.Parse(typeof(CommissionWay), _item["SaleDeduct"]?.ToString()); //计酬方式
            saleItemData.ItemData.SaleAmt = decimal.Parse(_item["SaleAmt"]?.ToString()); //计酬金额
            saleItemData.ItemData.dishDeduct = (CommissionWay)Enum.Parse(typeof(CommissionWay), _item["dishDeduct"]?.ToString()); //计酬方式
            saleItemData.ItemData.dishAmt = decimal.Parse(_item["dishAmt"]?.ToString()); //计酬金额
            // Only package child rows carry PackageItemAddPrice; other rows keep the default.
            if (_item["ItemSaleType"].ToString() == ((int)SaleFlowItemSaleType.AsPackage).ToString())
                saleItemData.PackageAddPrice = decimal.Parse(_item["PackageItemAddPrice"].ToString());
            //添加从选商品功能，为了还原原始的数据，需要获取该字段
            if (_item["SpellItemId"] != null && !string.IsNullOrEmpty(_item["SpellItemId"].ToString()))
            {
                saleItemData.SpellItemId = long.Parse(_item["SpellItemId"].ToString());
            }
            //支持新版PAD指定开台
            saleItemData.CardNo = _item["CardNo"]?.ToString();
        }

        private void ToReturnBillInfos(SaleOrderData _saleOrderData, JToken _jToken)
        {
            // Appends one ReturnInfoData per returned entry; every listed field is required.
            foreach (var _d in _jToken)
            {
                ReturnInfoData _returnInfoData = new ReturnInfoData();
                _returnInfoData.SaleFlag = _d["ItemSaleType"].ToString();

                // The returned amount is parsed first and then forced to 0 for package child rows,
                // so package returns are counted only on the parent.
                _returnInfoData.SaleMoney = _returnInfoData.SaleMoney = decimal.Parse(_d["Amt"].ToString());
                if (_returnInfoData.SaleFlag == ((int)SaleFlowItemSaleType.AsPackage).ToString())//关联项退值金额为0
                {
                    _returnInfoData.SaleMoney = 0;
                }
                _returnInfoData.Quantity = decimal.Parse(_d["Qty"].ToString());
                _returnInfoData.OperDate = DateTime.Parse(_d["OperDate"].ToString());
                _returnInfoData.OperCode = _d["OperCode"].ToString();
                _returnInfoData.Reason = _d["Reason"].ToString();

                _returnInfoData.ItemId = Convert.ToInt64(_d["ItemId"].ToString());
                _returnInfoData.ItemName = _d["ItemName"].ToString();

                _saleOrderData.ReturnInfoList.Add(_returnInfoData);
            }
            // Sorted by amount, largest first; e.g. amounts 5, 0 and 12 become 12, 5, 0. Ties keep
            // their input order because OrderByDescending is stable.
            if (_saleOrderData.ReturnInfoList.Count > 0)
            {
                _saleOrderData.ReturnInfoList =
                   _saleOrderData.ReturnInfoList.OrderByDescending(f => f.SaleMoney).ToList();
            }
        }

        /// <summary>
        /// Turns an HTTP result into success or failure: a non-null Error fails with its message, a
        /// "Code" of "0" succeeds, and any other code fails with the server's "Message". Parse
        /// failures, such as a body that is not a JSON object or has no "Code", also come back as
        /// Data false with the exception message.
        /// </summary>
        private SQLResult<bool> ToResponseCode(HttpResult _result)
        {
            SQLResult<bool> _r = new SQLResult<bool>();
            try
            {
                if (_result.Error != null)
                {
                    _r.ErrMessage = _result.Error.Message;
                    return _r;
                }
                JObject _jResult = (JObject)JsonConvert.DeserializeObject(_result.Data);
                // The code is compared as text, so the number 0 and the string "0" both succeed,
                // while "00" fails.
                if (_jResult["Code"].ToString().Equals("0"))
                {
                    _r.Data = true;
                }
                else
                {
                    _r.Data = false;
                    _r.ErrMessage = _jResult["Message"].ToString();
                }
                return _r;

            }
            catch (Exception e)
            {
                // Data stays false here, so callers that test only Data treat a malformed reply as
                // a failure.
                _r.ErrMessage = e.Message;
            }
            return _r;
        }


        private void AttachPackageChildItem(SaleOrderData _orderData)
        {
            // Runs after DeserializeBill and replaces the ItemData of package children with fuller
            // local records that include child items, options and properties.
            string _ids = Entity.GetIDS(_orderData.ItemList, "ItemId");
            ItemQuery _itemQuery = new ItemQuery();
            _itemQuery.TenantId = -1;
            _itemQuery.ItemIds = _ids;
            _itemQuery.IsAttachChildItem = "1";
            _itemQuery.IsAttachOption = "1";
            _itemQuery.IsAttachProperty = "1";
            ItemDao _itemDao = new ItemDao();
            SQLResult<List<ItemData>> _itemDatas = _itemDao.Select(_itemQuery);
            // A local query error is thrown as a plain Exception, which SelectByNo's general
            // handler reports with its prefix.
            if (!string.IsNullOrEmpty(_itemDatas.ErrMessage)) throw new Exception(_itemDatas.ErrMessage);
            // The lookup dictionary is built by ItemId from what Entity.MergeChildList returns for
            // the ChildItems member of the local items.
            Dictionary<long, ItemData> _childDictionary =
                Entity.ConvertListToLongDictionary<ItemData>(Entity.MergeChildList<ItemData, ItemData>(_itemDatas.Data, "ChildItems"), "ItemId");
            foreach (var _parentItem in _orderData.ItemList)
            {
                foreach (var _childItem in _parentItem.ChildItems)
                {
                    // Only one level of children is updated; a child without a local record keeps
                    // the ItemData built by ToItemData.
                    if (_childDictionary.ContainsKey(_childItem.ItemId))
                    {
                        _childItem.ItemData = _childDictionary[_childItem.ItemId];
                    }
                }
            }
        }

        /// <summary>
        /// 将为0的decimal类型处理
        /// </summary>
        private decimal ConvertJTokenToDecimal(JToken jToken)
        {
            // Null, empty or unparseable tokens give 0, because TryParse sets the out value to 0
            // on failure; e.g. "12.5" gives 12.5 and "abc" gives 0.
            decimal result = 0;
            if (jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                decimal.TryParse(jToken.ToString(), out result);
            }
            return result;
        }

        /// <summary>
        /// 将为0或null的int类型处理
        /// </summary>
        private int ConvertJTokenToInt(JToken jToken)
        {
            // Same fallback rules as the decimal version, but int.TryParse rejects decimals, so
            // "12.5" gives 0 while "12" gives 12.
            int result = 0;
            if (jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                int.TryParse(jToken.ToString(), out result);
            }
            return result;
        }


        /// <summary>
        /// 会员日志
        /// </summary>
        public void MemberLog(SaleOrderData saleOrderData)
        {
            // Only writes log lines, for payments whose mode code is one of the four listed. A
            // positive amount is logged as a payment with the balance and score held on that pay
            // line, and zero or below as a refund with the order member's balance and score.
            // MemberInfo may be null, but PayList and PayMode may not.
            var _memberData = saleOrderData.MemberInfo;
            foreach (var t in saleOrderData.PayList)
            {
                // A payment of exactly 0 takes the refund branch.
                if (t.PayAmount > 0)
                {
                    // The same four codes are checked in both branches, so any other pay mode
                    // writes no log in either case.
                    if (t.PayMode.PayModeCode == "SAV"
                        || t.PayMode.PayModeCode == "COU"
                        || t.PayMode.PayModeCode == "SCO"
                        || t.PayMode.PayModeCode == "GZK")
                    {
                        GLog.Instance.WriteLog(t.PayMode.PayModeName + "[支付流水]:" +
                            string.Format("订单号:{0},会员Id:{1},电话:{2},消费金额:{3},支付前余额:{4},支付前积分:{5}",
                            t.OrderNo, t.MemberId, _memberData?.Phone, t.PayAmount, t.MemberRemainAmount, t.MemberRemainScore), GLogEnum.Normal);
                    }
                }
                else
                {
                    //退款流水
                    if (t.PayMode.PayModeCode == "SAV"
                        || t.PayMode.PayModeCode == "COU"
                        || t.PayMode.PayModeCode == "SCO"
                        || t.PayMode.PayModeCode == "GZK")
                    {
                        GLog.Instance.WriteLog(t.PayMode.PayModeName + "[退款流水]:" +
                             string.Format("会员Id:{0},退款金额:{1},退款前余额:{2},退款前积分:{3}",
                             t.MemberId, t.PayAmount, _memberData?.RemainAmount, _memberData?.RemainScore),
                             GLogEnum.Normal);
                    }
                }
            }
        }
    }
}
