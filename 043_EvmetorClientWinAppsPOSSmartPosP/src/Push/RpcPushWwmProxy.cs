/*
 * Handles RPC pushes for WTA takeaway orders: All deserializes the request, picks a handler by
 * QueryType, logs the request and the reply, and returns an RpcResult whose ErrMessage reports
 * failure. The handlers follow an order's life: GetBillNo reserves a new order number,
 * RequestOfflineDataV2 builds, prices and saves the order locally, CheckPay and Finnish check it
 * or add customer details, and CheckOutSum records the payment and either accepts the order
 * automatically (commit, print, WeChat notice, optional delivery) or only saves it. The handlers
 * share the m_completeEventParam field, which All clears before dispatch and reads afterwards to
 * raise CompleteEvent. PrintOrder is the step CheckOutSum runs after committing an accepted order.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using EVMETOR.UnionPay;
using GLog = Evmetor.Client.WinApps.POS.SmartLog.GLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    public  class RpcPushWwmProxy : RpcBaseProxy
    {
        /// <summary>
        /// Entry point for every push; the method has no try/catch of its own, so _request must
        /// deserialize to a non-null request or the exception reaches the caller.
        /// </summary>
        public override RabbitQMClient.RpcResult<object> All(string _request)
        {
            // Cleared on each call so a notice set by an earlier CheckOutSum is not raised again;
            // only the handler that runs now can set it.
            m_completeEventParam = null;
            // These two inherited fields mark all work done during this call as coming from the
            // WTA source and as a WmOrder push.
            this.m_fromType = OrderFromType.WTA;
            PushDataType = RabbitQMClient.PushDataType.WmOrder;
            RabbitQMClient.BaseRpcRequest _data = JsonConvert.DeserializeObject<RabbitQMClient.BaseRpcRequest>(_request);
            GLog.Instance.WriteLog(_data.QueryType.ToString() + "微外卖Rpc推送：" + _request, GLogEnum.WctTakeAway);
            // A QueryType not listed below leaves this empty result, with no Data and no
            // ErrMessage, as the reply.
            RabbitQMClient.RpcResult<object> _result = new RabbitQMClient.RpcResult<object>();
            switch (_data.QueryType)
            {
                // Each handler catches its own exceptions and returns them in ErrMessage, so the
                // switch itself only routes.
                case RabbitQMClient.QueryType.GetBillNo:
                    _result = GetBillNo(_data);
                    break;
                case RabbitQMClient.QueryType.RequestOfflineDataV2:
                    _result = RequestOfflineDataV2(_data);
                    break;
                case RabbitQMClient.QueryType.CheckPay:
                    _result = CheckPay(_data);
                    break;
                case RabbitQMClient.QueryType.Finnish:
                    _result = Finnish(_data);
                    break;
                case RabbitQMClient.QueryType.CheckOutSum:
                    _result = CheckOutSum(_data);
                    break;
            }

            //异步通知用
            object completeEventParam = m_completeEventParam;
            // Only CheckOutSum sets the parameter, and only on its success paths; an early return
            // there leaves it null and no event is raised.
            if (completeEventParam != null)
            {
                // The completion event runs on a worker thread after the handler has finished, so
                // UI notices or voice prompts do not hold up the RPC reply. It uses the value
                // captured when the task is queued.
                Task.Factory.StartNew(() =>
                {
                    RabbitQMClient.RpcRabbitClientArgs _rpcRabbitClientArgs = new RabbitQMClient.RpcRabbitClientArgs();
                    _rpcRabbitClientArgs.QueryType = _data.QueryType;
                    _rpcRabbitClientArgs.Param = completeEventParam;
                    BaseRpcPushProxy.CompleteEvent?.Invoke(this, _rpcRabbitClientArgs);
                });
            }

            // The reply is logged after the event task is queued, so the log line does not wait
            // for the event handlers to run.
            GLog.Instance.WriteLog(_data.QueryType.ToString() + "微外卖Rpc推送返回：" + JsonConvert.SerializeObject(_result), GLogEnum.WctTakeAway);
            return _result;
        }

        /// <summary>
        /// 获取单号
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RabbitQMClient.RpcResult<object> GetBillNo(RabbitQMClient.BaseRpcRequest data)
        {
            // Returns the new order number in Data, or an empty string together with ErrMessage
            // when creation fails.
            RabbitQMClient.RpcResult<object> _result = new RabbitQMClient.RpcResult<object>();
            try
            {
                // QueryData must be present and non-empty; otherwise the reply carries only this
                // message.
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    _result.ErrMessage = "传入参数不能为空！";
                    return _result;
                }

                string _saleOrderNo = string.Empty;
                GetBillNoRequest _getBillNoRequest = JsonConvert.DeserializeObject<GetBillNoRequest>(data.QueryData.ToString());

                if (string.IsNullOrEmpty(_saleOrderNo))
                {
                    // CreateInitOrder with the "WM" argument creates the local order and its
                    // number; its ErrMessage is copied even on success, where it is empty.
                    Microsoft.Common.SQLResult<SaleOrderData> _initOrderResult = this.m_saleorderproxy.CreateInitOrder(null, "WM");
                    _result.ErrMessage = _initOrderResult.ErrMessage;
                    // The number is taken only when there is no error and the order came back;
                    // otherwise Data stays empty.
                    if (string.IsNullOrEmpty(_initOrderResult.ErrMessage) && _initOrderResult.Data != null)
                    {
                        _saleOrderNo = _initOrderResult.Data.OrderNo;
                    }
                }

                _result.Data = _saleOrderNo;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// 获取线下订单信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RabbitQMClient.RpcResult<object> RequestOfflineDataV2(RabbitQMClient.BaseRpcRequest data)
        {
            // Builds an order from the serialized dish lines, memos and member sent in QueryData,
            // validates it, prices it with promotions, saves it locally and returns the saved
            // order's details.
            RabbitQMClient.RpcResult<object> _result = new RabbitQMClient.RpcResult<object>();
            string _tableno = string.Empty;
            try
            {
                // The JSON fields default to an empty string when missing; a missing dish list
                // leaves nothing for First below, which throws and ends in the catch with the
                // exception message.
                RequestOfflineDataV2Request _requestData = JsonConvert.DeserializeObject<RequestOfflineDataV2Request>(data.QueryData.ToString());
                List<selrofen_u_tmp_orderdish> m_midItems = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(
                   _requestData.midDishDetailJson ?? "");
                List<selrofen_u_orderdish_memo> m_midMemos = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(
                                       _requestData.midMemos ?? "");
                MemberInfo _midMemberInfo = JsonConvert.DeserializeObject<MemberInfo>(
                                       _requestData.memberJson ?? "");
                int _addressType = _requestData.addRessType;
                // The bill number and table number come from the first dish line only, so all
                // lines are taken to share them.
                string _saleNo = m_midItems.First().billno;
                _tableno = m_midItems.First().tableno;
                // When no desk matches the table number, a placeholder desk carrying only that
                // number as its name keeps the conversion going.
                List<DeskData> _desks = GetTableByCardNo(_tableno, "");
                DeskData _deskData = _desks.FirstOrDefault();
                if (_deskData == null)
                {
                    _deskData = new DeskData() { DeskName = _tableno };
                }
                SaleOrderData _saleOrderData = ConvertToSaleOrderData(_saleNo, _deskData, _desks, m_midItems,
                    m_midMemos, 1, _addressType, "");

                // The order is saved in the 未审核 state, so it does not count as accepted until
                // CheckOutSum or later work changes the state.
                _saleOrderData.State = OrderState.未审核;

                // A head count of zero or less in the request keeps whatever count the conversion
                // produced.
                if (_requestData.personnum > 0)
                {
                    _saleOrderData.ConsumerCount = _requestData.personnum;
                }

                // CardNo is the last four characters of the order number, for example "AB123456"
                // gives "3456"; a number shorter than four characters throws and is reported
                // through the catch.
                _saleOrderData.CardNo = _saleOrderData.OrderNo.Substring(_saleOrderData.OrderNo.Length - 4);

                if (_midMemberInfo != null)
                {
                    // The member is looked up by its number; any lookup error aborts the whole
                    // request before anything is saved.
                    RabbitQMClient.SQLResult<MemberData> _convertToMemberResult = ConvertToMember(_midMemberInfo.memberNo, false);
                    if (!string.IsNullOrEmpty(_convertToMemberResult.ErrMessage))
                    {
                        _result.ErrMessage = _convertToMemberResult.ErrMessage;
                        return _result;
                    }
                    _saleOrderData.MemberInfo = _convertToMemberResult.Data;
                }

                // ReturnQuantity runs for the bill number before the sell-out check, and either
                // one failing stops the request with its message.
                RabbitQMClient.SQLResult<bool> _returnQuantityResult = ReturnQuantity(_saleNo);
                if (!string.IsNullOrEmpty(_returnQuantityResult.ErrMessage))
                {
                    _result.ErrMessage = _returnQuantityResult.ErrMessage;
                    return _result;
                }

                RabbitQMClient.SQLResult<bool> _isItemsSellOut = IsItemsSellOut(_saleOrderData.ItemList, true);
                if (!string.IsNullOrEmpty(_isItemsSellOut.ErrMessage))
                {
                    _result.ErrMessage = _isItemsSellOut.ErrMessage;
                    return _result;
                }

                //计算促销
                _result = CalculatePromotion(_saleOrderData);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    return _result;
                }

                //去掉数量为0的菜品
                if (_saleOrderData.ItemList != null && _saleOrderData.ItemList.Count > 0)
                {
                    // Runs after promotion so any line left at zero quantity is not written to the
                    // local order.
                    _saleOrderData.ItemList.RemoveAll(f => f.SaleQuantity == 0);
                }

                // From here on the saved record returned by Insert is used, not the object built
                // above.
                Microsoft.Common.SQLResult<SaleOrderData> _saveResult = this.m_saleorderdao.Insert(_saleOrderData, null, true, false);
                if (!string.IsNullOrEmpty(_saveResult.ErrMessage))
                {
                    _result.ErrMessage = _saveResult.ErrMessage;
                    return _result;
                }

                SaleOrderData _newSaleOrderData = _saveResult.Data;
                if (_newSaleOrderData == null)
                {
                    _result.ErrMessage = string.Format("订单[{0}]保存数据到本地返回值为null", _saleOrderData.OrderNo);
                    return _result;
                }

                // 用于结账时显示
                _result = ConvertToReturnOrderDetailInfoResult(_newSaleOrderData);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// 检查订单是否可以支付
        /// </summary>
        /// <param name="data"></param>
        private RabbitQMClient.RpcResult<object> CheckPay(RabbitQMClient.BaseRpcRequest data)
        {
            // Answers whether an order number known locally may be paid; Data holds a confirmation
            // text and ErrMessage holds the reason when it may not.
            RabbitQMClient.RpcResult<object> _result = new RabbitQMClient.RpcResult<object>();
            try
            {
                CheckPayRequest _checkPayRequest = JsonConvert.DeserializeObject<CheckPayRequest>(data.QueryData.ToString());
                string _saleNo = _checkPayRequest.billno;
                if (string.IsNullOrEmpty(_saleNo))
                {
                    _result.ErrMessage = "传入订单号不能为空！";
                    return _result;
                }
                // An error from the lookup is kept as the reply's message; the fixed "not found"
                // text is used only when the lookup gave no message of its own.
                Microsoft.Common.SQLResult<SaleOrderData> _saleOrderResult = this.m_saleorderproxy.SelectByOrderNo(_saleNo, false);
                _result.ErrMessage = _saleOrderResult.ErrMessage;
                if (_saleOrderResult.Data == null)
                {
                    if (string.IsNullOrEmpty(_result.ErrMessage))
                    {
                        _result.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！", _saleNo);
                    }
                    return _result;
                }

                // An order that already has pay lines gets this message, but checking goes on; a
                // later SAV failure replaces it, and Data is still set at the end.
                if (_saleOrderResult.Data.PayList != null && _saleOrderResult.Data.PayList.Count > 0)
                {
                    _result.ErrMessage = string.Format("订单[{0}]已有部分付款，请到前台进行结账", _saleNo);
                }
                // Only the SAV pay type gets the extra ValidateSavPay check against the order;
                // other pay types skip it.
                if (_checkPayRequest.PayType == "SAV")
                {
                    RabbitQMClient.SQLResult<bool> _savPayResult = ValidateSavPay(_saleOrderResult.Data);
                    if (!string.IsNullOrWhiteSpace(_savPayResult.ErrMessage))
                    {
                        _result.ErrMessage = _savPayResult.ErrMessage;
                        return _result;
                    }
                }
                _result.Data = string.Format("订单[{0}]可以结账", _saleNo);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// 结束订单
        /// </summary>
        /// <param name="data"></param>
        private RabbitQMClient.RpcResult<object> Finnish(RabbitQMClient.BaseRpcRequest data)
        {
            // Attaches delivery details from the request to an existing local order and saves it.
            var _result = new RabbitQMClient.RpcResult<object>();
            try
            {
                FinnishRequest _finnishRequest = JsonConvert.DeserializeObject<FinnishRequest>(data.QueryData.ToString());
                string _saleNo = _finnishRequest.billno;
                if (string.IsNullOrEmpty(_saleNo))
                {
                    _result.ErrMessage = "传入订单号不能为空！";
                    return _result;
                }
                // Same lookup and not-found handling as CheckPay.
                Microsoft.Common.SQLResult<SaleOrderData> _saleOrderResult = this.m_saleorderproxy.SelectByOrderNo(_saleNo, false);
                _result.ErrMessage = _saleOrderResult.ErrMessage;
                if (_saleOrderResult.Data == null)
                {
                    if (string.IsNullOrEmpty(_result.ErrMessage))
                    {
                        _result.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！", _saleNo);
                    }
                    return _result;
                }

                SaleOrderData _saleOrderData = _saleOrderResult.Data;

                // A new customer object replaces CustomerInfo, so customer fields not set here go
                // back to their defaults rather than keeping earlier values.
                OrderCustomerData _customerData = new OrderCustomerData();
                _customerData.ArriveAddress = _finnishRequest.vch_address;
                // The delivery time is stored as text in ArriveNote, for example "2021-03-05
                // 18:30:00", in the yyyy-MM-dd HH:mm:ss format.
                _customerData.ArriveNote = _finnishRequest.dt_deliver.ToString("yyyy-MM-dd HH:mm:ss");
                _customerData.CustomerName = _finnishRequest.vch_person;
                _customerData.Telephone = _finnishRequest.vch_tel;

                _saleOrderData.CustomerInfo = _customerData;
                _saleOrderData.Memo = _finnishRequest.vch_memo;

                // On failure the update's own message is dropped and a fixed "update failed" text
                // is returned instead.
                _saleOrderResult = this.m_saleorderproxy.Update(_saleOrderData, true);
                if (!string.IsNullOrEmpty(_saleOrderResult.ErrMessage))
                {
                    _result.ErrMessage = string.Format("本地订单[{0}]的数据更新失败！", _saleNo);
                    return _result;
                }
                _result.Data = string.Format("订单[{0}]信息附加成功！",_saleNo);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
            }
            return _result;
        }

        /// <summary>
        /// 结账
        /// </summary>
        /// <param name="data"></param>
        private RabbitQMClient.RpcResult<object> CheckOutSum(RabbitQMClient.BaseRpcRequest data)
        {
            // Records an online payment for a local order, then either accepts it automatically or
            // only saves it, and returns the take number in Data.
            var _result = new RabbitQMClient.RpcResult<object>();
            try
            {
                // Starts true and is cleared when the order is not fully paid; it must also be
                // true for the automatic branch to run.
                bool isAutoDone = true;
                CheckOutSumRequest _checkOutSumRequest = JsonConvert.DeserializeObject<CheckOutSumRequest>(data.QueryData.ToString());
                string _saleOrderNo = _checkOutSumRequest.billno;
                if (string.IsNullOrEmpty(_saleOrderNo))
                {
                    _result.ErrMessage = "传入订单号不能为空！";
                    return _result;
                }

                //待结账的订单是否已经成功结账或有支付数据
                OfflineOrderQuery _offlineOrderQuery = new OfflineOrderQuery();
                _offlineOrderQuery.BillNo = _saleOrderNo;
                // Status -1 together with the bill number and tenant looks for any offline record
                // of this bill; finding one means it was already checked out, and a failed query
                // lets checkout continue.
                _offlineOrderQuery.Status = -1;
                _offlineOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                Microsoft.Common.SQLResult<List<OfflineOrderData>> _offlineResult = this.m_offlineorderproxy.Select(_offlineOrderQuery);
                if (string.IsNullOrEmpty(_offlineResult.ErrMessage) && _offlineResult.Data != null && _offlineResult.Data.Count > 0)
                {
                    _result.ErrMessage = string.Format("该订单[{0}]已结账！", _saleOrderNo);
                    return _result;
                }

                Microsoft.Common.SQLResult<SaleOrderData> _saleOrderResult = this.m_saleorderproxy.SelectByOrderNo(_saleOrderNo, false);
                _result.ErrMessage = _saleOrderResult.ErrMessage;
                SaleOrderData _saleOrderData = _saleOrderResult.Data;
                if (_saleOrderResult.Data == null)
                {
                    if (string.IsNullOrEmpty(_result.ErrMessage))
                    {
                        _result.ErrMessage = string.Format("本地无法找到订单[{0}]的数据,无法结账！", _saleOrderNo);
                    }
                    return _result;
                }

                //使用订单编号方式避免第三方支付下分批支付的bug
                if (!string.IsNullOrEmpty(_checkOutSumRequest.out_trade_no))
                {
                    // Any existing pay line whose PayCardNo equals out_trade_no means this payment
                    // was already recorded, so it is rejected instead of being added twice.
                    if (_saleOrderData.PayList != null && _saleOrderData.PayList.Where(f=>f.PayCardNo == _checkOutSumRequest.out_trade_no).Count() > 0)
                    {
                        _result.ErrMessage = string.Format("订单[{0}]已存在，并已支付，请在订单界面查看！", _saleOrderNo);
                        return _result;
                    }
                }

                // The request's head count is applied only when the stored count is 1 or less but
                // not 0 and the request asks for more than 1: stored 1 and request 3 gives 3,
                // while a stored 0 or 2 stays as it is.
                if (_saleOrderData.ConsumerCount <=1 && _checkOutSumRequest.personnum> 1 && _saleOrderData.ConsumerCount != 0)
                {
                    _saleOrderData.ConsumerCount = _checkOutSumRequest.personnum;
                }

                //取餐号
                if (string.IsNullOrEmpty(_saleOrderData.TakeNo))
                {
                    // An existing take number is kept; otherwise the local current take number is
                    // preferred, and the request's TakeNo is used only when that is empty or
                    // fails.
                    Microsoft.Common.SQLResult<string> _nextTakeNoResult = TakeNoProxy.Instance.GetCurrentTakeNo();
                    if (string.IsNullOrEmpty(_nextTakeNoResult.ErrMessage) && !string.IsNullOrEmpty(_nextTakeNoResult.Data))
                    {
                        _saleOrderData.TakeNo = _nextTakeNoResult.Data;
                    }
                    else
                    {
                        _saleOrderData.TakeNo = _checkOutSumRequest.TakeNo;
                    }
                }
                //会员信息
                if (((_saleOrderData.MemberInfo == null && !string.IsNullOrEmpty(_checkOutSumRequest.memberno)) ||
                    (_saleOrderData.MemberInfo != null && !string.IsNullOrEmpty(_checkOutSumRequest.memberno) && !("" + _saleOrderData.MemberInfo.MemberCode).Equals(_checkOutSumRequest.memberno) &&
                    !("" + _saleOrderData.MemberInfo.Phone).Equals(_checkOutSumRequest.memberno))))
                {
                    // A failed lookup here is ignored and the order keeps its previous member,
                    // which may be none.
                    RabbitQMClient.SQLResult<MemberData> _convertToMemberResult = ConvertToMember(_checkOutSumRequest.memberno, false);
                    if (string.IsNullOrEmpty(_convertToMemberResult.ErrMessage) && _convertToMemberResult.Data != null)
                    {
                        _saleOrderData.MemberInfo = _convertToMemberResult.Data;
                    }
                }

                if (_saleOrderData.MemberInfo != null)
                {
                    // The member's consumption for this checkout is set from the request's paid
                    // amount, both on the member and on a new ConsumeInfoData.
                    _saleOrderData.MemberInfo.ConsumeAmount = _checkOutSumRequest.num_payrealamount;
                    ConsumeInfoData _ConsumeInfoData = new ConsumeInfoData();
                    _ConsumeInfoData.ConsumeAmount = _checkOutSumRequest.num_payrealamount;
                    _saleOrderData.MemberInfo.CurrentConsumeInfoData = _ConsumeInfoData;

                }

                //支付项
                RabbitQMClient.SQLResult<List<PayItemData>> _convertToPayItemResult = ConvertToPayItemData(_checkOutSumRequest);
                // Pay lines that cannot be converted end checkout before the order is changed or
                // saved.
                if (!string.IsNullOrEmpty(_convertToPayItemResult.ErrMessage))
                {
                    _result.ErrMessage = _convertToPayItemResult.ErrMessage;
                    return _result;
                }

                // New pay lines are appended to any existing ones, otherwise they become the list.
                if (_saleOrderData.PayList != null && _saleOrderData.PayList.Count() > 0)
                    _saleOrderData.PayList.AddRange(_convertToPayItemResult.Data);
                else
                    _saleOrderData.PayList = _convertToPayItemResult.Data;


                // PayState becomes 部分支付 whenever any pay line exists, whether or not the lines
                // cover the full amount.
                if (_saleOrderData.PayList != null && _saleOrderData.PayList.Count > 0)
                {
                    _saleOrderData.PayState = OrderPayState.部分支付;
                }

                OtherSettingProxy _otherSettingProxy = new OtherSettingProxy("WctTakeAwayAuto");
                //未付清则不自动接单
                if (_saleOrderData.SaleAmount > _saleOrderData.PayAmount)
                {
                    isAutoDone = false;
                }
                // This label goes into every notice below so staff can tell delivery orders from
                // self-pickup ones.
                string _orderStateStr = "配送";
                if (_saleOrderData.OrderDeliverType == OrderDeliverType.SelfTake)
                    _orderStateStr = "自取";

                // Automatic acceptance needs both the WctTakeAwayAuto setting and a fully paid
                // order.
                if (_otherSettingProxy.GetWctTakeAwayAuto() && isAutoDone)
                {
                    // 顾客和商家两端自动接单配置
                    _saleOrderData.State = OrderState.出单厨打;
                    //退还储值金额
                    List<PayItemData> savPayItems = _saleOrderData.PayList?.FindAll(f=>f.PayMode?.PayModeCode == "SAV");
                    if (savPayItems != null && savPayItems.Count > 0 && _saleOrderData.MemberInfo != null)
                    {
                        // The total of the SAV pay lines is added back to the member's
                        // RemainAmount before the commit; this is skipped when the order has no
                        // member.
                        _saleOrderData.MemberInfo.RemainAmount += savPayItems.Select(f=>f.PayAmount).Sum();
                    }
                    RabbitQMClient.SQLResult<bool> _commitOrderResult = CommitOrder(_saleOrderData);
                    _result.ErrMessage = _commitOrderResult.ErrMessage;

                    // A failed commit returns before printing, the WeChat message or any notice.
                    if (!string.IsNullOrEmpty(_commitOrderResult.ErrMessage))
                    {
                        _result.ErrMessage = _commitOrderResult.ErrMessage;
                        return _result;
                    }

                    // Printing runs only after a successful commit, so a failed commit prints
                    // nothing.
                    PrintOrder(_saleOrderData, _saleOrderData.ItemList);

                    // 微信下单提示, 新接单模板
                    WeChatMessage _message = new WeChatMessage
                    {
                        MemberId = _saleOrderData.MemberId.ToString(),
                        TemplateType = 5,
                        Title = "接单成功通知",
                        First = "餐厅已确定您的订单，菜品正在制作中，请耐心等候",
                        Keyword1 = SysEnvironment.LoginData.OperatorData.BranchName,
                        Keyword2 = _saleOrderData.BillDate,
                        Keyword3 = string.Join(",", _saleOrderData.ItemList.Select(c => c.ItemName + "*" + c.SaleQuantity).ToList()),
                        Keyword4 = _saleOrderData.SaleAmount.ToString("0.00") + "元",
                        Remark = string.IsNullOrWhiteSpace(_saleOrderData.TakeNo) ? "" : ("请留意您的取餐号【" + _saleOrderData.TakeNo + "】"),
                    };
                    new WeChatMessageService().SendWeChatMessage(_message);

                    string _noticeMsg = string.Format("微外卖{1}订单[{0}]已线上付款并自动接单！", _saleOrderNo ?? "", _orderStateStr);
                    string _voiceMsg = string.Format("微外卖{1}订单[{0}]已线上付款并自动接单！", _saleOrderNo ?? "", _orderStateStr);
                    // Automatic delivery needs its own setting and never applies to SelfTake
                    // orders.
                    if (_otherSettingProxy.GetWctTakeAwayAutoDelivery() && _saleOrderData.OrderDeliverType != OrderDeliverType.SelfTake)
                    {
                        if (_saleOrderData.State == OrderState.Delivering || _saleOrderData.State == OrderState.出单厨打)
                        {
                            try
                            {
                                WctTakeAwayProxy _wctTakeAwayProxy = new WctTakeAwayProxy();
                                // A missing CustomerInfo throws here, and the catch below turns
                                // that into a delivery-failure message.
                                _saleOrderData.CustomerInfo.SendName = SysEnvironment.LoginData.OperatorData.UserName;
                                Microsoft.Common.SQLResult<JObject> _dtdResult = _wctTakeAwayProxy.DeliveringOrder(_saleOrderData);
                                _result.ErrMessage = _dtdResult.ErrMessage;
                                // When delivery fails the method returns after the order was
                                // already committed and printed, and no completion notice is
                                // raised.
                                if (!string.IsNullOrEmpty(_result.ErrMessage))
                                {
                                    return _result;
                                }
                                // The delivery copy is printed only after DeliveringOrder
                                // succeeds, and the notices then say the order was delivered
                                // automatically.
                                _wctTakeAwayProxy.PrintOrder(_saleOrderData, _saleOrderData.ItemList, true, false);
                                _noticeMsg = string.Format("微外卖{1}订单[{0}]已线上付款并自动配送！", _saleOrderNo ?? "", _orderStateStr);
                                _voiceMsg = string.Format("微外卖{1}订单[{0}]已线上付款并自动配送！", _saleOrderNo ?? "", _orderStateStr);
                            }
                            catch (Exception ex)
                            {
                                _result.ErrMessage = "配送单据失败，原因：" + ex.Message;
                                return _result;
                            }
                            //已推送配送，状态设为已配送
                            _saleOrderData.State = OrderState.派送中;
                        }
                    }
                    // All reads this after CheckOutSum returns and passes it to CompleteEvent on a
                    // worker thread.
                    m_completeEventParam = new CheckOutSumParam()
                    {
                        NoticeMsg = _noticeMsg,
                        VoiceMsg = _voiceMsg,
                    };
                }
                else
                {
                    //不自动接单，只修改相关数据
                    Microsoft.Common.SQLResult<SaleOrderData> _ch = this.m_saleorderproxy.Save(_saleOrderData, true, true);
                    _result.ErrMessage = _ch.ErrMessage;

                    if (!string.IsNullOrEmpty(_ch.ErrMessage))
                    {
                        _result.ErrMessage = _ch.ErrMessage;
                        return _result;
                    }
                    m_completeEventParam = new CheckOutSumParam()
                    {
                        NoticeMsg = string.Format("微外卖{1}订单[{0}]已线上付款,请注意接单！", _saleOrderNo ?? "", _orderStateStr),
                        VoiceMsg = string.Format("微外卖{1}订单[{0}]已线上付款,请注意接单！", _saleOrderNo ?? "", _orderStateStr),
                    };
                }

                // The take number may be empty when neither the local source nor the request
                // provided one.
                _result.Data = _saleOrderData.TakeNo;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
                // Unlike the other handlers, the full exception with its stack is also logged
                // here.
                GLog.Instance.WriteLog(string.Format("wmCheckOutSum异常：{0}", ex.ToString()), GLogEnum.WctTakeAway);
            }
            return _result;
        }

        /// <summary>
        /// 接单处理自动厨打等功能
        /// </summary>
        /// <param name="saleOrderData">订单信息</param>
        /// <param name="saleItemDatas">订单明细</param>
        /// <returns></returns>
        private void PrintOrder(SaleOrderData saleOrderData, List<SaleItemData> saleItemDatas)
        {
            #region 厨打判断
            //dishout save没必要放在异步线程里面
            DishOutProxy _dishOutProxy = new DishOutProxy();
            // DishoutSave is outside any try, so its exception reaches CheckOutSum's catch after
            // the order was committed; kitchen printing below logs its failures and goes on.
            _dishOutProxy.DishoutSave(saleOrderData, saleItemDatas, "", "");
            try
            {
                KitchenPrintProxy _kitchenPrintProxy = new KitchenPrintProxy();
                _kitchenPrintProxy.KitPrint(saleOrderData, saleItemDatas, KitPrintType.Order, null, "");
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("微外卖厨打失败：{0}", ex), GLogEnum.WctTakeAway);
            }

            //打印结账单
            Task.Factory.StartNew(() =>
            {
                PrintTemplate _printTemplate = new PrintTemplate();
                Microsoft.Common.SQLResult<string> _initResult = _printTemplate.SaleReceipt(saleOrderData, saleItemDatas, "结账单"
                    , false, 1, OrderFromType.WTA);
                // Errors containing 未开启 are not logged; any other receipt error is logged and the
                // slip and label are still tried.
                if (!string.IsNullOrEmpty(_initResult.ErrMessage) && !_initResult.ErrMessage.Contains("未开启"))
                {
                    GLog.Instance.WriteLog(string.Format("微外卖小票打印失败：{0}", _initResult.ErrMessage), GLogEnum.WctTakeAway);
                }

                //打印配送单
                if (saleOrderData.OrderDeliverType == OrderDeliverType.SelfTake)
                {
                    PrintTemplate _printTemplate2 = new PrintTemplate();
                    Microsoft.Common.SQLResult<string> _result2 = _printTemplate2.WctTakeAwayBill(saleOrderData, saleItemDatas, "外送单", 1);
                    if (!string.IsNullOrEmpty(_result2.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("微外卖自取单打印失败：{0}", _result2.ErrMessage), GLogEnum.WctTakeAway);
                    }
                }

                // A label failure is logged and does not affect the receipt or slip printed before
                // it.
                try
                {
                    PrintTemplate _printTemplate3 = new PrintTemplate();
                    _printTemplate3.PrintLabel(saleOrderData, saleItemDatas, true, 1);
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog(string.Format("微外卖标签打印失败：{0}", ex), GLogEnum.WctTakeAway);
                }
            });
            #endregion

            //处理操作记录
            UpdateProgressState(saleOrderData);
        }
    }
}
