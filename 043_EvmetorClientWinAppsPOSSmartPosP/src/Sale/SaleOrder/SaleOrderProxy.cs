/*
 * Routes sale-order reads, writes and bill-number generation between the local order store and the
 * per-channel order sources. Reads and paged queries branch on the query's FromType: plain local
 * orders go to SaleOrderDao, and other channels go to helpers of the same partial class. Saves
 * choose between adding items, inserting or updating, then send table-eating orders and "MB"
 * orders through MobileProxy and copy back the update time that OrderIsUpdate later compares
 * against. Bill numbers combine the client code, the sale date with the current clock time, and a
 * four-digit sequence kept in system parameters, so each call both reads and writes those
 * parameters.
 */
using Evmetor.Client.WinApps.POS.Common.Tools;
using Microsoft.Common;
using Npgsql;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.Common;
using Dapper;
using System.Data;
using System;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    public partial class SaleOrderProxy
    {
        public SaleOrderProxy()
        { }


        #region 订单初始化        

        /// <summary>
        /// 订单初始化 
        /// </summary>
        /// <returns></returns>
        public SQLResult<Dictionary<string, object>> SelectInit(SaleOrderQuery _saleOrderQuery)
        {
            // Data starts as an empty dictionary, so every early return still hands back a usable,
            // possibly partly filled, dictionary rather than null.
            var result = new SQLResult<Dictionary<string, object>>();
            result.Data = new Dictionary<string, object>();
            switch (_saleOrderQuery.Action)
            {
                // A settlement search loads pay modes first, and stops there if that step fails.
                // Only on success does it fall through to the source and order-type loads below
                // the switch.
                case "trade-search":
                    #region 交班结算查询
                    if (!LoadInitData_PayMode(_saleOrderQuery, result))
                    {
                        return result;
                    }
                    break;
                #endregion
                // The child query needs only print modes and returns at once, so it never reaches
                // the source and order-type loads.
                case "trade-search-child":
                    #region 交班结算子查询
                    LoadInitData_PrintMode(_saleOrderQuery, result);
                    return result;
                #endregion
                // Unknown actions return the empty dictionary with no error message set.
                default:
                    return result;
            }

            // The loaders run in order and share the one result object. A false return from the
            // source loader skips the order-type load.
            if (!LoadInitData_Source(_saleOrderQuery, result))
            {
                return result;
            }

            LoadInitData_OrderType(_saleOrderQuery, result);

            return result;
        }


        #endregion

        /// <summary> 
        /// 获取订单数据
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SelectSaleOrderData(string _billno)
        {
            SaleOrderDao orderDao = new SaleOrderDao();

            SaleOrderQuery saleOrderQuery = new SaleOrderQuery();

            SQLResult<SaleOrderData> SQLResult = new SQLResult<SaleOrderData>();
            try
            {
                saleOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // The filter is limited to the logged-in operator's tenant and branch. The bill
                // number is wrapped in a quoted literal with each single quote doubled, and null
                // is treated as an empty string, so a bill number such as O'1 becomes 'O''1'.
                saleOrderQuery.Where = $" a.TenantId = {SysEnvironment.LoginData.OperatorData.TenantId} and a.BranchId = {SysEnvironment.LoginData.OperatorData.BranchId} and a.BillNo='{(_billno ?? "").Replace("'", "''")}' ";
                // These flags ask the DAO to fill in member info, items and desks on the returned
                // order.
                saleOrderQuery.IsAttachMemberInfo = "1";
                saleOrderQuery.IsAttachItems = "1";
                saleOrderQuery.IsAttachDesks = "1";
                // The two false arguments are passed through unchanged to the DAO's extra Select
                // options.
                var sSQLResult = orderDao.Select(saleOrderQuery, false, false);
                SQLResult.ErrMessage = sSQLResult.ErrMessage;
                // A DAO error is logged and copied into the result, but execution still continues
                // to the row check below.
                if (!string.IsNullOrEmpty(sSQLResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("查找本地订单出错，原因:{0}",sSQLResult.ErrMessage), GLogEnum.Exception);
                }
                // No match yields null Data rather than an error. If several rows match, only the
                // first is returned.
                if (sSQLResult.Data.Count == 0)
                {
                    SQLResult.Data = null;
                }
                else
                {
                    SQLResult.Data = sSQLResult.Data[0];
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("查找本地订单出错异常，原因:{0}", e.Message), GLogEnum.Exception);
                SQLResult.ErrMessage = "error from MobileProxy.SelectSaleOrderData():" + e.Message;
            }
            return SQLResult;
        }

        /// <summary>
        /// 获取订单数据
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SelectById(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<SaleOrderData> SQLResult = new SQLResult<SaleOrderData>();

            // Two from-types are fetched by their own helpers. Every other from-type reads the
            // local order by id through the DAO.
            switch (_saleOrderQuery.FromType)
            {
                case OrderFromType.MeiTuan:
                    SQLResult = SelectById_MeiTuan(_saleOrderQuery);
                    break;
                case OrderFromType.ELM:
                    SQLResult = SelectById_ELM(_saleOrderQuery);
                    break;
                default:
                    SaleOrderDao orderDao = new SaleOrderDao();
                    SQLResult = orderDao.SelectById(_saleOrderQuery);
                    break;
            }

            return SQLResult;

        }

        /// <summary>
        /// 获取订单数据列表
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<List<SaleOrderData>> Select(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<List<SaleOrderData>> SQLResult = new SQLResult<List<SaleOrderData>>();


            // This uses the same dispatch as SelectById, but returns a list: two channels use
            // their own list helpers and the rest read locally.
            switch (_saleOrderQuery.FromType)
            {
                case OrderFromType.MeiTuan:
                    SQLResult = Select_MeiTuan(_saleOrderQuery);
                    break;
                case OrderFromType.ELM:
                    SQLResult = Select_ELM(_saleOrderQuery);
                    break;
                default:
                    SaleOrderDao orderDao = new SaleOrderDao();
                    SQLResult = orderDao.Select(_saleOrderQuery, false, false);
                    break;
            }

            return SQLResult;


        }

        public PaginationResult<List<SaleOrderData>> SelectPage(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<SaleOrderData>> paginationResult = new PaginationResult<List<SaleOrderData>>();

            SaleOrderDao orderDao = new SaleOrderDao();
            switch (_saleOrderQuery.FromType)
            {
                // For table-eating orders, a StateValues of "-1" selects the scan-order helper.
                // Any other state filter is paged from the local store.
                case OrderFromType.TableEating:
                    if (_saleOrderQuery.StateValues == "-1")
                    {
                        paginationResult = SelectPage_Scan(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    }
                    else
                    {
                        paginationResult = orderDao.SelectPage(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    }
                    break;
                case OrderFromType.MeiTuan:
                    paginationResult = SelectPage_MeiTuan(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                case OrderFromType.ELM:
                    paginationResult = SelectPage_ELM(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                case OrderFromType.PickUpByWay:
                    paginationResult = SelectPage_WTA(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                case OrderFromType.DigitalMenu:
                    paginationResult = SelectPage_DGYD(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                // All six of these from-type variants share one paging helper.
                case OrderFromType.CandaoCateringALL:
                case OrderFromType.CandaoCateringELM:
                case OrderFromType.CandaoCateringMeiTuan:
                case OrderFromType.CandaoCateringMeiTuanCPS:
                case OrderFromType.CandaoCateringELMCPS:
                case OrderFromType.CandaoCateringELMdjx:
                    paginationResult = SelectPage_CandaoMeituan(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                case OrderFromType.PickUpBy0YCDD:
                    paginationResult = SelectPage_YCDD(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                case OrderFromType.PickUpBySYS:
                    paginationResult = SelectPage_MDYC(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;

                // These four from-types share SelectPage_WSX and differ only in the TakeawayType
                // passed: none, Dada, FengNiao or MaShangSong.
                case OrderFromType.TransForTakeOut:
                    //自取单转外卖
                    _saleOrderQuery.FromType = OrderFromType.TransForTakeOut;
                    paginationResult = SelectPage_WSX(_saleOrderQuery, _pageIndex, _pageSize, TakeawayType.none, _isGetRecCount);
                    break;
                case OrderFromType.PickupByBK:
                    paginationResult = SelectPage_WSX(_saleOrderQuery, _pageIndex, _pageSize, TakeawayType.Dada, _isGetRecCount);
                    break;
                case OrderFromType.PickupByFNGD:
                    paginationResult = SelectPage_WSX(_saleOrderQuery, _pageIndex, _pageSize, TakeawayType.FengNiao, _isGetRecCount);
                    break;
                case OrderFromType.PickupByMS:
                    paginationResult = SelectPage_WSX(_saleOrderQuery, _pageIndex, _pageSize, TakeawayType.MaShangSong, _isGetRecCount);
                    break;
                // Any from-type not listed above is paged from the local store with the caller's
                // paging arguments unchanged.
                default:
                    paginationResult = orderDao.SelectPage(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
            }

            return paginationResult;
        }

        /// <summary>
        /// 获取外卖订单分页数据
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<SaleOrderData>> SelectTakeOutPage(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // The page is set to zero records, zero pages and an empty list before the call, so a
            // thrown exception still returns an empty page with only ErrMessage set.
            PaginationResult<List<SaleOrderData>> paginationResult = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            paginationResult.RecNum = 0;
            paginationResult.PageCount = 0;
            paginationResult.Data = new List<SaleOrderData>();

            try
            {
                TakeawayCandaoProxy proxy = new TakeawayCandaoProxy();
                PagerViewModel pagerViewModel = new PagerViewModel();
                pagerViewModel.PageSize = _pageSize;
                pagerViewModel.CurrentPage = _pageIndex;

                // The query's StateValues string is mapped to a TakeawayMenuType before the
                // channel proxy is called.
                TakeawayMenuType takeawayType = GetMeituanStateValues(_saleOrderQuery.StateValues);

                // The proxy's result replaces the pre-filled page entirely, including its counts
                // and data.
                paginationResult = proxy.SelectTakeOutOrders(_saleOrderQuery, takeawayType, pagerViewModel, _saleOrderQuery.OrderDeliverType);
            }
            catch (Exception ex)
            {
                paginationResult.ErrMessage = "error from SaleOrderProxy.SelectTakeOutPage()：" + ex.Message;
            }
            return paginationResult;
        }

        #region 流水号管理
        /// <summary>
        /// 获取订单流水号        
        /// </summary>
        public SQLResult<string> SelectNextOrderNo()
        {
            // Bill numbers are built as prefix (empty here), client code, twelve-digit
            // yyMMddHHmmss, two extra digits, then a four-digit sequence.
            string m_OrderPrefix = "";
            string m_ClienOrderPrefix = SysEnvironment.LoginData.OperatorData.ClientCode;

            string maxNoStr = SystemParmProxy.GetValue("BillMaxNo", "", -1L);
            string lastBillNoStr = SystemParmProxy.GetValue("LastBillNo", "", -1L);
            OtherSettingProxy otherSettingProxy = new OtherSettingProxy("DateBiilNoData");
            DateTime now = DateTime.Now;
            string saleDate = SystemParmProxy.GetSaleDate();

            // The date part comes from the business sale date, while the time part comes from the
            // wall clock. The number therefore follows the sale date even after midnight.
            string sTime = saleDate.Trim() + " " + now.ToString("HH:mm:ss");

            now = DateTime.Parse(sTime);
            string billDate = now.ToString("yyMMddHHmmss");
            // The sequence starts at 1. When the date-bill setting is open it starts at a random
            // value from MinNum up to, but not including, MaxNum.
            int maxNo = 1;
            if (otherSettingProxy.DateBiilNo.IsOpen)
            {
                Random rd = new Random();
                maxNo = rd.Next(otherSettingProxy.DateBiilNo.MinNum, otherSettingProxy.DateBiilNo.MaxNum);
            }
            if (!string.IsNullOrEmpty(lastBillNoStr))
            {
                // A sale date in yyyy-MM-dd form loses its dashes and its first two digits,
                // leaving the yyMMdd text found inside earlier bill numbers.
                saleDate = saleDate.Replace("-", "").Substring(2);
                if (lastBillNoStr.Contains(saleDate))
                {
                    // The last four characters of the previous bill number are read as its
                    // sequence and increased by one; for example, a number ending 0041 gives 42.
                    // If the previous number is from another sale date, this line is skipped and
                    // the start value is kept, so the sequence restarts each sale date.
                    maxNo = StringTool.TryInt(lastBillNoStr.Substring(lastBillNoStr.Length - 4, 4)) + 1;
                }
            }
            else
            {
                // With no previous bill number, the stored BillMaxNo is used when it is larger
                // than the start value, and then it is incremented; for example, a stored value of
                // 7 against a start of 1 gives 8.
                maxNo = StringTool.TryInt(maxNoStr) > maxNo ? StringTool.TryInt(maxNoStr) : maxNo;
                maxNo++;
            }
            now = DateTime.Now;
            // The last digit of the current millisecond is followed by a random digit from 0 to 8
            // (Next excludes the upper bound of 9), giving two extra characters between the date
            // and the sequence.
            string datetimeSecond = now.Millisecond.ToString().LastOrDefault().ToString() + new Random().Next(0, 9).ToString();
            // The sequence is passed to Tool.ConvertToCode with a width argument of 4. The
            // last-four-character read above depends on this width.
            string num = Tool.ConvertToCode(maxNo, 4);
            string result = $"{m_OrderPrefix}{m_ClienOrderPrefix}{billDate}{datetimeSecond}{num}";
             
            // Both parameters are written after the number is built. The next call reads
            // LastBillNo back to continue the sequence, and reads BillMaxNo only when LastBillNo
            // is empty.
            int newMax = maxNo + 1;
            SystemParmProxy.SetValue("BillMaxNo", newMax.ToString());
            SystemParmProxy.SetValue("LastBillNo", result);

            return new SQLResult<string> { Data = result };
        }

        public SQLResult<string> SelectNextTemporaryOrderNo()
        {
            string m_OrderPrefix = "";
            // Unlike the regular bill number, the client code here is read from the SQLite
            // parameter table for the operator's tenant.
            string m_ClienOrderPrefix = SQLiteSystemParamTool.GetValue("ClientCode", "", SysEnvironment.LoginData.OperatorData.TenantId);

            string maxNoStr = SystemParmProxy.GetValue("TemporaryBillMaxNo", "0", -1L);
            // Both reads pass "0" as the default rather than an empty string. A stored "0" is
            // non-empty, so it goes down the same-date branch, fails the date match and keeps the
            // start value.
            string lastBillNoStr = SystemParmProxy.GetValue("TemporaryLastBillNo", "0", -1L);
            OtherSettingProxy otherSettingProxy = new OtherSettingProxy("DateBiilNoData");
            DateTime now = DateTime.Now;
            string saleDate = SystemParmProxy.GetSaleDate();

            string sTime = saleDate.Trim() + " " + now.ToString("HH:mm:ss");

            now = DateTime.Parse(sTime);
            string billDate = now.ToString("yyMMddHHmmss");
            int maxNo = 1;
            if (otherSettingProxy.DateBiilNo.IsOpen)
            {
                Random rd = new Random();
                maxNo = rd.Next(otherSettingProxy.DateBiilNo.MinNum, otherSettingProxy.DateBiilNo.MaxNum);
            }
            if (!string.IsNullOrEmpty(lastBillNoStr))
            {
                saleDate = saleDate.Replace("-", "").Substring(2);
                if (lastBillNoStr.Contains(saleDate))
                {
                    maxNo = StringTool.TryInt(lastBillNoStr.Substring(lastBillNoStr.Length - 4, 4)) + 1;
                }
            }
            else
            {
                maxNo = StringTool.TryInt(maxNoStr) > maxNo ? StringTool.TryInt(maxNoStr) : maxNo;
                maxNo++;
            }

            string num = Tool.ConvertToCode(maxNo, 4);

            // Temporary numbers have no millisecond and random digits, so they are two characters
            // shorter than regular bill numbers built with the same client code and sequence
            // width.
            string result = $"{m_OrderPrefix}{m_ClienOrderPrefix}{billDate}{num}";

            int newMax = maxNo + 1;
            // Temporary numbers keep their own parameter pair, so issuing them does not advance
            // the regular bill sequence.
            SystemParmProxy.SetValue("TemporaryBillMaxNo", newMax.ToString());
            SystemParmProxy.SetValue("TemporaryLastBillNo", result);

            return new SQLResult<string> { Data = result };
        }

        #endregion

        /// <summary>
        /// 获取订单记录数
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <returns></returns>
        public SQLResult<int> SelectCount(SaleOrderQuery _saleOrderQuery)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();

            return saleOrderDao.SelectCount(_saleOrderQuery);
        }

        /// <summary>
        /// 验证订单是否被更改过
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<bool> OrderIsUpdate(SaleOrderData saleOrderData)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            SQLResult<bool> sQLResult = new SQLResult<bool>();
            // The stored update time is fetched by order number. If the lookup reports an error,
            // the method returns false with no message.
            SQLResult<string> sQLResult1 = saleOrderDao.GetUpdatetime(saleOrderData.OrderNo);
            if (string.IsNullOrWhiteSpace(sQLResult1.ErrMessage))
            {
                // A time that fails to parse becomes DateTime.MinValue. An unreadable stored time
                // therefore never counts as newer, while an unreadable in-memory time loses to any
                // valid stored time.
                DateTime.TryParse(sQLResult1.Data, out DateTime datatime1);
                DateTime.TryParse(saleOrderData.UpdateTime, out DateTime datatime2);
                // Only a stored time strictly later than the caller's copy counts as a change.
                // Equal times pass.
                if (datatime1.CompareTo(datatime2) > 0)
                {
                    sQLResult.ErrMessage = "订单数据有更新，此次操作失败，建议刷新桌台或订单数据后再重新操作";
                    GLog.Instance.WriteLog($"订单[{saleOrderData.OrderNo}]当前更新时间[{saleOrderData.UpdateTime}]数据库更新时间[{sQLResult1.Data}]", GLogEnum.Error);
                    // True together with an error message tells the caller the order was changed
                    // elsewhere since it was loaded.
                    sQLResult.Data = true;
                }
            }

            return sQLResult;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <returns></returns>
        public SQLResult<SaleOrderData> Save(SaleOrderData _saleOrderData, bool updateSellOff = true, bool Isupdate = true)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();

            SQLResult<SaleOrderData> sqlResult;

            // New items take priority: when ItemNewList has entries, the order goes through
            // AddItems, even if it would otherwise count as new.
            if (_saleOrderData.ItemNewList != null && _saleOrderData.ItemNewList.Count > 0)
            {
                sqlResult = AddItems(_saleOrderData);
            }
            else if (string.IsNullOrEmpty(_saleOrderData.OrderId)||_saleOrderData.AuxData.Action == "new")
            {
                sqlResult = saleOrderDao.Insert(_saleOrderData, null, updateSellOff, false);
            }
            else
            {
                sqlResult = saleOrderDao.Update(_saleOrderData, null, null, null, null, Isupdate);
            }
            if (string.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                // After a successful local write, orders whose number starts with "MB" and
                // table-eating orders are also sent through MobileProxy. That call's result
                // replaces the local one.
                if (sqlResult.Data.OrderNo.StartsWith("MB") || sqlResult.Data.FromType == OrderFromType.TableEating)
                {
                    MobileProxy mobileProxy = new MobileProxy();
                    sqlResult = mobileProxy.MobileBillUpdateOrder(_saleOrderData);
                    if (sqlResult.Data != null && !string.IsNullOrEmpty(sqlResult.Data.UpdateTime))
                    {
                        // The returned update time is copied into the caller's object, so a later
                        // OrderIsUpdate check compares against the time just written instead of
                        // reporting a false conflict.
                        _saleOrderData.UpdateTime = sqlResult.Data.UpdateTime;
                    }
                }
            }
            return sqlResult;
        }

        /// <summary>
        /// 添加订单数据
        /// </summary>
        public SQLResult<SaleOrderData> Insert(SaleOrderData _saleOrderData)
        {
            // Unlike Save, this always inserts, and it passes true for the sell-off update flag.
            SaleOrderDao saleOrderDao = new SaleOrderDao();

            //添加订单数据
            SQLResult<SaleOrderData> sqlResult = saleOrderDao.Insert(_saleOrderData, null, true, false);

            return sqlResult;
        }

        public SQLResult<SaleOrderData> AddSaleFlows(SaleOrderData _saleOrderData, List<SaleItemData> _itemList)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();            

            //添加订单数据
            SQLResult<SaleOrderData> sqlResult = saleOrderDao.AddSaleFlows(_saleOrderData, _itemList, null);            

            return sqlResult;
        }

        public SQLResult<SaleOrderData> Update(SaleOrderData _saleOrderData, bool Isupdate = true)
        {
            SQLResult<SaleOrderData> sQLResult = null;
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            // This is an upsert keyed on OrderNo: an existing order is updated, and a missing one
            // is inserted with the same arguments Insert uses.
            if (saleOrderDao.Exist(_saleOrderData.OrderNo).Data)
            {
                sQLResult = saleOrderDao.Update(_saleOrderData, null, null, null, null, Isupdate);
            }
            else
            {
                sQLResult = saleOrderDao.Insert(_saleOrderData, null, true, false);
            }

            return sQLResult;
        }

        /// <summary>
        /// 更新订单数据
        /// </summary>
        public SQLResult<SaleOrderData> UpdateSaleOrderData(SaleOrderData _saleOrderData)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();

            // This goes straight to the DAO's UpdateSaleOrderData, with none of Save's item,
            // insert or mobile handling.
            SQLResult<SaleOrderData> SQLResult = saleOrderDao.UpdateSaleOrderData(_saleOrderData);

            return SQLResult;
        }

        #region 更新单条销售明细

        /// <summary>
        /// 更新单条销售明细
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        public SQLResult<SaleItemData> UpdateSaleFlow(SaleItemData _saleItemData)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();

            // The single item is passed straight to the DAO, and the DAO's result is returned
            // unchanged.
            return saleOrderDao.UpdateSaleFlow(_saleItemData);
        }

        #endregion
        #region 删除单条销售明细

        public SQLResult<bool> DeleteSaleFlow(SaleItemData _saleItemData)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();

            SQLResult<bool> sqlResult = saleOrderDao.DeleteSaleFlow(_saleItemData);

            return sqlResult;
        }

        #endregion
        public SQLResult<bool> DeleteNotSaleFlow(List<SaleItemData> _saleItemDatas, string orderNo)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();

            // The item list and order number are passed together to the DAO's DeleteNotSaleFlow.
            SQLResult<bool> sqlResult = saleOrderDao.DeleteNotSaleFlow(_saleItemDatas, orderNo);

            return sqlResult;
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> Delete(SaleOrderData _saleOrderData)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();

            // The whole order object is handed to the DAO, and the DAO's result is returned
            // unchanged.
            SQLResult<SaleOrderData> sqlResult = saleOrderDao.Delete(_saleOrderData);

            return sqlResult;
        }

        /// <summary>
        /// 删除手机订单
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="deskId"></param>
        /// <returns></returns>
        public SQLResult<bool> DeleteMobilePosOrder(long tenantId, long deskId)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();

            SQLResult<bool> sqlResult = new SQLResult<bool>();
            // The pre-built result is discarded; the DAO's result for the given tenant and desk id
            // is returned instead.
            sqlResult = saleOrderDao.DeleteMobilePosOrder(tenantId, deskId);

            return sqlResult;
        }


        /// <summary>
        /// This overload identifies the mobile POS order by order number instead of desk id.
        /// </summary>
        public SQLResult<bool> DeleteMobilePosOrder(long tenantId, string orderNo)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();

            SQLResult<bool> sqlResult = new SQLResult<bool>();
            sqlResult = saleOrderDao.DeleteMobilePosOrder(tenantId, orderNo);

            return sqlResult;
        }

    }

}
