/*
 * Routes sale-order work between the POS screens and the stores behind them: each public method
 * forwards to the local SaleOrderDao, to a takeaway or mobile-server proxy chosen by the order's
 * FromType, or to SaleOrderService. Query methods build a SaleOrderQuery limited to the logged-in
 * tenant and branch. Multi-step edits, such as desk transfers and item returns, chain DAO writes,
 * premium or promotion recalculation, mobile-server sync and kitchen printing, and stop at the
 * first ErrMessage. Errors travel back in SQLResult.ErrMessage or Tag rather than as exceptions.
 * New order numbers come from SelectNextOrderNo, which reads and then advances the BillMaxNo and
 * LastBillNo system parameters, so each number drawn uses up counter state. A set of converters
 * maps offline-table records back into SaleOrderData for display and reprinting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Microsoft.Common;
using Newtonsoft.Json.Linq;

using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Tools;

using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;


using Evmetor.Client.WinApps.POS.SmartLog;

using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Account;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;

using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberType;

using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleBill;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode;
using Microsoft.Common.ShareModel;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sys.Client;

using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.BillData;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;

using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SalePrinter;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.Kitchen;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.LogOrderChange;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.LogOrderChange;
using Newtonsoft.Json;

using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.SalePrint;
using Npgsql;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Premium;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.ReturnItemLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.SaleOrder
{
    /// <summary>
    /// Has no fields, so instances are interchangeable and each method creates its own DAO or proxy
    /// objects; state shared between calls lives in SysEnvironment login data, the system
    /// parameters and the local database.
    /// </summary>
    public class SaleOrderProxy
    {

        public SaleOrderProxy()
        {

        }

        /// <summary>
        /// Builds the lookup lists a search screen needs, keyed by name in the returned dictionary.
        /// For "trade-search" it adds "PayMode", "Source" and "OrderType" in that order and returns
        /// early, holding only the keys added so far, as soon as a loader reports failure;
        /// "trade-search-child" adds only "PrintMode"; any other Action yields an empty dictionary
        /// and no error.
        /// </summary>
        public SQLResult<Dictionary<string, object>> SelectInit(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<Dictionary<string, object>> resultData = new SQLResult<Dictionary<string, object>>();
            resultData.Data = new Dictionary<string, object>();
            switch (_saleOrderQuery.Action)
            {
                case "trade-search":
                    // Of the loaders, only the pay-mode one queries a store and can return false;
                    // its ErrMessage has already been copied into resultData when it does.
                    if (!this.LoadInitData_PayMode(_saleOrderQuery, resultData))
                    {
                        return resultData;
                    }
                    if (!this.LoadInitData_Source(_saleOrderQuery, resultData))
                    {
                        return resultData;
                    }
                    this.LoadInitData_OrderType(_saleOrderQuery, resultData);
                    break;
                case "trade-search-child":
                    this.LoadInitData_PrintMode(_saleOrderQuery, resultData);
                    return resultData;
                default:
                    return resultData;
            }
            return resultData;
        }

        /// <summary>
        /// 根据单据号查找订单数据(本地)
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SelectSaleOrderData(string _billno)
        {
            // Returns the single local order whose BillNo matches, with member, item and desk data
            // attached, or Data null when no row matches; DAO errors are written to the log as
            // well as returned.
            SaleOrderDao _dao = new SaleOrderDao();
            SaleOrderQuery _query = new SaleOrderQuery();
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // Single quotes in the bill number are doubled so the value stays inside the SQL
                // string literal, and a null bill number becomes an empty string; tenant and
                // branch always come from the current login, not from the caller.
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.BillNo='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, (_billno ?? "").Replace("'", "''"));
                _query.IsAttachMemberInfo = "1";
                _query.IsAttachItems = "1";
                _query.IsAttachDesks = "1";

                SQLResult<List<SaleOrderData>> _retorderlist = _dao.Select(_query);

                result.ErrMessage = _retorderlist.ErrMessage;
                if (!string.IsNullOrEmpty(_retorderlist.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("查找本地订单出错，原因:{0}", _retorderlist.ErrMessage));
                }
                // When several rows match, only the first is returned.
                if (_retorderlist.Data.Count == 0)
                {
                    result.Data = null;
                }
                else
                {
                    result.Data = _retorderlist.Data[0];
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and reported in ErrMessage, leaving Data null.
                GLog.Instance.WriteLog(string.Format("查找本地订单出错异常，原因:{0}", ex.Message));
                result.ErrMessage = "error from MobileProxy.SelectSaleOrderData():" + ex.Message;
            }
            return result;
        }


        /// <summary>
        /// Dispatches on FromType: OrderFromType.Mobile and OrderFromType.ELM go to private helpers
        /// that return a result with no data and no error, and every other source is read from the
        /// local database through SaleOrderDao.SelectById.
        /// </summary>
        public SQLResult<SaleOrderData> SelectById(SaleOrderQuery _saleOrderQuery)
        {

            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            switch (_saleOrderQuery.FromType)
            {
                case OrderFromType.Mobile:
                    result = this.SelectById_MeiTuan(_saleOrderQuery);
                    break;
                case OrderFromType.ELM:
                    result = this.SelectById_ELM(_saleOrderQuery);
                    break;
                default:
                    SaleOrderDao _dao = new SaleOrderDao();
                    result = _dao.SelectById(_saleOrderQuery);
                    break;
            }

            return result;

        }

        /// <summary>
        /// Same dispatch as SelectById, except that the Mobile and ELM helpers return an empty list
        /// rather than null Data.
        /// </summary>
        public SQLResult<List<SaleOrderData>> Select(SaleOrderQuery _saleOrderQuery)
        {

            SQLResult<List<SaleOrderData>> result = new SQLResult<List<SaleOrderData>>();

            switch (_saleOrderQuery.FromType)
            {
                case OrderFromType.Mobile:
                    result = this.Select_MeiTuan(_saleOrderQuery);
                    break;
                case OrderFromType.ELM:
                    result = this.Select_ELM(_saleOrderQuery);
                    break;
                default:
                    SaleOrderDao _dao = new SaleOrderDao();
                    result = _dao.Select(_saleOrderQuery);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Chooses the page source by FromType. Scan orders come from the mobile server only when
        /// StateValues is "-1" and otherwise from the local table; Mobile, ELM and WTAMeal each
        /// have their own takeaway pager; the six third-party sources listed together all go to
        /// SelectPage_CandaoMeituan, which receives the query with its FromType unchanged. Any
        /// other source pages the local table.
        /// </summary>
        public PaginationResult<List<SaleOrderData>> SelectPage(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<SaleOrderData>> result = new PaginationResult<List<SaleOrderData>>();

            SaleOrderDao _dao = new SaleOrderDao();
            switch (_saleOrderQuery.FromType)
            {
                case OrderFromType.Scan:
                    if (_saleOrderQuery.StateValues == "-1") //待提交查看手机订单列表
                    {
                        result = this.SelectPage_Scan(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    }
                    else
                    {
                        result = _dao.SelectPage(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    }
                    break;
                case OrderFromType.Mobile:
                    result = this.SelectPage_MeiTuan(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                case OrderFromType.ELM:
                    result = this.SelectPage_ELM(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                case OrderFromType.WTAMeal:
                    result = this.SelectPage_WTA(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                case OrderFromType.CandaoMeituan:
                case OrderFromType.CandaoDouyin:
                case OrderFromType.KLGDouyin:
                case OrderFromType.KLGMeituan:
                case OrderFromType.ErcanWm:
                case OrderFromType.EleWm:
                    result = this.SelectPage_CandaoMeituan(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                default:
                    result = _dao.SelectPage(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds the next order number as ClientCode, then a yyMMddHHmmss stamp, then a
        /// four-character serial, and afterwards stores the serial plus one in BillMaxNo and the
        /// full number in LastBillNo. The stamp pairs the POS sale date with the wall-clock time,
        /// so numbers issued after midnight on a business day still carry that day's sale date.
        /// </summary>
        public SQLResult<string> SelectNextOrderNo()
        {
            // The prefix is empty here; callers such as CreateInitOrder put their own prefix in
            // front of the returned number.
            string prefix = "";
            string ClientCode = SQLiteSystemParamTool.GetValue("ClientCode", "", SysEnvironment.LoginData.OperatorData.TenantId);

            string maxno = SystemParmProxy.GetValue("BillMaxNo", "");
            string lastno = SystemParmProxy.GetValue("LastBillNo", "");

            OtherSettingProxy oproxy = new OtherSettingProxy("DateBiilNoData");

            string nowday = SystemParmProxy.GetSaleDate();
            string noday = nowday.Trim().ToString();
            string space = " ";
            System.DateTime sysdate = DateTime.Now;
            // DateTime.Parse throws a FormatException if the sale date and time cannot be read
            // together, and nothing in this method catches it.
            sysdate = DateTime.Parse(noday + space + sysdate.ToString("HH:mm:ss"));//系统日走给单号用

            string daystr = sysdate.ToString("yyMMddHHmmss");
            int sn = 1;
            // With random numbering switched on, the serial starts from a value drawn in [MinNum,
            // MaxNum), since Random.Next excludes its upper bound. The draw is kept as it is only
            // when LastBillNo exists but belongs to another sale date; a same-day LastBillNo
            // replaces it, and an empty LastBillNo makes it compete with BillMaxNo.
            if (oproxy.DateBiilNo.IsOpen)
            {
                //单号随机数
                sn = new Random().Next(oproxy.DateBiilNo.MinNum, oproxy.DateBiilNo.MaxNum);
            }

            if (!string.IsNullOrEmpty(lastno))
            {
                // Turns the sale date into the yyMMdd form used inside order numbers by removing
                // dashes and dropping the first two digits; for a yyyy-MM-dd value this leaves six
                // digits that can be searched for in LastBillNo.
                nowday = nowday.Replace("-", "").Substring(2);
                if (lastno.Contains(nowday))
                {
                    // Same sale date: the day's sequence continues from the last four characters
                    // of the previous number, e.g. a previous number ending in 0041 gives serial
                    // 42.
                    sn = StringTool.TryInt(lastno.Substring(lastno.Length - 4, 4)) + 1;
                }
            }
            else
            {
                // No previous number: take the larger of BillMaxNo and the current serial and add
                // one, e.g. BillMaxNo 5 with serial 1 gives 6, and BillMaxNo 5 with a random
                // serial 300 gives 301.
                sn = StringTool.TryInt(maxno) > sn ? StringTool.TryInt(maxno) : sn;
                sn++;
            }

            string snstr = Tool.ConvertToCode(sn, 4);//大小不能超过9999

            // With ClientCode "01", a stamp of twelve digits and serial 42 converted to four
            // characters, the number is "01" followed by the stamp and the converted serial.
            string orderNo = string.Format("{0}{1}{2}{3}", prefix, ClientCode, daystr, snstr);

            // BillMaxNo records one past the serial just used, while LastBillNo keeps the whole
            // number, which the next call's same-day test inspects.
            int nextSn = sn + 1;
            SystemParmProxy.SetValue("BillMaxNo", nextSn.ToString());
            SystemParmProxy.SetValue("LastBillNo", orderNo);


            return new SQLResult<string>() { Data = orderNo };
        }

        public SQLResult<int> SelectCount(SaleOrderQuery _saleOrderQuery)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.SelectCount(_saleOrderQuery);
        }
        /// <summary>
        /// Inserts when the order has no OrderId or is marked Action "new" (as CreateInitOrder
        /// does), and otherwise updates. Orders whose number starts with "MB" or whose FromType is
        /// Scan are then pushed to the mobile server, but only when the local write reported no
        /// error.
        /// </summary>
        public SQLResult<SaleOrderData> Save(SaleOrderData _saleOrderData)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            SQLResult<SaleOrderData> result;
            if (string.IsNullOrEmpty(_saleOrderData.OrderId) || _saleOrderData.AuxData.Action == "new")
            {
                result = _dao.Insert(_saleOrderData);
            }
            else
            {
                result = _dao.Update(_saleOrderData);
            }

            if (result.Data.OrderNo.StartsWith("MB") || result.Data.FromType == OrderFromType.Scan)
            {
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    MobileProxy _mobileProxy = new MobileProxy();
                    // From here the caller receives the mobile server's result instead of the
                    // local one, so a server failure is reported even though the local save has
                    // already happened.
                    result = _mobileProxy.MobileBillUpdateOrder(_saleOrderData);  //更新手机服务器的单据
                    // The server's UpdateTime is copied onto the caller's object so that a later
                    // ReTakeOrder comparison sees the newest stamp.
                    if (result.Data != null && !string.IsNullOrEmpty(result.Data.UpdateTime))
                    {
                        _saleOrderData.UpdateTime = result.Data.UpdateTime;
                    }
                }
            }

            return result;
        }
        public SQLResult<SaleOrderData> Insert(SaleOrderData _saleOrderData)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.Insert(_saleOrderData);
        }
        public SQLResult<SaleOrderData> Update(SaleOrderData _saleOrderData)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.Update(_saleOrderData);
        }
        public SQLResult<SaleOrderData> UpdateSaleOrderData(SaleOrderData _saleOrderData)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.UpdateSaleOrderData(_saleOrderData);
        }
        public SQLResult<SaleOrderData> Delete(SaleOrderData _saleOrderData)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.Delete(_saleOrderData);
        }
        /// <summary>
        /// Reports true when the bill number is found in the active order table or in the offline
        /// table. The offline check runs only when the first check reported no error, and its
        /// ErrMessage then replaces the first one.
        /// </summary>
        public SQLResult<bool> Exist(string _billno)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            SaleOrderDao _dao = new SaleOrderDao();
            result = _dao.Exist(_billno);
            if (string.IsNullOrEmpty(result.ErrMessage))
            {
                SQLResult<bool> _tempresult = _dao.ExistOffline(_billno);
                // Data is the OR of both lookups, e.g. false locally and true offline gives true.
                result.Data = result.Data || _tempresult.Data;
                result.ErrMessage = _tempresult.ErrMessage;
            }
            return result;
        }

        /// <summary>
        /// Like SelectSaleOrderData, but without logging, and when AttachPay is true the pay lines
        /// are loaded as well. Data is filled only when the DAO reported no error and returned at
        /// least one row, in which case the first row is used.
        /// </summary>
        public SQLResult<SaleOrderData> SelectByOrderNo(string _orderno,bool AttachPay=false)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            SaleOrderDao _dao = new SaleOrderDao();
            SaleOrderQuery _query = new SaleOrderQuery();
            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.BillNo='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, (_orderno ?? "").Replace("'", "''"));
                _query.IsAttachMemberInfo = "1";
                _query.IsAttachItems = "1";
                _query.IsAttachDesks = "1";
                if(AttachPay)
                {
                    _query.IsAttachPayItems = "1";
                }

                SQLResult<List<SaleOrderData>> _retorderlist = _dao.Select(_query);
                if (string.IsNullOrEmpty(_retorderlist.ErrMessage) && _retorderlist.Data.Count() > 0)
                {
                    result.Data = _retorderlist.Data.First();
                }

                result.ErrMessage = _retorderlist.ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("根据单号获取订单信息异常，原因:{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Loads every local order of the member within the current tenant and branch; the member
        /// id is a long, so it is formatted into the filter without quotes.
        /// </summary>
        public SQLResult<List<SaleOrderData>> SelectByMemberId(long _memberId)
        {
            SQLResult<List<SaleOrderData>> result = new SQLResult<List<SaleOrderData>>();
            SaleOrderDao _dao = new SaleOrderDao();
            SaleOrderQuery _query = new SaleOrderQuery();
            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.MemberId={2} ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, _memberId);
                _query.IsAttachMemberInfo = "1";
                _query.IsAttachItems = "1";
                _query.IsAttachDesks = "1";
                result = _dao.Select(_query);
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("根据单号获取订单信息异常，原因:{0}", ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Same as SelectByMemberId but filtered on the sxid column, with single quotes in the
        /// value doubled and null treated as an empty string.
        /// </summary>
        public SQLResult<List<SaleOrderData>> SelectBysxid(string sxid)
        {
            SQLResult<List<SaleOrderData>> result = new SQLResult<List<SaleOrderData>>();
            SaleOrderDao _dao = new SaleOrderDao();
            SaleOrderQuery _query = new SaleOrderQuery();
            try
            {
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.sxid='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, (sxid ?? "").Replace("'", "''"));
                _query.IsAttachMemberInfo = "1";
                _query.IsAttachItems = "1";
                _query.IsAttachDesks = "1";
                result = _dao.Select(_query);
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("根据根据下单员标识获取订单信息异常，原因:{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Queries SaleOrderService with the query's FromDate, ToDate and OrderNo only; the paging
        /// arguments are not passed on.
        /// </summary>
        public SQLResult<List<SaleOrderData>> SelectTrade(SaleOrderQuery _query, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            SQLResult<List<SaleOrderData>> _result = new SQLResult<List<SaleOrderData>>();
            _result = this.GetServerData(_query);

            return _result;
        }

        /// <summary>
        /// Turns the given order object into its own refund document before committing it: the
        /// source fields keep the original id and number, and CreateInitOrder then assigns a fresh
        /// OrderId and a new order number behind the first two characters of the original, so
        /// refunding an "MB" order yields another "MB" number. OrderNo needs at least two
        /// characters or Substring throws.
        /// </summary>
        public SQLResult<bool> RefundTrade(SaleOrderData _data)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            bool ref_ispay = false;
            _data.SourceBillId = _data.OrderId;
            _data.SourceBillNo = _data.OrderNo;
            string ordernoprefix = _data.OrderNo.Substring(0, 2);
            this.CreateInitOrder(_data, ordernoprefix);
            // Orders from Scan or carrying the "MB" prefix are committed with the pay flag set;
            // all other sources are committed without it.
            if (_data.FromType == OrderFromType.Scan || _data.OrderNo.StartsWith("MB"))
            {
                ref_ispay = true;
            }
            return new SaleOrderService().Commit(_data, ref_ispay);
        }

        public SQLResult<SaleOrderData> SelectByNo(string OrderNo)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            return new SaleOrderService().SelectByNo(OrderNo);
        }

        public SQLResult<bool> SelectByPayCardNo(string _payCardNo)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            return new SaleOrderService().SelectByPayCardNo(_payCardNo);
        }

        /// <summary>
        /// Moves an order from one desk to another in a fixed sequence: DAO transfer, reload of the
        /// full order, premium recalculation, local update, mobile sync for "MB" or Scan orders,
        /// and finally a kitchen ticket naming the old desk. Each step runs only if the one before
        /// left no ErrMessage, so a failure midway returns with the desk change already saved and
        /// the later steps skipped.
        /// </summary>
        public SQLResult<bool> TransferDeskOrder(SaleOrderData _saleOrderData, DeskData _fromDesk, DeskData _toDesk)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            SQLResult<bool> result = _dao.TransferDeskOrder(_saleOrderData, _fromDesk, _toDesk);

            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return result;
            }

            SaleOrderQuery query = new SaleOrderQuery();
            query.Action = "desk-orders";
            query.TenantId = _saleOrderData.TenantId;
            query.IsAttachItems = "1";
            query.IsAttachDesks = "1";
            query.IsAttachPayItems = "1";
            query.IsAttachMemberInfo = "1";
            query.IsAscOrderBy = "1";
            // The order is reloaded by id with items, desks, pay lines and member info so the
            // premium step works on the order as it stands after the move rather than on the
            // caller's copy.
            query.OrderId=_saleOrderData.OrderId;

            SQLResult<SaleOrderData> _orderResult = _dao.SelectById(query);

            if (!string.IsNullOrEmpty(_orderResult.ErrMessage))
            {
                result.ErrMessage = _orderResult.ErrMessage;
                return result;
            }

            PremiumProxy _premiumProxy = new PremiumProxy();
            SQLResult<SaleOrderData> _premiumResult = _premiumProxy.AddPremium(_orderResult.Data);

            if (!string.IsNullOrEmpty(_premiumResult.ErrMessage))
            {
                result.ErrMessage = _premiumResult.ErrMessage;
                return result;
            }

            // The recalculated premium is saved through Update before the mobile server sees the
            // order.
            _orderResult = _dao.Update(_orderResult.Data);


            if (!string.IsNullOrEmpty(_orderResult.ErrMessage))
            {
                result.ErrMessage = _orderResult.ErrMessage;
                return result;
            }

            if (_orderResult.Data.OrderNo.StartsWith("MB") || _orderResult.Data.FromType == OrderFromType.Scan)
            {
                MobileProxy _mobileProxy = new MobileProxy();
                SQLResult<SaleOrderData> _mobileResult = _mobileProxy.MobileBillUpdateOrder(_orderResult.Data);
                result.ErrMessage = _mobileResult.ErrMessage;
                // For mobile orders Data reflects the server sync, true on success and false with
                // the server's ErrMessage on failure; for other orders Data keeps the value
                // returned by the DAO transfer.
                result.Data = true;
                if (!string.IsNullOrEmpty(_mobileResult.ErrMessage))
                {
                    result.Data = false;
                }
            }

            // The kitchen ticket is skipped whenever any earlier step, including the mobile sync,
            // left an error.
            if (string.IsNullOrEmpty(result.ErrMessage))
            {
                new KitchenPrintProxy().KitPrint(_orderResult.Data, _orderResult.Data.ItemList, KitPrintType.DeskTransfer, _fromDesk.DeskName);
            }

            return result;
        }

        /// <summary>
        /// Recalculates premiums on both orders before moving items between them; a failure on
        /// either order returns false and the DAO transfer is not attempted.
        /// </summary>
        public SQLResult<bool> TransferDeskItem(SaleOrderData fromDeskOrderData, SaleOrderData toDeskOrderData)
        {
            SQLResult<bool> result = new SQLResult<bool>();

            SQLResult<SaleOrderData> _premiumResult = this.AddPremium(fromDeskOrderData);

            if (!string.IsNullOrEmpty(_premiumResult.ErrMessage))
            {
                result.ErrMessage = _premiumResult.ErrMessage;
                result.Data = false;
                return result;
            }

            _premiumResult = this.AddPremium(toDeskOrderData);

            if (!string.IsNullOrEmpty(_premiumResult.ErrMessage))
            {
                result.ErrMessage = _premiumResult.ErrMessage;
                result.Data = false;
                return result;
            }

            // The DAO result replaces the local one, so its Data and ErrMessage are what the
            // caller sees.
            result = new SaleOrderDao().TransferDeskItem(fromDeskOrderData, toDeskOrderData);

            return result;
        }

        public SQLResult<bool> DeleteDeskOrders(SaleOrderQuery _saleOrderQuery)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.DeleteDeskOrders(_saleOrderQuery);
        }
        public SQLResult<SaleOrderData> UpdateConsumerCount(SaleOrderData _saleOrderData)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.UpdateConsumerCount(_saleOrderData);
        }

        /// <summary>
        /// 重取订单数据
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> ReTakeOrder(SaleOrderData saleOrderData)
        {
            // Decides whether the caller's copy is still current by comparing its UpdateTime with
            // the one stored for the same order number; equal stamps return the caller's object
            // unchanged, and different stamps reload the order through SelectSaleOrderData.
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            SaleOrderDao _dao = new SaleOrderDao();
            SQLResult<string> _updateResult = _dao.GetUpdatetime(saleOrderData.OrderNo);

            if (!string.IsNullOrEmpty(_updateResult.ErrMessage))
            {
                result.ErrMessage = _updateResult.ErrMessage;
                return result;
            }

            // An empty stored stamp together with a hit in the offline table means the order has
            // been checked out, so an error is returned instead of the caller's data.
            if (string.IsNullOrEmpty(_updateResult.Data) && _dao.ExistOffline(saleOrderData.OrderNo.Trim()).Data)
            {
                result.ErrMessage = string.Format("订单[{0}]已结账", saleOrderData.OrderNo);
                return result;
            }

            DateTime preUDT;
            // TryParse leaves DateTime.MinValue when parsing fails, so two unreadable stamps
            // compare equal and the caller's copy is kept, while an unreadable caller stamp
            // against a valid stored one forces a reload.
            DateTime.TryParse(saleOrderData.UpdateTime, out preUDT);

            DateTime currUDT;
            DateTime.TryParse(_updateResult.Data, out currUDT);

            if (preUDT.CompareTo(currUDT) == 0)
            {
                result.Data = saleOrderData;
            }
            else
            {
                result = this.SelectSaleOrderData(saleOrderData.OrderNo);
            }

            return result;
        }

        /// <summary>
        /// 单据加锁
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="locked"></param>
        /// <returns></returns>
        public SQLResult<bool> Locked(string orderNo, bool locked)
        {
            // Locking is refused while GetLocked reports an active lock, whoever holds it;
            // unlocking skips that check and always reaches the DAO.
            SaleOrderDao _dao = new SaleOrderDao();
            SQLResult<bool> result = new SQLResult<bool>();

            SQLResult<OrderLockedData> _oldLockedResult = this.GetLocked(orderNo);
            if (!string.IsNullOrEmpty(_oldLockedResult.ErrMessage))
            {
                result.ErrMessage = _oldLockedResult.ErrMessage;
                return result;
            }

            if (locked
                && _oldLockedResult.Tag != null)
            {
                // The Tag text from GetLocked, which names the holder and the lock time, becomes
                // the error shown to the user.
                result.ErrMessage = _oldLockedResult.Tag.ToString();
                return result;
            }

            result = _dao.Locked(orderNo, locked);

            // The cache flag is set after every call that reaches the DAO, whether or not the DAO
            // reported an error.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }

        /// <summary>
        /// 加锁信息
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public SQLResult<OrderLockedData> GetLocked(string orderNo)
        {
            // Returns the lock record in Data and, when its State trims to "1", a user-facing
            // message in Tag; a null Tag means no active lock, which is how Locked tells the cases
            // apart.
            SaleOrderDao _dao = new SaleOrderDao();
            SQLResult<OrderLockedData> result = new SQLResult<OrderLockedData>();

            SQLResult<OrderLockedData> _lockedResult = _dao.SelectLockedData(orderNo);
            if (!string.IsNullOrEmpty(_lockedResult.ErrMessage))
            {
                result.ErrMessage = _lockedResult.ErrMessage;
                return result;
            }

            result.Data = _lockedResult.Data;

            OrderLockedData _lockedData = _lockedResult.Data;
            if (_lockedData != null
                && _lockedData.State.Trim() == "1")
            {
                // One message names the other operator who holds the lock; the other, for the
                // logged-in user's own lock, asks them to unlock first.
                if (_lockedData.OperCode != SysEnvironment.LoginData.OperatorData.UserCode)
                {
                    result.Tag = string.Format("订单[{0}]已被[{1}]于[{2}]加锁，请沟通后进行解锁\n同时操作可能引起数据异常！", orderNo, _lockedData.OperCode, _lockedData.LockedTime);
                }
                else
                {
                    result.Tag = string.Format("订单[{0}]已于[{1}]加锁，请先解锁后再操作", orderNo, _lockedData.LockedTime);
                }

                return result;
            }

            return result;
        }

        /// <summary>
        /// 清除锁定的单据
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> CleanLocked()
        {
            SaleOrderDao _dao = new SaleOrderDao();
            SQLResult<bool> result = new SQLResult<bool>();

            return _dao.CleanLocked();
        }

        /// <summary>
        /// 订单取消结帐
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> Chargeback(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            return result;
        }



        /// <summary>
        /// 创建新单
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="_prefix"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> CreateInitOrder(SaleOrderData _order = null, string _prefix = null)
        {
            // Fills an order (a new one when none is given) with a fresh GUID id in the
            // 32-hex-digit "N" form, the next order number behind the optional prefix, and the
            // tenant, branch and time data from CreateInitOrderBase. A null prefix concatenates as
            // an empty string.
            if (_order == null)
            {
                _order = new SaleOrderData();
            }

            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>() { Data = _order };

            SaleOrderProxy _saleOrderProxy = new SaleOrderProxy();
            // Drawing the number advances BillMaxNo and LastBillNo, so each call uses up a serial
            // even if the order is never saved.
            SQLResult<string> _orderNoResult = _saleOrderProxy.SelectNextOrderNo();
            if (!string.IsNullOrEmpty(_orderNoResult.ErrMessage))
            {
                result.ErrMessage = _orderNoResult.ErrMessage;
                return result;
            }

            // Action "new" makes Save insert rather than update, even though OrderId is now filled
            // in.
            _order.AuxData.Action = "new";
            _order.OrderId = Guid.NewGuid().ToString("N");
            _order.OrderNo = _prefix + _orderNoResult.Data;

            SQLResult<SaleOrderData> _initResult = this.CreateInitOrderBase(_order);
            if (!string.IsNullOrEmpty(_initResult.ErrMessage))
            {
                result.ErrMessage = _initResult.ErrMessage;
                return result;
            }

            return result;
        }

        /// <summary>
        /// 创建单据的基础数据，主要是公共数据
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> CreateInitOrderBase(SaleOrderData _order)
        {
            // Stamps tenant, branch, business date and time segment from the current login and
            // working session, replaces any sales person with an empty one, and sets CreateTime
            // and UpdateTime to now in yyyy-MM-dd HH:mm:ss, the form ReTakeOrder later parses.
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {
                _order.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _order.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                _order.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                _order.BillDate = SysEnvironment.WorkTime;
                _order.TimeSegment = SysEnvironment.WorkTimeSegment;
                _order.SaleManData = new LocalMode.BaseInfo.SaleMan.SaleManData();
                _order.OperatorData = SysEnvironment.LoginData.OperatorData;
                _order.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                _order.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                result.Data = _order;
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("error from SaleOrderProxy.CreateInitOrderBase(),原因:{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Builds a sale line from catalog data through SaleOrderTool and records the catalog
        /// retail price as OriginalPrice, the baseline that DiscountItem_Scan compares with
        /// SalePrice.
        /// </summary>
        public SQLResult<SaleItemData> CreateSaleItem(SaleOrderData _saleOrderData,ItemData _itemData)
        {
            SaleItemData saleItem = SaleOrderTool.CreateSaleItemData(_itemData);
            saleItem.OriginalPrice = _itemData.PriceData.RetailPrice;

            return new SQLResult<SaleItemData>() { Data=saleItem};
        }

        public SQLResult<SaleItemData> UpdateItemProgressState(SaleItemData _saleItemData)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.UpdateItemProgressState(_saleItemData);
        }

        public SQLResult<SaleItemData> UpdateItemListProgressState(string _orderNo, SaleItemProgressStatus _srcState, SaleItemProgressStatus _newState)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.UpdateItemListProgressState(_orderNo, _srcState, _newState);
        }

        public SQLResult<SaleOrderData> UpdateOrderProgressState(SaleOrderData _saleOrderData, SaleItemProgressStatus _whereState)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.UpdateOrderProgressState(_saleOrderData, _whereState);
        }

        public SQLResult<SaleOrderData> UpdateState(SaleOrderData _saleOrderData)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.UpdateState(_saleOrderData);
        }
        
        /// <summary>
        /// Marked obsolete with the error flag set, so any call to it fails to compile.
        /// </summary>
        [Obsolete("由于存在附加费，所以不能单纯的直接加菜", true)]
        public SQLResult<SaleOrderData> AddItems(SaleOrderData _saleOrderData)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.AddItems(_saleOrderData);
        }

        public SQLResult<SaleOrderData> TransferOrderItems(SaleOrderData _fromOrder, SaleOrderData _toOrder)
        {
            SaleOrderDao _dao = new SaleOrderDao();
            return _dao.TransferOrderItems(_fromOrder, _toOrder);
        }

        /// <summary>
        /// For Scan, Mobile and ELM orders a source-specific step runs first, and an error from it
        /// cancels the local return; the helpers for these sources return an empty result, so the
        /// local DAO.ReturnOrder runs for every source unless a helper reports an error.
        /// </summary>
        public SQLResult<SaleOrderData> ReturnOrder(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            switch (_saleOrderData.FromType)
            {
                case OrderFromType.Scan:
                    result = this.ReturnOrder_Scan(_saleOrderData);
                    break;
                case OrderFromType.Mobile:
                    result = this.ReturnOrder_MeiTuan(_saleOrderData);
                    break;
                case OrderFromType.ELM:
                    result = this.ReturnOrder_ELM(_saleOrderData);
                    break;
            }

            if (string.IsNullOrEmpty(result.ErrMessage))
            {
                SaleOrderDao _dao = new SaleOrderDao();
                result = _dao.ReturnOrder(_saleOrderData);
            }

            return result;
        }

        /// <summary>
        /// Applies a single-item return in four stages: a source-specific update (Scan pushes to
        /// the mobile server and aborts on failure, Mobile and ELM call helpers that do nothing,
        /// all other sources update locally), promotion recalculation at the current date and time,
        /// a rewrite of the whole order through UpdateSaleOrderData, and a return-log entry. The
        /// UpdateSaleOrderData result is what the caller gets; the log insert does not affect it.
        /// </summary>
        public SQLResult<SaleOrderData> ReturnItem(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            switch (_saleOrderData.FromType)
            {
                case OrderFromType.Scan:
                    result = this.ReturnItem_Scan(_saleOrderData, _saleItemData);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        return result;
                    }
                    break;
                case OrderFromType.Mobile:
                    this.ReturnItem_MeiTuan(_saleOrderData, _saleItemData);
                    break;
                case OrderFromType.ELM:
                    this.ReturnItem_ELM(_saleOrderData, _saleItemData);
                    break;
                default:
                    this.Update(_saleOrderData);
                    break;
            }

            ReferParameter referParameter = new ReferParameter();
            referParameter.WorkDate = DateTime.Now.ToString("yyyy-MM-dd");
            referParameter.WorkTime = DateTime.Now.ToString("HH:mm:ss");
            // Promotions are recalculated after the item change and before saving, so the saved
            // order reflects the returned item.
            this.CalculatePromotion(_saleOrderData, referParameter);

            SQLResult<SaleOrderData> _updateSaleOrderDataResult = UpdateSaleOrderData(_saleOrderData);

            //日志替换部分
            List<ReturnItemData> returnItemDataList = new List<ReturnItemData>();

            ReturnItemData returnItemData = new ReturnItemData();
            returnItemData.BillNo = _saleOrderData.OrderNo;
            returnItemData.TenantId = _saleOrderData.TenantId;
            returnItemData.BranchId = _saleOrderData.BranchId;
            returnItemData.ItemId = _saleItemData.ItemId;
            returnItemData.ItemName = _saleItemData.ItemName;
            returnItemData.UnitName = _saleItemData.UnitName;
            returnItemData.Price = _saleItemData.SalePrice;
            // A ReturnSaleQty of zero is logged as one unit; a ReturnSaleQty of 3 is logged as 3.
            returnItemData.Quantity = (_saleItemData.ReturnSaleQty == 0) ? 1 : _saleItemData.ReturnSaleQty;
            returnItemData.OperDate = SysEnvironment.WorkTime;
            returnItemData.Reason = "单品退菜";
            // The log entry is written with IsPaid "N", Flag 1 and status Add, stamped with the
            // working session time rather than the clock.
            returnItemData.IsPaid = "N";
            returnItemData.Flag = 1;
            returnItemData.DataStatus = ReturnItemDataStatus.Add;
            returnItemDataList.Add(returnItemData);
            new ReturnItemProxy().InsertList(returnItemDataList);

            //日志替换完成

            return _updateSaleOrderDataResult;
        }

        public SQLResult<SaleOrderData> AddPremium(SaleOrderData _saleOrderData)
        {
            PremiumProxy _proxy = new PremiumProxy();
            return _proxy.AddPremium(_saleOrderData);
        }

        /// <summary>
        /// Only Scan orders produce a filled result, after every item line is sent to the mobile
        /// server together with the order; Mobile and ELM orders are left as they are, and other
        /// sources are saved locally through Update.
        /// </summary>
        public SQLResult<SaleOrderData> DiscountOrder(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            switch (_saleOrderData.FromType)
            {
                case OrderFromType.Scan:
                    result = this.DiscountOrder_Scan(_saleOrderData);
                    break;
                case OrderFromType.Mobile:
                    break;
                case OrderFromType.ELM:
                    break;
                default:
                    this.Update(_saleOrderData);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only Scan orders are acted on; for every other source the result comes back empty and
        /// nothing is saved.
        /// </summary>
        public SQLResult<SaleOrderData> DiscountItem(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            switch (_saleOrderData.FromType)
            {
                case OrderFromType.Scan:
                    result = this.DiscountItem_Scan(_saleOrderData, _saleItemData);
                    break;
                case OrderFromType.Web:
                    break;
                case OrderFromType.Mobile:
                    break;
                case OrderFromType.ELM:
                    break;
            }

            return result;
        }

        /// <summary>
        /// 整单赠送操作
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> RewardItem(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            // Scan sends the gift to the mobile server; Mobile and ELM return an empty result. For
            // any other source, each local line matching RowNo, OrderNo and BranchId takes the
            // caller's DiscountType and SalePrice, and the whole order is saved through Update.
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            switch (_saleOrderData.FromType)
            {
                case OrderFromType.Scan:
                    result = this.RewardItem_Scan(_saleOrderData, _saleItemData);
                    break;
                case OrderFromType.Mobile:
                    break;
                case OrderFromType.ELM:
                    break;
                default:
                    foreach (SaleItemData _item in _saleOrderData.ItemList)
                    {
                        if (_item.RowNo == _saleItemData.RowNo
                            && _item.OrderNo == _saleItemData.OrderNo
                            && _item.BranchId == _saleItemData.BranchId)
                        {
                            _item.DiscountType = _saleItemData.DiscountType;
                            _item.SalePrice = _saleItemData.SalePrice;
                        }
                    }
                    result = this.Update(_saleOrderData);
                    break;
            }

            return result;
        }


        /// <summary>
        /// 撤销整单赠送操作
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> CancelRewardItem(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            // Reverses RewardItem with the same line match for non-takeaway sources, copying
            // DiscountReason and DiscountRate as well, so all four discount fields take the
            // caller's values before the order is saved.
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            switch (_saleOrderData.FromType)
            {
                case OrderFromType.Scan:
                    result = this.CancelRewardItem_Scan(_saleOrderData, _saleItemData);
                    break;
                case OrderFromType.Mobile:
                    break;
                case OrderFromType.ELM:
                    break;
                default:
                    foreach (SaleItemData _item in _saleOrderData.ItemList)
                    {
                        if (_item.RowNo == _saleItemData.RowNo
                            && _item.OrderNo == _saleItemData.OrderNo
                            && _item.BranchId == _saleItemData.BranchId)
                        {
                            _item.DiscountReason = _saleItemData.DiscountReason;
                            _item.DiscountType = _saleItemData.DiscountType;
                            _item.SalePrice = _saleItemData.SalePrice;
                            _item.DiscountRate = _saleItemData.DiscountRate;
                        }
                    }
                    result = this.Update(_saleOrderData);
                    break;
            }

            return result;
        }

        #region 离线订单

        /// <summary>
        /// Has three outcomes: a proxy error is passed through, a found record is converted to
        /// SaleOrderData, and a missing record becomes an error naming the bill number.
        /// </summary>
        public SQLResult<SaleOrderData> SelectOfflineById(OfflineOrderQuery _offlineOrderQuery)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            SaleOrderDao _dao = new SaleOrderDao();
            OfflineOrderProxy _proxy = new OfflineOrderProxy();

            SQLResult<OfflineOrderData> _result = _proxy.SelectById(_offlineOrderQuery);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                result.ErrMessage = _result.ErrMessage;
            }
            else if (_result.Data != null)
            {
                result.Data = this.ConvertToSaleOrder(_result.Data);
            }
            else
            {
                result.ErrMessage = string.Format("未找到订单[{0}]的离线数据", _offlineOrderQuery.BillNo);
            }

            return result;
        }

        /// <summary>
        /// Converts the proxy's list only when no error came back; otherwise Data stays null and
        /// ErrMessage carries the proxy's message.
        /// </summary>
        public SQLResult<List<SaleOrderData>> SelectOffline(OfflineOrderQuery _offlineOrderQuery)
        {
            SQLResult<List<SaleOrderData>> result = new SQLResult<List<SaleOrderData>>();
            SaleOrderDao _dao = new SaleOrderDao();
            OfflineOrderProxy _proxy = new OfflineOrderProxy();

            SQLResult<List<OfflineOrderData>> _result = _proxy.Select(_offlineOrderQuery);
            result.ErrMessage = _result.ErrMessage;
            if (string.IsNullOrEmpty(_result.ErrMessage))
            {
                result.Data = this.ConvertToSaleOrderList(_result.Data);
            }

            return result;
        }

        /// <summary>
        /// Completed orders of takeaway sources are read through the same pagers as live ones, with
        /// StateValues "Finished"; other sources page the local offline table and convert each
        /// record. The defaults set first survive only on the default path's error branch, since
        /// the takeaway paths replace the whole result object.
        /// </summary>
        public PaginationResult<List<SaleOrderData>> SelectPageOffline(OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<SaleOrderData>> result = new PaginationResult<List<SaleOrderData>>();
            result.PageIndex = _pageIndex;
            result.PageSize = _pageSize;
            result.RecNum = 0;
            result.PageCount = 1;


            switch (_offlineOrderQuery.FromType)
            {
                case OrderFromType.Mobile:
                    result = this.SelectPageFinish_MeiTuan(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;

                case OrderFromType.ELM:
                    result = this.SelectPageFinish_ELM(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                case OrderFromType.CandaoMeituan:
                case OrderFromType.CandaoDouyin:
                case OrderFromType.KLGDouyin:
                case OrderFromType.KLGMeituan:
                case OrderFromType.ErcanWm:
                case OrderFromType.EleWm:
                    result = this.SelectPageFinish_CandaoMeituan(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;

                default:
                    SaleOrderDao _dao = new SaleOrderDao();
                    OfflineOrderProxy _proxy = new OfflineOrderProxy();
                    PaginationResult<List<OfflineOrderData>> _result = _proxy.SelectPage(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    result.ErrMessage = _result.ErrMessage;
                    if (string.IsNullOrEmpty(_result.ErrMessage))
                    {
                        result.Data = this.ConvertToSaleOrderList(_result.Data);
                        result.RecNum = _result.RecNum;
                        result.PageCount = _result.PageCount;
                        result.PageIndex = _result.PageIndex;
                        result.PageSize = _result.PageSize;
                    }
                    break;

            }

            // A PageSize of 0 left by any path is replaced with 7, e.g. an error page whose
            // PageSize was never filled still reports 7.
            if (result.PageSize == 0)
                result.PageSize = 7;
            return result;
        }

        public SQLResult<int> SelectOfflineCount(OfflineOrderQuery _offlineOrderQuery)
        {
            OfflineOrderProxy _proxy = new OfflineOrderProxy();
            return _proxy.SelectCount(_offlineOrderQuery);
        }

        /// <summary>
        /// Writes a checked-out order to the offline table. A sale entered from a Pad is refused
        /// with an error if DataSyncProxy cannot reach the main register. An exception in that
        /// check is only logged and the save continues, and in that case OperatorData is not
        /// restamped with the current login.
        /// </summary>
        public SQLResult<SaleOrderData> SaveToOffline(SaleOrderData _saleOrderData, bool noupload=false)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            SaleOrderDao _dao = new SaleOrderDao();


            try
            {
                if (_saleOrderData.SaleType == OrderType.Sale
                    && _saleOrderData.FromType == OrderFromType.Pad)
                {
                    if (!DataSyncProxy.TryConnect())
                    {
                        result.ErrMessage = "连接主收银失败";
                        return result;
                    }
                }

                // The order is saved under the logged-in operator, replacing the operator it
                // carried before.
                _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("结账保存离线表时，主副收银同步异常:{0}{1}", ex.Message, ex.StackTrace));
            }

            return _dao.SaveToOffline(_saleOrderData,noupload);
        }

        #endregion

        /// <summary>
        /// Delegates to AOP.Promotion.Calculator; ReturnItem calls it with the current date and
        /// time just before saving the order.
        /// </summary>
        public SQLResult<bool> CalculatePromotion(SaleOrderData _saleOrderData, ReferParameter _referParameters)
        {
            AOP.Promotion.Calculator _calculator = new AOP.Promotion.Calculator();
            return _calculator.Calculate(_saleOrderData, _referParameters);
        }

        /// <summary>
        /// Fetches the attach properties that ItemDao.AttachProperties loads for the fixed ItemId
        /// set below in the current tenant and branch. Data stays null, not an empty list, when
        /// none are found.
        /// </summary>
        public SQLResult<List<AttachPropertyData>> SelectPublicAttach()
        {
            SQLResult<List<AttachPropertyData>> result = new SQLResult<List<AttachPropertyData>>();
            try
            {
                ItemDao itemDao = new ItemDao();
                ItemData itemData = new ItemData();
                itemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                itemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                itemData.ItemId = 999999999999;

                // AttachProperties fills AttachPropertyList on the ItemData passed in, which is
                // why the list is read from itemData afterwards; null is passed for the other two
                // arguments.
                itemDao.AttachProperties(null, itemData, null);
                if (itemData.AttachPropertyList != null && itemData.AttachPropertyList.Count > 0)
                {
                    result.Data = itemData.AttachPropertyList;
                }
            }
            catch (Exception exp)
            {
                result.ErrMessage = string.Format("error from SaleOrderDao.SelectPublicAttach():{0}", exp.Message);
            }
            return result;
        }

        /// <summary>
        /// Forwards to the local DAO; nothing is returned, so the caller learns of no failure.
        /// </summary>
        public void DeleteWctUnReceiveOrder()
        {
            new LocalDAL.Sale.SaleOrder.SaleOrderDao().DeleteWctUnReceiveOrder();
        }

        #region 测试部分
        /// <summary>
        /// 测试备用方法，用于打印，退款、小票等功能
        /// </summary>
        /// <returns></returns>
        public SaleOrderData TestSaleOrderData()
        {
            // Builds a fixed order for print and receipt checks: five lines (two short names in
            // category 1, one medium name, two long names in category 2), four pay lines of 13.5
            // each, and member and customer blocks. SaleAmount is fixed at 27 and does not follow
            // from the lines, whose quantities are random.
            SaleOrderData testorder = new SaleOrderData();
            testorder.OrderNo = "TEST888021903181123070001";
            testorder.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            testorder.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            testorder.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
            testorder.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            testorder.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            testorder.SaleAmount = 27;
            testorder.CardNo = "A1";
            testorder.DiscountRate = 100;
            testorder.DiscountType = DiscountType.NoDiscount;
            testorder.ConsumerCount = 7;
            testorder.SaleType = OrderType.Sale;
            testorder.FromType = OrderFromType.SmartPos;
            testorder.State = OrderState.Billing;
            testorder.PayState = OrderPayState.AllPay;
            testorder.DeskList = new List<DeskData>();


            MemberData memberdata = new MemberData();
            memberdata.MemberId = 10086;
            memberdata.MemberCode = "10086";
            memberdata.MemberName = "10086";
            ConsumeInfoData ConsumeInfoData = new ConsumeInfoData();
            ConsumeInfoData.DiscountRate = 80;
            memberdata.CurrentConsumeInfoData = ConsumeInfoData;

            memberdata.RemainScore = 999;
            memberdata.RemainAmount = 999;

            MemberTypeData memberType = new MemberTypeData();
            memberType.MemberTypeName = "金卡";


            memberdata.MemberTypeData = memberType;
            memberdata.MemberTypeData.IsSaving = "1";
            testorder.MemberInfo = memberdata;


            UserData _userdata = new UserData();
            _userdata = SysEnvironment.LoginData.OperatorData;
            testorder.OperatorData = _userdata;
            testorder.Memo = "测试打印数据，金额数据不一定准确";

            OrderCustomerData _customOrderData = new OrderCustomerData();
            _customOrderData.CustomerName = "示例云餐饮";
            _customOrderData.Telephone = "12345678910";
            testorder.CustomerInfo = _customOrderData;
            testorder.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            testorder.EndBillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            testorder.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            testorder.SourceBillNo = "TEST888021903181123070000";
            testorder.ReturnReason = "测试退款数据";
            // State and PayState are set a second time here, so the test order ends in PayOver.
            testorder.State = OrderState.PayOver;
            testorder.PayState = OrderPayState.AllPay;
            testorder.ItemList = new List<SaleItemData>();
            for (int i = 0; i < 2; i++)
            {
                testorder.ItemList.Add(this.TestSaleItemData("鸡蛋炒饭", 1));
            }
            testorder.ItemList.Add(this.TestSaleItemData("十位自定义测试菜品名", 1));
            for (int i = 0; i < 2; i++)
            {
                testorder.ItemList.Add(this.TestSaleItemData("示例专供特长菜品名的菜品-煎炒蒸煮烤-自定义测试菜品", 2));
            }
            testorder.PayList = new List<PayItemData>();
            testorder.PayList.Add(this.TestPayItemData("示例Pay微信支付"));
            testorder.PayList.Add(this.TestPayItemData("示例Pay支付宝支付"));
            testorder.PayList.Add(this.TestPayItemData("储值卡"));
            testorder.PayList.Add(this.TestPayItemData("现金"));
            return testorder;
        }

        /// <summary>
        /// Returns one sale line priced 12 against a retail price of 15, with a random quantity
        /// from 1 to 9 because Random.Next excludes its upper bound; SaleAmount is 12 times that
        /// quantity, e.g. 4 units give 48. The categoryId picks the category name: 1, 2 and -1 each
        /// have their own, and any other value gets the default.
        /// </summary>
        public SaleItemData TestSaleItemData(string itemName = "鸡蛋炒饭", int categoryId = 1)
        {
            SaleItemData item = new SaleItemData();

            item.RowNo = 0;
            item.ServerRowNo = 0;

            ItemData itemdata = new ItemData();


            itemdata.ItemId = 1;
            itemdata.ItemCode = "1002";
            itemdata.ItemName = itemName;
            itemdata.CategoryId = categoryId;

            switch (categoryId)
            {
                case 1:
                    itemdata.CategoryName = "小炒";
                    break;
                case 2:
                    itemdata.CategoryName = "用于测试的很长很长的长菜品类别";
                    break;
                case -1:
                    itemdata.CategoryName = "临时菜";
                    break;
                default:
                    itemdata.CategoryName = "默认类别";
                    break;
            }


            ItemPriceData _priceData = new ItemPriceData();
            _priceData.RetailPrice = 15;
            itemdata.PriceData = _priceData;
            item.ItemData = itemdata;

            Random _rand = new Random();
            item.SaleQuantity = _rand.Next(1, 10);
            item.DiscountType = DiscountType.SingleItemDiscount;
            item.Memo = "单品折扣";
            item.ActionType = SeleItemActionType.Normal;
            item.SalePrice = 12;
            item.SaleAmount = item.SalePrice * item.SaleQuantity;
            item.UnitName = "碟";

            List<AttachPropertyItemData> _detailList = new List<AttachPropertyItemData>();
            // Each loop runs once with i = 0, giving one taste entry and one condiment entry at
            // price 0 and quantity 1; raising the bound adds entries with rising price and
            // quantity.
            for (int i = 0; i < 1; i++)
            {
                AttachPropertyItemData _attachItem = new AttachPropertyItemData();
                _attachItem.PropertyCode = "taste";
                _attachItem.PropertyItemName = "口味" + i.ToString();
                _attachItem.Price = i;
                _attachItem.Quantity = i + 1;
                _detailList.Add(_attachItem);
            }

            for (int i = 0; i < 1; i++)
            {
                AttachPropertyItemData _attachItem = new AttachPropertyItemData();
                _attachItem.PropertyCode = "condiments";
                _attachItem.PropertyItemName = "加料" + i.ToString();
                _attachItem.Price = i;
                _attachItem.Quantity = i + 1;
                _detailList.Add(_attachItem);
            }

            // A spec entry priced 15 with quantity 1 is appended after the taste and condiment
            // entries.
            AttachPropertyItemData _detailItem = new AttachPropertyItemData();

            _detailItem.PropertyCode = "spec";
            _detailItem.PropertyItemName = "规格";
            _detailItem.Price = 15;
            _detailItem.Quantity = 1;

            _detailList.Add(_detailItem);

            item.AttachPropertyItemList = _detailList;
            item.TPPaidMeg = "";
            return item;
        }

        public PayItemData TestPayItemData(string _payModeName = "现金")
        {
            // Each test pay line has amount 13.5, mode code CASH and currency rate 1; only the
            // display name follows the argument.
            PayItemData pay = new PayItemData() { RowNo = 1, PayId = 1, PayAmount = 13.5M, PayCardNo = "", PayScore = 0, PayOrderNo = "", Memo = "测试支付备注" };

            PayModeData payModeData = new PayModeData();
            payModeData.CurrencyId = 1;
            payModeData.CurrencyRate = 1M;
            payModeData.PayModeCode = "CASH";
            payModeData.PayModeName = _payModeName;
            payModeData.CurrencyName = "人民币";

            pay.PayMode = payModeData;
            return pay;
        }
        #endregion


        #region 初始化数据

        /// <summary>
        /// Adds the pay modes for the query's Action under "PayMode". For "trade-search" an entry
        /// with PayModeId -1 is put first as the "all" choice of the filter. Returns false only
        /// when the pay-mode query fails, leaving "PayMode" out of the dictionary.
        /// </summary>
        private bool LoadInitData_PayMode(SaleOrderQuery _saleOrderQuery, SQLResult<Dictionary<string, object>> _result)
        {
            PayModeProxy _payModeProxy = new PayModeProxy();
            PayModeQuery _payModeQuery = new PayModeQuery();
            _payModeQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _payModeQuery.Action = _saleOrderQuery.Action;

            SQLResult<List<PayModeData>> _payModeResult = _payModeProxy.Select(_payModeQuery);
            if (!string.IsNullOrEmpty(_payModeResult.ErrMessage))
            {
                _result.ErrMessage = _payModeResult.ErrMessage;
                return false;
            }

            if (_saleOrderQuery.Action == "trade-search")
            {
                PayModeData _allPayMode = new PayModeData();
                _allPayMode.PayModeName = "全部";
                _allPayMode.PayModeId = -1;
                _payModeResult.Data.Insert(0, _allPayMode);
            }

            _result.Data.Add("PayMode", _payModeResult.Data);
            return string.IsNullOrEmpty(_result.ErrMessage);
        }

        /// <summary>
        /// Adds the source list under "Source" with an "all" entry of value "-1" at index 0; this
        /// loader cannot fail.
        /// </summary>
        private bool LoadInitData_Source(SaleOrderQuery _saleOrderQuery, SQLResult<Dictionary<string, object>> _result)
        {
            List<ComItemData> _sourceList = SaleOrderTool.GetFromTypeList();
            ComItemData _allItem = new ComItemData();
            _allItem.Text = "全部";
            _allItem.Value = "-1";
            _sourceList.Insert(0, _allItem);

            _result.Data.Add("Source", _sourceList);
            return true;
        }

        /// <summary>
        /// Works like the source loader but for the order-type list, stored under "OrderType" with
        /// the same "-1" entry first.
        /// </summary>
        private bool LoadInitData_OrderType(SaleOrderQuery _saleOrderQuery, SQLResult<Dictionary<string, object>> _result)
        {
            List<ComItemData> _orderTypeList = SaleOrderTool.GetOrderTypeList();
            ComItemData _allItem = new ComItemData();
            _allItem.Text = "全部";
            _allItem.Value = "-1";
            _orderTypeList.Insert(0, _allItem);

            _result.Data.Add("OrderType", _orderTypeList);
            return true;
        }

        /// <summary>
        /// Adds the print-mode list under "PrintMode" without an "all" entry, since this list feeds
        /// a choice rather than a filter.
        /// </summary>
        private bool LoadInitData_PrintMode(SaleOrderQuery _saleOrderQuery, SQLResult<Dictionary<string, object>> _result)
        {
            List<ComItemData> _printModeList = SaleOrderTool.GetPrintModeList();
            _result.Data.Add("PrintMode", _printModeList);
            return true;
        }

        #endregion


        #region 订单数据转换

        /// <summary>
        /// Passes only FromDate, ToDate and OrderNo on to the service; the other query fields are
        /// not used.
        /// </summary>
        private SQLResult<List<SaleOrderData>> GetServerData(SaleOrderQuery _saleOrderQuery)
        {
            SaleOrderService _service = new SaleOrderService();
            return _service.Select(_saleOrderQuery.FromDate, _saleOrderQuery.ToDate, _saleOrderQuery.OrderNo);
        }

        /// <summary>
        /// Reads the offline table one page at a time for the query's date range and tenant, with
        /// Status set to -1, and converts the records; an error is copied to the result, and the
        /// conversion still runs on the page's Data.
        /// </summary>
        private SQLResult<List<SaleOrderData>> GetLocalData(SaleOrderQuery _query, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            SQLResult<List<SaleOrderData>> result = new SQLResult<List<SaleOrderData>>();
            OfflineOrderProxy _proxy = new OfflineOrderProxy();

            OfflineOrderQuery _offlineQuery = new OfflineOrderQuery();
            _offlineQuery.FromDate = _query.FromDate;
            _offlineQuery.ToDate = _query.ToDate;
            _offlineQuery.TenantId = _query.TenantId;
            _offlineQuery.Status = -1;

            PaginationResult<List<OfflineOrderData>> _pageResult = _proxy.SelectPage(_offlineQuery, _pageIndex, _pageSize, _isGetRecCount);
            if (!string.IsNullOrEmpty(_pageResult.ErrMessage))
            {
                result.ErrMessage = _pageResult.ErrMessage;
            }

            result.Data = this.ConvertToSaleOrderList(_pageResult.Data);
            return result;
        }

        /// <summary>
        /// Rebuilds an in-memory order from an offline record: header, operator and member fields
        /// are copied, EndBillDate takes BillDate as well, items and pay lines are converted next,
        /// and the score paid is derived from the pay lines.
        /// </summary>
        public SaleOrderData ConvertToSaleOrder(OfflineOrderData _offlineData)
        {
            SaleOrderData _order = new SaleOrderData();
            _order.OrderId = _offlineData.OrderId.ToString();
            _order.OrderNo = _offlineData.OrderNo;
            _order.ReturnReason = _offlineData.ReturnReason;
            _order.SaleAmount = _offlineData.SaleAmount;
            _order.SaleType = _offlineData.SaleType;
            _order.SourceBillNo = _offlineData.SourceOrderNo;
            _order.TenantCode = _offlineData.TenantCode;
            _order.TenantId = _offlineData.TenantId;
            _order.TenantName = _offlineData.TenantName;
            _order.UpdateTime = _offlineData.UpdateTime;
            _order.OperatorData.ClientCode = _offlineData.ClientCode;
            _order.OperatorData.UserCode = _offlineData.OperaterCode;
            _order.OperatorData.UserName = _offlineData.OperaterName;
            _order.Memo = _offlineData.Memo;
            _order.MemberId = _offlineData.MemberId;

            _order.MemberInfo = new MemberData();
            _order.MemberInfo.MemberCode = _offlineData.MemberCode;
            _order.MemberInfo.MemberId = _offlineData.MemberId;
            _order.MemberInfo.MemberName = _offlineData.MemberName;
            _order.MemberInfo.RemainAmount = _offlineData.RemainSavingAmount;
            _order.MemberInfo.RemainScore = _offlineData.RemainScore;
            _order.MemberInfo.MemberTypeData = new MemberTypeData();
            _order.MemberInfo.MemberTypeData.MemberTypeId = _offlineData.MemberTypeId;
            _order.MemberInfo.MemberTypeData.MemberTypeName = _offlineData.MemberTypeName;
            _order.MemberInfo.MemberTypeData.IsSaving = _offlineData.IsSaving;

            _order.IsDisabled = _offlineData.IsDisabled;
            _order.FromType = _offlineData.FromType;
            _order.DiscountType = _offlineData.DiscountType;
            _order.ConsumerCount = _offlineData.ConsumerCount;
            _order.CardNo = _offlineData.CardNo;
            _order.TakeNo = _offlineData.TakeNo;
            _order.AreaName = _offlineData.AreaName;
            _order.BranchId = _offlineData.BranchId;
            _order.BranchCode = _offlineData.BranchCode;
            _order.BillDate = _offlineData.BillDate;
            _order.EndBillDate = _offlineData.BillDate;
            _order.CreateTime = _offlineData.CreateTime;
            _order.ReturnInfoList = _offlineData.ReturnInfoList;
            _order.UploadStatus = _offlineData.UploadStatus;
            _order.OrderDeliverType = _offlineData.OrderDeliverType;

            this.ConvertToSaleItemList(_order, _offlineData.ItemList);
            this.ConvertToPayList(_order, _offlineData.PayList);

            // Sums the pay lines whose mode code is "SCO" and, for sales only, stores the ceiling
            // as the member's consumed score, e.g. 12.3 paid this way gives 13; refunds and orders
            // without such lines leave ConsumeScore as it was.
            decimal _scoreAmount = _order.PayList.Where(f => f.PayMode.PayModeCode == "SCO").Sum(f => f.PayAmount);
            if (_order.SaleType == OrderType.Sale && _scoreAmount > 0)
            {
                _order.MemberInfo.CurrentConsumeInfoData.ConsumeScore = (int)Math.Ceiling(_scoreAmount);
            }

            return _order;
        }

        /// <summary>
        /// Converts the records in order; a null list makes the foreach throw a
        /// NullReferenceException.
        /// </summary>
        private List<SaleOrderData> ConvertToSaleOrderList(List<OfflineOrderData> _offlineList)
        {
            List<SaleOrderData> _orderList = new List<SaleOrderData>();
            foreach (OfflineOrderData _offlineData in _offlineList)
            {
                SaleOrderData _order = this.ConvertToSaleOrder(_offlineData);
                _orderList.Add(_order);
            }
            return _orderList;
        }

        /// <summary>
        /// Copies each offline pay line into a new PayItemData appended to the order's PayList.
        /// UpdateTime is assigned twice, so the record's UpdateTime wins over its CreateTime.
        /// </summary>
        private void ConvertToPayList(SaleOrderData _saleOrderData, List<OfflinePayItemData> _offlinePayList)
        {
            foreach (OfflinePayItemData _offlinePay in _offlinePayList)
            {
                PayItemData _pay = new PayItemData();
                _pay.BranchCode = _offlinePay.BranchCode;
                _pay.BranchId = _offlinePay.BranchId;
                _pay.UpdateTime = _offlinePay.CreateTime;
                _pay.PayMode.CurrencyId = _offlinePay.CurrencyId;
                _pay.Memo = _offlinePay.Memo;
                _pay.OrderId = _offlinePay.OrderId;
                _pay.OrderNo = _offlinePay.OrderNo;
                _pay.PayAction = _offlinePay.PayAction;
                _pay.PayAmount = _offlinePay.PayAmount;
                _pay.PayCardNo = _offlinePay.PayCardNo;
                _pay.PayQrCode = _offlinePay.PayQrCode;
                _pay.ReferenceNo = _offlinePay.ReferenceNo;
                _pay.TerminalNo = _offlinePay.TerminalNo;
                _pay.PayId = _offlinePay.PayId;
                _pay.PayMode.CurrencyCode = _offlinePay.CurrencyCode;
                _pay.PayMode.CurrencyName = _offlinePay.CurrencyName;
                _pay.PayMode.CurrencyRate = _offlinePay.CurrencyRate;
                _pay.PayMode.PayModeCode = _offlinePay.PayModeCode;
                _pay.PayMode.PayModeId = _offlinePay.PayModeId;
                _pay.PayMode.PayModeName = _offlinePay.PayModeName;
                _pay.PayOrderNo = _offlinePay.PayOrderNo;
                _pay.PayScore = _offlinePay.PayScore;
                _pay.RowNo = _offlinePay.RowNo;
                _pay.TenantCode = _offlinePay.TenantCode;
                _pay.TenantId = _offlinePay.TenantId;
                _pay.TenantName = _offlinePay.TenantName;
                _pay.UpdateTime = _offlinePay.UpdateTime;
                _saleOrderData.PayList.Add(_pay);
            }
        }

        /// <summary>
        /// Appends the converted lines to the order; child lines go through the same mapper but
        /// have OriginalPrice and SalePrice set to zero, so only the parent line carries a price.
        /// </summary>
        private void ConvertToSaleItemList(SaleOrderData _saleOrderData, List<OfflineSaleItemData> _offlineSaleItemList)
        {
            foreach (OfflineSaleItemData _offlineItem in _offlineSaleItemList)
            {
                SaleItemData _item = ConvertToSaleItem(_offlineItem);
                if (_offlineItem.ChildItems != null && _offlineItem.ChildItems.Count > 0)
                {
                    _item.ChildItems = new List<SaleItemData>();
                    foreach (OfflineSaleItemData _offlineChild in _offlineItem.ChildItems)
                    {
                        SaleItemData _child = ConvertToSaleItem(_offlineChild);
                        _child.OriginalPrice = 0;
                        _child.SalePrice = 0;
                        _item.ChildItems.Add(_child);
                    }
                }
                _saleOrderData.ItemList.Add(_item);
            }
        }

        /// <summary>
        /// Maps one offline line to a SaleItemData with a new ItemData whose retail price is the
        /// stored OriginalPrice; the price fields are then rebuilt as traced below.
        /// </summary>
        private static SaleItemData ConvertToSaleItem(OfflineSaleItemData _oitem)
        {
            SaleItemData _item = new SaleItemData();
            _item.RowNo = _oitem.RowNo;
            _item.ParentNo = _oitem.ParentNo;
            _item.OrderNo = _oitem.OrderNo;
            _item.OriginalPrice = _oitem.OriginalPrice;
            _item.ItemId = _oitem.ItemId;

            ItemData _itemData = new ItemData();
            _itemData.ItemId = _oitem.ItemId;
            _itemData.ItemCode = _oitem.ItemCode;
            _itemData.ItemName = _oitem.ItemName;
            _itemData.UnitName = _oitem.UnitName;
            _itemData.PriceData = new ItemPriceData() { RetailPrice = _oitem.OriginalPrice };
            _itemData.CategoryId = _oitem.CategoryId;
            _itemData.CategoryName = _oitem.CategoryName;
            // An ItemId of -1 forces CategoryId -1 and ItemCode "-1", matching the -1 category
            // case in TestSaleItemData.
            if (_itemData.ItemId == -1)
            {
                _itemData.CategoryId = -1;
                _itemData.ItemCode = "-1";
            }
            // A print option object is created only if the new ItemData does not already carry
            // one, before the printer number and label flag are copied into it.
            if (_itemData.PrintOptionData == null)
            {
                _itemData.PrintOptionData = new ItemOptionPrintData();
            }
            _itemData.PrintOptionData.PrinterNo = _oitem.PrinterNo;
            _itemData.PrintOptionData.LabelPrintOpened = _oitem.LabelPrint;
            _item.ItemData = _itemData;

            _item.Memo = _oitem.Memo;
            _item.AttachPropertyItemList = _oitem.AttachPropertyItemList;
            _item.AttachPropertyJson = _oitem.AttachPropertyJson;
            _item.DiscountReason = _oitem.DiscountReason;
            _item.DiscountType = _oitem.DiscountType;
            _item.SaleQuantity = _oitem.SaleQuantity;
            _item.ReturnSaleQty = _oitem.ReturnSaleQty;
            _item.PromotionID = _oitem.PromotionID;
            _item.PromotionName = _oitem.PromotionName;
            // DiscountRate is the stored SalePrice as a percentage of OriginalPrice plus
            // OriginalSpecPrice, e.g. 12 against 15 plus 0 gives 80; when that sum is zero or less
            // the rate keeps its default and no division happens.
            if (_item.OriginalPrice + _item.OriginalSpecPrice > 0)
            {
                _item.DiscountRate = _oitem.SalePrice / (_item.OriginalPrice + _item.OriginalSpecPrice) * 100;
            }
            // SpecPrice is subtracted from the stored SalePrice to give the line's SalePrice.
            _item.SalePrice = _oitem.SalePrice - _item.SpecPrice;
            // SaleAmount and OriginalAmount are overwritten with the stored SaleMoney only when
            // price times quantity disagrees with it, e.g. 12 times 2 against a stored 20 sets
            // both to 20; when they agree the amounts stay as SaleItemData provides them.
            if (_item.SalePrice * _item.SaleQuantity != _oitem.SaleMoney)
            {
                _item.SaleAmount = _oitem.SaleMoney;
                _item.OriginalAmount = _oitem.SaleMoney;
            }
            _item.ReturnQuantity = (decimal)_oitem.ReturnQuantity;
            _item.sxid = _oitem.sxid;
            _item.FromType = _oitem.FromType;
            _item.OperCode = _oitem.OperCode;
            _item.CreateTime = _oitem.CreateTime;
            return _item;
        }

        /// <summary>
        /// Builds an offline refund record from the given order, drawing a new number from
        /// SelectNextOrderNo, which advances the stored counters. SourceOrderNo is first set from
        /// OrderNo and later overwritten from SourceBillNo, so the latter is what the record keeps.
        /// </summary>
        private OfflineOrderData ConvertToOfflineOrder(SaleOrderData _saleOrderData)
        {
            OfflineOrderData _offlineData = new OfflineOrderData();
            _offlineData.SaleType = OrderType.Refund;

            SQLResult<string> _orderNoResult = this.SelectNextOrderNo();
            _offlineData.OrderNo = _orderNoResult.Data;
            _offlineData.FromType = _saleOrderData.FromType;
            _offlineData.IsPackage = _saleOrderData.IsPackage;
            _offlineData.BillDate = _saleOrderData.BillDate;
            _offlineData.TimeSegment = _saleOrderData.TimeSegment;
            _offlineData.SourceOrderNo = _saleOrderData.OrderNo;
            _offlineData.SaleAmount = _saleOrderData.SaleAmount;
            _offlineData.DiscountType = _saleOrderData.DiscountType;
            _offlineData.CardNo = _saleOrderData.CardNo;
            _offlineData.TakeNo = _saleOrderData.TakeNo;
            _offlineData.ConsumerCount = _saleOrderData.ConsumerCount;
            _offlineData.AreaName = _saleOrderData.AreaName;

            this.ConvertToOfflineSaleItems(_saleOrderData, _offlineData);
            this.ConvertToOfflinePayList(_saleOrderData, _offlineData);

            _offlineData.Memo = _saleOrderData.Memo;
            _offlineData.SourceOrderNo = _saleOrderData.SourceBillNo;
            _offlineData.ReturnReason = _saleOrderData.ReturnReason;
            _offlineData.MemberCode = _saleOrderData.MemberInfo.MemberCode;
            _offlineData.MemberId = _saleOrderData.MemberId;
            _offlineData.OperaterCode = _saleOrderData.OperatorData.UserCode;
            _offlineData.ClientCode = _saleOrderData.OperatorData.ClientCode;
            _offlineData.OrderDeliverType = _saleOrderData.OrderDeliverType;
            return _offlineData;
        }

        private void ConvertToOfflinePayList(SaleOrderData _saleOrderData, OfflineOrderData _offlineOrderData)
        {
            // The copy is a Newtonsoft JSON round trip, so properties are matched by name and any
            // missing from the target type are dropped.
            string _json = JsonConvert.SerializeObject(_saleOrderData.ItemList);
            _offlineOrderData.ItemList = JsonConvert.DeserializeObject<List<OfflineSaleItemData>>(_json);
        }

        private void ConvertToOfflineSaleItems(SaleOrderData _saleOrderData, OfflineOrderData _offlineOrderData)
        {
            string _json = JsonConvert.SerializeObject(_saleOrderData.PayList);
            _offlineOrderData.PayList = JsonConvert.DeserializeObject<List<OfflinePayItemData>>(_json);
        }

        #endregion


        #region 时时点菜消息

        /// <summary>
        /// Fetches the pending mobile bill list from the mobile server; on success the server's
        /// page replaces the empty page prepared first, and on an exception the empty page is
        /// returned with the error message.
        /// </summary>
        private PaginationResult<List<SaleOrderData>> SelectPage_Scan(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<SaleOrderData>> result = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            result.RecNum = 0;
            result.PageCount = 0;
            result.Data = new List<SaleOrderData>();
            try
            {
               MobileProxy proxy = new MobileProxy();
                result = proxy.SelectMobileBills(_saleOrderQuery, _pageIndex, _pageSize);
            }
            catch (Exception exp)
            {
                result.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + exp.Message;
            }


            return result;
        }
        

        /// <summary>
        /// Sends the order and the returned line to the mobile server as JSON objects; a false
        /// reply becomes an error, which makes ReturnItem stop before any local change.
        /// </summary>
        private SQLResult<SaleOrderData> ReturnItem_Scan(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {
                MobileProxy _mobileProxy = new MobileProxy();
                JObject mobileSaleOrderData = _mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                JObject mobileSaleItemData = _mobileProxy.DeConvertSaleItemData(_saleItemData);
                if (!_mobileProxy.MobileBillUpdateItem(mobileSaleOrderData, mobileSaleItemData, false, null))
                {
                    result.ErrMessage = string.Format("error from MobileProxy.ReturnItem_Scan():{0}", "更新手机订单到服务器出错");
                }
            }
            catch (Exception exp)
            {
                result.ErrMessage = string.Format("error from SaleOrderProxy.ReturnItem_Scan():{0}", exp.Message);
            }

            return result;
        }

        private SQLResult<SaleOrderData> ReturnOrder_Scan(SaleOrderData _saleOrderData)
        {
            return new SQLResult<SaleOrderData>();
        }

        /// <summary>
        /// Sends the order together with every item line, so the server receives all line prices in
        /// one call; a false reply or an exception becomes an error.
        /// </summary>
        private SQLResult<SaleOrderData> DiscountOrder_Scan(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {

                MobileProxy _mobileProxy = new MobileProxy();
                JObject mobileSaleOrderData = _mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                List<JObject> mobileSaleItemDatas = new List<JObject>();
                foreach (SaleItemData item in _saleOrderData.ItemList)
                {
                    JObject mobileSaleItemData = _mobileProxy.DeConvertSaleItemData(item);
                    mobileSaleItemDatas.Add(mobileSaleItemData);
                }
                if (!_mobileProxy.MobileBillUpdateItem(mobileSaleOrderData, null, false, mobileSaleItemDatas))
                {
                    result.ErrMessage = string.Format("error from MobileProxy.DiscountOrder_Scan():{0}", "更新手机订单到服务器出错");
                }
            }
            catch (Exception exp)
            {
                result.ErrMessage = string.Format("error from SaleOrderProxy.DiscountOrder_Scan():{0}", exp.Message);
            }

            return result;
        }

        /// <summary>
        /// Classifies the line before sending it: a SalePrice below OriginalPrice marks a
        /// single-item discount (12 against 15), while an equal or higher price marks no discount.
        /// Only after the server accepts does the matching local line, found by RowNo, ServerRowNo,
        /// OrderNo and BranchId, take the new DiscountType; its price is not copied here.
        /// </summary>
        private SQLResult<SaleOrderData> DiscountItem_Scan(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                if (_saleItemData.SalePrice < _saleItemData.OriginalPrice)
                {
                    _saleItemData.DiscountType = DiscountType.SingleItemDiscount;
                }
                else
                {
                    _saleItemData.DiscountType = DiscountType.NoDiscount;
                }

                MobileProxy _mobileProxy = new MobileProxy();
                JObject mobileSaleOrderData = _mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                JObject mobileSaleItemData = _mobileProxy.DeConvertSaleItemData(_saleItemData);

                if (!_mobileProxy.MobileBillUpdateItem(mobileSaleOrderData, mobileSaleItemData, false, null))
                {
                    result.ErrMessage = string.Format("error from MobileProxy.DiscountItem_Scan():{0}", "更新手机订单到服务器出错");
                }
                else
                {
                    foreach (var item in _saleOrderData.ItemList)
                    {
                        if (item.RowNo == _saleItemData.RowNo
                            && item.ServerRowNo == _saleItemData.ServerRowNo
                            && item.OrderNo == _saleItemData.OrderNo
                            && item.BranchId == _saleItemData.BranchId)
                        {
                            item.DiscountType = _saleItemData.DiscountType;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                result.ErrMessage = string.Format("error from SaleOrderProxy.DiscountItem_Scan():{0}", exp.Message);
            }
            return result;
        }

        /// <summary>
        /// Marks the line AllReward, sends it to the server, and on success copies only
        /// DiscountType onto the matching local line.
        /// </summary>
        private SQLResult<SaleOrderData> RewardItem_Scan(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                _saleItemData.DiscountType = DiscountType.AllReward;

                MobileProxy _mobileProxy = new MobileProxy();
                JObject mobileSaleOrderData = _mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                JObject mobileSaleItemData = _mobileProxy.DeConvertSaleItemData(_saleItemData);

                if (!_mobileProxy.MobileBillUpdateItem(mobileSaleOrderData, mobileSaleItemData, false, null))
                {
                    result.ErrMessage = string.Format("error from MobileProxy.RewardItem_Scan():{0}", "更新手机订单到服务器出错");
                }
                else
                {
                    foreach (var item in _saleOrderData.ItemList)
                    {
                        if (item.RowNo == _saleItemData.RowNo
                            && item.ServerRowNo == _saleItemData.ServerRowNo
                            && item.OrderNo == _saleItemData.OrderNo
                            && item.BranchId == _saleItemData.BranchId)
                        {
                            item.DiscountType = _saleItemData.DiscountType;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                result.ErrMessage = string.Format("error from SaleOrderProxy.ReturnItem_Scan():{0}", exp.Message);
            }
            return result;
        }

        /// <summary>
        /// Sets NoDiscount before sending and, on success, copies reason, type, price and rate onto
        /// the matching local line, the same four fields as the default path of CancelRewardItem.
        /// </summary>
        private SQLResult<SaleOrderData> CancelRewardItem_Scan(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();

            try
            {
                _saleItemData.DiscountType = DiscountType.NoDiscount;

                MobileProxy _mobileProxy = new MobileProxy();
                JObject mobileSaleOrderData = _mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                JObject mobileSaleItemData = _mobileProxy.DeConvertSaleItemData(_saleItemData);

                if (!_mobileProxy.MobileBillUpdateItem(mobileSaleOrderData, mobileSaleItemData, false, null))
                {
                    result.ErrMessage = string.Format("error from MobileProxy.CancelRewardItem_Scan():{0}", "更新手机订单到服务器出错");
                }
                else
                {
                    foreach (var item in _saleOrderData.ItemList)
                    {
                        if (item.RowNo == _saleItemData.RowNo
                            && item.ServerRowNo == _saleItemData.ServerRowNo
                            && item.OrderNo == _saleItemData.OrderNo
                            && item.BranchId == _saleItemData.BranchId)
                        {
                            item.DiscountReason = _saleItemData.DiscountReason;
                            item.DiscountType = _saleItemData.DiscountType;
                            item.SalePrice = _saleItemData.SalePrice;
                            item.DiscountRate = _saleItemData.DiscountRate;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                result.ErrMessage = string.Format("error from SaleOrderProxy.CancelRewardItem_Scan():{0}", exp.Message);
            }

            return result;
        }


        #endregion 时时点菜消息


        #region 美团点餐消息
        private SQLResult<SaleOrderData> SelectById_MeiTuan(SaleOrderQuery _saleOrderQuery)
        { 
            return new SQLResult<SaleOrderData>();
        }
        private SQLResult<List<SaleOrderData>> Select_MeiTuan(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<List<SaleOrderData>> result = new SQLResult<List<SaleOrderData>>() { Data = new List<SaleOrderData>() };

            return result;
        }
        /// <summary>
        /// Asks the takeaway proxy for one page of orders in the state decoded from StateValues.
        /// CurrentPage is _pageIndex + 1, so index 0 requests page 1. The proxy result replaces the
        /// empty preset only when it is non-null and error-free; otherwise the empty page is
        /// returned without the proxy's message.
        /// </summary>
        private PaginationResult<List<SaleOrderData>> SelectPage_MeiTuan(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {

            PaginationResult<List<SaleOrderData>> result = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            result.RecNum = 0;
            result.PageCount = 0;
            result.Data = new List<SaleOrderData>();
            try
            {
                TakeawayMtProxy _proxy = new TakeawayMtProxy();
                PagerViewModel _pager = new PagerViewModel() { PageSize = _pageSize, CurrentPage=_pageIndex+1 };
                TakeawayMenuType _state = this.GetMeituanStateValues(_saleOrderQuery.StateValues);
                PaginationResult<List<SaleOrderData>> _result = _proxy.SelectMeituanOrders(_saleOrderQuery, _state, _pager);
                if (_result != null && string.IsNullOrEmpty(_result.ErrMessage))
                {
                    result = _result;
                }
            }
            catch (Exception exp)
            {
                result.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Builds a query for completed orders of the given source, with StateValues "Finished",
        /// PayState MakeNo, member, item and desk data attached and IsAscOrderBy "0", then pages it
        /// through SelectPage_MeiTuan.
        /// </summary>
        private PaginationResult<List<SaleOrderData>> SelectPageFinish_MeiTuan(OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            SaleOrderQuery _query = new SaleOrderQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _query.FromType = _offlineOrderQuery.FromType;
            _query.FromDate = _offlineOrderQuery.FromDate;
            _query.ToDate = _offlineOrderQuery.ToDate;
            _query.StateValues = "Finished";
            _query.PayState = OrderPayState.MakeNo;
            _query.SearchText = _offlineOrderQuery.SearchText;
            _query.IsAttachDesks = "1";
            _query.IsAttachItems = "1";
            _query.IsAttachMemberInfo = "1";
            _query.IsAscOrderBy = "0";

            return this.SelectPage_MeiTuan(_query, _pageIndex, _pageSize, _isGetRecCount);
        }

        private SQLResult<SaleOrderData> ReturnItem_MeiTuan(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            return new SQLResult<SaleOrderData>();
        }

        private SQLResult<SaleOrderData> ReturnOrder_MeiTuan(SaleOrderData _saleOrderData)
        {
            return new SQLResult<SaleOrderData>();
        }

        /// <summary>
        /// Maps StateValues text to a TakeawayMenuType: empty or null gives All, the listed keys
        /// map as shown, and any other value falls back to HangUp. Several keys share a target,
        /// e.g. "all" and "0" give All, "unPay" and "3" give NoNeasPaid, "Finished" and "100" give
        /// Finished. The ELM, WTA and third-party pagers decode their states with it too.
        /// </summary>
        public TakeawayMenuType GetMeituanStateValues(string _currentState)
        {
            if (string.IsNullOrEmpty(_currentState))
            {
                return TakeawayMenuType.All;
            }
            TakeawayMenuType _state = TakeawayMenuType.HangUp;
            switch (_currentState)
            { 
                case "all" :
                    _state = TakeawayMenuType.All;
                    break;
                case "0":
                    _state = TakeawayMenuType.All;
                    break;
                case "unPay":
                    _state = TakeawayMenuType.NoNeasPaid;
                    break;
                case "cancel":
                    _state = TakeawayMenuType.Cancel;
                    break;
                case "3":
                    _state = TakeawayMenuType.NoNeasPaid;
                    break;
                case "15":
                    _state = TakeawayMenuType.WaitingPay;
                    break;
                case "Finished":
                    _state = TakeawayMenuType.Finished;
                    break;
                case "4":
                    _state = TakeawayMenuType.QRCodeOrderUnTake;
                    break;
                case "16":
                    _state = TakeawayMenuType.QRCodeOrderTacked;
                    break;
                case "100":
                    _state = TakeawayMenuType.Finished;
                    break;
            }
            return _state;
        }  

        #endregion 美团点餐消息


        #region 饿了么点餐消息

        private SQLResult<SaleOrderData> SelectById_ELM(SaleOrderQuery _saleOrderQuery)
        {
            return new SQLResult<SaleOrderData>();
        }
        private SQLResult<List<SaleOrderData>> Select_ELM(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<List<SaleOrderData>> result = new SQLResult<List<SaleOrderData>>() { Data = new List<SaleOrderData>() };

            return result;
        }
        /// <summary>
        /// Passes _pageIndex unchanged as CurrentPage and returns whatever the ELM proxy gives,
        /// including its errors.
        /// </summary>
        private PaginationResult<List<SaleOrderData>> SelectPage_ELM(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {

            PaginationResult<List<SaleOrderData>> result = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            result.RecNum = 0;
            result.PageCount = 0;
            result.Data = new List<SaleOrderData>();
            try
            {
                TakeawayELMProxy proxy  =new TakeawayELMProxy();
                PagerViewModel pager = new PagerViewModel() { PageSize = _pageSize, CurrentPage = _pageIndex };
                TakeawayMenuType state = this.GetMeituanStateValues(_saleOrderQuery.StateValues);
                result = proxy.SelectElmOrders(_saleOrderQuery, state, pager);
            }
            catch (Exception exp)
            {
                result.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + exp.Message;
            }

            return result;
        }

        /// <summary>
        /// When the decoded state is All, for example StateValues "all", "0" or empty, orders are
        /// paged from the local table with PayState set to AllPay on the caller's query object; any
        /// other state is fetched from WctTakeAwayProxy together with the query's delivery type.
        /// </summary>
        public PaginationResult<List<SaleOrderData>> SelectPage_WTA(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {

            PaginationResult<List<SaleOrderData>> result = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            result.RecNum = 0;
            result.PageCount = 0;
            result.Data = new List<SaleOrderData>();
            try
            {
                Proxy.Takeaway.Wwm.WctTakeAwayProxy _wtaProxy = new Proxy.Takeaway.Wwm.WctTakeAwayProxy();
                PagerViewModel pager = new PagerViewModel() { PageSize = _pageSize, CurrentPage = _pageIndex };
                TakeawayMenuType state = this.GetMeituanStateValues(_saleOrderQuery.StateValues);
                if (state == TakeawayMenuType.All)
                {
                    // 待交款时,发送的数据中的 state不正确, 获取本地待接单数据
                    SaleOrderDao _dao = new SaleOrderDao();
                    _saleOrderQuery.PayState = OrderPayState.AllPay;
                    result = _dao.SelectPage(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount); 
                }
                else
                {
                    result = _wtaProxy.SelectWWMOrders(_saleOrderQuery, state, pager,_saleOrderQuery.OrderDeliverType);
                }
                
            }
            catch (Exception exp)
            {
                result.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Builds the same completed-order query as SelectPageFinish_MeiTuan and pages it through
        /// SelectPage_ELM.
        /// </summary>
        private PaginationResult<List<SaleOrderData>> SelectPageFinish_ELM(OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            SaleOrderQuery _query = new SaleOrderQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _query.FromType = _offlineOrderQuery.FromType;
            _query.FromDate = _offlineOrderQuery.FromDate;
            _query.ToDate = _offlineOrderQuery.ToDate;
            _query.StateValues = "Finished";
            _query.PayState = OrderPayState.MakeNo;
            _query.SearchText = _offlineOrderQuery.SearchText;
            _query.IsAttachDesks = "1";
            _query.IsAttachItems = "1";
            _query.IsAttachMemberInfo = "1";
            _query.IsAscOrderBy = "0";

            return this.SelectPage_ELM(_query, _pageIndex, _pageSize, _isGetRecCount);
        }

        private SQLResult<SaleOrderData> ReturnItem_ELM(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            return new SQLResult<SaleOrderData>();
        }

        private SQLResult<SaleOrderData> ReturnOrder_ELM(SaleOrderData _saleOrderData)
        {
            return new SQLResult<SaleOrderData>();
        }

        #endregion 饿了么点餐消息


        #region 第三方外卖订单

        /// <summary>
        /// Sends the query, the decoded state, the pager and the delivery type to
        /// TakeawayCandaoProxy; each of the six third-party sources reaches this method, and the
        /// proxy receives its FromType inside the query.
        /// </summary>
        private PaginationResult<List<SaleOrderData>> SelectPage_CandaoMeituan(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<SaleOrderData>> result = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            result.RecNum = 0;
            result.PageCount = 0;
            result.Data = new List<SaleOrderData>();
            try
            {
                TakeawayCandaoProxy candao = new TakeawayCandaoProxy();
                PagerViewModel pager = new PagerViewModel() { PageSize = _pageSize, CurrentPage = _pageIndex };
                TakeawayMenuType state = this.GetMeituanStateValues(_saleOrderQuery.StateValues);
                result = candao.SelectOrders(_saleOrderQuery, state, pager, _saleOrderQuery.OrderDeliverType);
            }
            catch (Exception exp)
            {
                result.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Completed-order counterpart for the third-party sources, built like the other
        /// finished-order queries and paged through SelectPage_CandaoMeituan.
        /// </summary>
        private PaginationResult<List<SaleOrderData>> SelectPageFinish_CandaoMeituan(OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            SaleOrderQuery _query = new SaleOrderQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _query.FromType = _offlineOrderQuery.FromType;
            _query.FromDate = _offlineOrderQuery.FromDate;
            _query.ToDate = _offlineOrderQuery.ToDate;
            _query.StateValues = "Finished";
            _query.PayState = OrderPayState.MakeNo;
            _query.SearchText = _offlineOrderQuery.SearchText;
            _query.IsAttachDesks = "1";
            _query.IsAttachItems = "1";
            _query.IsAttachMemberInfo = "1";
            _query.IsAscOrderBy = "0";

            return this.SelectPage_CandaoMeituan(_query, _pageIndex, _pageSize, _isGetRecCount);
        }

        #endregion
    }
}
