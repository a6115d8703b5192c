/*
 * Moves scan-to-order operations and third-party takeaway order queries between the POS sale-order
 * objects and the remote services. Each scan-mode operation converts the order and the affected
 * item to JObjects through MobileProxy and pushes them with MobileBillUpdateItem. For price and
 * gift changes, the new discount fields are copied onto the matching in-memory order row only
 * after that push succeeds. Paged takeaway queries start from an empty page and replace it with
 * what the channel's proxy or the local DAO returns, after GetMeituanStateValues maps the textual
 * state filter to a TakeawayMenuType; all three takeaway channels share that mapping. Methods that
 * call a proxy or DAO catch exceptions and report them through ErrMessage on the returned result,
 * and a separate conversion builds a local offline order from a scan order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using GalriNex;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Newtonsoft.Json.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    /// <summary>
    /// 销售订单代理类
    /// </summary>
    public partial class SaleOrderProxy 
    {
        #region 接口外方法：扫码点餐模式(本地与服务器交互)函数
        #region 扫码点餐、点单保存到服务器前转化成新服务器单据函数
        /// <summary>
        /// 把扫码点餐订单数据转化为当地订单对象
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        private LocalMode.BaseInfo.Offline.OfflineOrderData ConvertToOfflineOrder(SaleOrderData _saleOrderData)
        {
            // Builds a new offline order whose SaleType is always SaleOrder, whatever the source
            // order was, and copies the header fields from the scan order one by one.
            LocalMode.BaseInfo.Offline.OfflineOrderData _offlineOrderData = new LocalMode.BaseInfo.Offline.OfflineOrderData();

            //单据信息
            _offlineOrderData.SaleType = LocalMode.BizCom.OrderType.SaleOrder;
            // The local order number is the Data of the SelectNextOrderNo result; the scan order's
            // own numbers are kept in the source, flow and take-number fields below.
            SQLResult<string> _sqlOrderNo = SelectNextOrderNo();
            _offlineOrderData.OrderNo = _sqlOrderNo.Data;
            _offlineOrderData.FromType = _saleOrderData.FromType;
            _offlineOrderData.IsPackage = _saleOrderData.IsPackage;
            _offlineOrderData.BillDate = _saleOrderData.BillDate;
            _offlineOrderData.TimeSegment = _saleOrderData.TimeSegment;
            _offlineOrderData.SourceOrderNo = _saleOrderData.OrderNo;

            _offlineOrderData.SaleAmount = _saleOrderData.SaleAmount;
            _offlineOrderData.DiscountType = _saleOrderData.DiscountType;

            _offlineOrderData.CardNo = _saleOrderData.CardNo;
            
            _offlineOrderData.FlowNo = _saleOrderData.FlowNo;
            _offlineOrderData.ThirdFlowNo = _saleOrderData.ThirdFlowNo;
            _offlineOrderData.TakeNo = _saleOrderData.TakeNo;
            _offlineOrderData.ConsumerCount = _saleOrderData.ConsumerCount;
            _offlineOrderData.AreaName = _saleOrderData.AreaName;

            _offlineOrderData.Memo = _saleOrderData.Memo;
            _offlineOrderData.SourceOrderNo = _saleOrderData.SourceBillNo;
            _offlineOrderData.ReturnReason = _saleOrderData.ReturnReason;
            // MemberInfo must be non-null here, and OperatorData must be non-null two lines down,
            // because their members are read without a check and this method has no try/catch.
            _offlineOrderData.MemberCode = _saleOrderData.MemberInfo.MemberCode;
            _offlineOrderData.MemberId = _saleOrderData.MemberId;

            _offlineOrderData.OperaterCode = _saleOrderData.OperatorData.UserCode;
            _offlineOrderData.ClientCode = _saleOrderData.OperatorData.ClientCode;

            _offlineOrderData.OrderDeliverType = _saleOrderData.OrderDeliverType;

            //销售商品列表
            ConvertToOfflineSaleItems(_saleOrderData, _offlineOrderData);
            //销售收款列表
            ConvertToOfflinePayList(_saleOrderData, _offlineOrderData);

            return _offlineOrderData;
        }

        /// <summary>
        /// 把 当地 销售订单里面的 商品列表 转化为 服务器 销售订单数据
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_offlineOrderData"></param>
        private void ConvertToOfflinePayList(SaleOrderData _saleOrderData, LocalMode.BaseInfo.Offline.OfflineOrderData _offlineOrderData)
        {
            // Copies the list by serializing it with Newtonsoft and deserializing into the offline
            // item type, so properties match by name and any property the target lacks is dropped.
            // The result is a set of new objects, and a null source list yields a null list.
            _offlineOrderData.ItemList = JsonConvert.DeserializeObject<List<LocalMode.BaseInfo.Offline.OfflineSaleItemData>>(JsonConvert.SerializeObject(_saleOrderData.ItemList));
        }

        /// <summary>
        /// 把 当地 销售订单里面的 付款列表 转化为 服务器 销售订单数据
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_offlineOrderData"></param>
        private void ConvertToOfflineSaleItems(SaleOrderData _saleOrderData, LocalMode.BaseInfo.Offline.OfflineOrderData _offlineOrderData)
        {
            // Same JSON round trip for the pay records, so the offline order gets its own objects
            // and later edits to them do not reach the scan order's pay records.
            _offlineOrderData.PayList = JsonConvert.DeserializeObject<List<LocalMode.BaseInfo.Offline.OfflinePayItemData>>(JsonConvert.SerializeObject(_saleOrderData.PayList));
        }
        #endregion 扫码点餐、点单保存到服务器前转化成新服务器单据函数

        #region 扫描模式下查询外卖
        /// <summary>
        /// 扫码点餐模式下查询外卖
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        private PaginationResult<List<SaleOrderData>> SelectPage_Scan(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Pre-filled empty page with zero records and pages, returned as it is if the remote
            // call throws.
            PaginationResult<List<SaleOrderData>> _sqlResult = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            _sqlResult.RecNum = 0;
            _sqlResult.PageCount = 0;
            _sqlResult.Data = new List<SaleOrderData>();

            try
            {
                MobileProxy _mobileProxy = new MobileProxy();
                // A successful call replaces the whole pre-filled page with the MobileProxy
                // result, including its paging numbers; _isGetRecCount is not passed on.
                _sqlResult = _mobileProxy.SelectMobileBills(_saleOrderQuery, _pageIndex, _pageSize);
            }
            catch (Exception ex)
            {
                // On an exception the page stays empty and only the error text is set.
                _sqlResult.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + ex.Message;
            }
            return _sqlResult;
        }
        #endregion 扫描模式下查询外卖

        #region 扫描模式下退菜操作
        /// <summary>
        /// 扫描模式下退菜操作
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> ReturnItem_Scan(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            //中间层对象初始化
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();

            try
            {
                MobileProxy _mobileProxy = new MobileProxy();
                // The order and the returned item are both converted to JObjects before the push,
                // so the server receives the fields as they stand at call time.
                JObject _saleOrder = _mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                JObject _saleItemOperate = _mobileProxy.DeConvertSaleItemData(_saleItemData);
                // Single-item form of the update: the item JObject is passed and the child list is
                // null. A false return is turned into an error text rather than an exception.
                if(!_mobileProxy.MobileBillUpdateItem(_saleOrder, _saleItemOperate, false, null))
                {
                    _sqlResult.ErrMessage = string.Format("error from MobileProxy.ReturnItem_Scan():{0}", "更新手机订单到服务器出错");
                }
                
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("error from SaleOrderProxy.ReturnItem_Scan():{0}", ex.Message);
            }

            // This method never assigns Data, so callers can judge success only by an empty
            // ErrMessage.
            return _sqlResult;
        }
        #endregion 扫描模式下退菜操作

        #region 扫描模式下退单操作
        private SQLResult<SaleOrderData> ReturnOrder_Scan(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();
            return _sqlResult;
        }
        #endregion 扫描模式下退单操作
        #region 扫描模式下整单改价
        private SQLResult<SaleOrderData> DiscountOrder_Scan(SaleOrderData _saleOrderData)
        {
            //中间层对象初始化
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();

            try
            {
                // Whole-order form of the update: no single item is sent; instead every order line
                // goes in the child list.
                MobileProxy _mobileProxy = new MobileProxy();
                JObject _saleOrder = _mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                //把所有子菜加进开放字段子菜列表里
                List<JObject> saleItemChildrenList = new List<JObject>();
                // Converts every line in order. An empty ItemList sends an empty child list, and a
                // null ItemList throws and ends in the catch below.
                foreach(var item in _saleOrderData.ItemList)
                {
                    JObject _saleItemOperate = _mobileProxy.DeConvertSaleItemData(item);
                    saleItemChildrenList.Add(_saleItemOperate);
                }
                //数据分发到服务器
                if (!_mobileProxy.MobileBillUpdateItem(_saleOrder, null, false, saleItemChildrenList))
                {
                    // On failure nothing in the in-memory order has been changed by this method.
                    _sqlResult.ErrMessage = string.Format("error from MobileProxy.DiscountOrder_Scan():{0}", "更新手机订单到服务器出错");
                }
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("error from SaleOrderProxy.DiscountOrder_Scan():{0}", ex.Message);
            }

            return _sqlResult;
        }
        #endregion 扫描模式下整单改价
        #region 扫描模式下单品改价
        /// <summary>
        /// 扫描模式下单品改价
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> DiscountItem_Scan(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();
          
            try
            {
                #region 更改某单个商品
                // Derives the discount type from the prices already set on the item, for example
                // SalePrice 8 against OriginalPrice 10 gives ItemDiscount, while 10 against 10 or
                // 12 against 10 gives NoDiscount.
                if (_saleItemData.SalePrice < _saleItemData.OriginalPrice)
                {
                    _saleItemData.DiscountType = LocalMode.BizCom.DiscountType.ItemDiscount;
                }
                else
                {
                    _saleItemData.DiscountType = LocalMode.BizCom.DiscountType.NoDiscount;
                }
                #endregion
                // The conversion runs after the discount type is set, so the server receives the
                // derived type.
                MobileProxy _mobileProxy = new MobileProxy();
                JObject _saleOrder = _mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                JObject _saleItemOperate = _mobileProxy.DeConvertSaleItemData(_saleItemData);

                // When the push fails, the passed item still keeps the new discount type, but no
                // row of the order list is updated.
                if (!_mobileProxy.MobileBillUpdateItem(_saleOrder, _saleItemOperate, false, null))
                {
                    _sqlResult.ErrMessage = string.Format("error from MobileProxy.DiscountItem_Scan():{0}", "更新手机订单到服务器出错");
                }
                else
                {
                    //传递前台直接改数据
                    foreach (SaleItemData _saleItem in _saleOrderData.ItemList)
                    {
                        // A row counts as the same item only when RowNo, ServerRowNo, OrderNo and
                        // BranchId all match. Every matching row is updated, and if _saleItemData
                        // is itself in the list, its assignment changes nothing.
                        if (_saleItem.RowNo == _saleItemData.RowNo && _saleItem.ServerRowNo == _saleItemData.ServerRowNo && _saleItem.OrderNo == _saleItemData.OrderNo && _saleItem.BranchId == _saleItemData.BranchId)
                        {
                            _saleItem.DiscountType = _saleItemData.DiscountType;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("error from SaleOrderProxy.DiscountItem_Scan():{0}", ex.Message);
            }

            return _sqlResult;
        }
        #endregion 扫描模式下单品改价

        #region 扫描模式下单品赠送
        /// <summary>
        /// 扫描模式下单品赠送
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> RewardItem_Scan(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();

            try
            {
                //servicemode 中具体赠送的处理。
                _saleItemData.DiscountType = LocalMode.BizCom.DiscountType.Gift;
                // The Gift type is set on the passed item before conversion, so the server
                // receives the item already marked as a gift.
                MobileProxy _mobileProxy = new MobileProxy();
                JObject _saleOrder = _mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                JObject _saleItemOperate = _mobileProxy.DeConvertSaleItemData(_saleItemData);

                // Same single-item push as the item return; only after it succeeds is the gift
                // mark copied to the order list.
                if (!_mobileProxy.MobileBillUpdateItem(_saleOrder, _saleItemOperate, false, null))
                {
                    _sqlResult.ErrMessage = string.Format("error from MobileProxy.RewardItem_Scan():{0}", "更新手机订单到服务器出错");
                }
                else
                {
                    //传递前台直接改数据
                    foreach (SaleItemData _saleItem in _saleOrderData.ItemList)
                    {
                        // Only DiscountType is mirrored here; price fields on the order row are
                        // left as they were.
                        if (_saleItem.RowNo == _saleItemData.RowNo && _saleItem.ServerRowNo == _saleItemData.ServerRowNo && _saleItem.OrderNo == _saleItemData.OrderNo && _saleItem.BranchId == _saleItemData.BranchId)
                        {
                            _saleItem.DiscountType = _saleItemData.DiscountType;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("error from SaleOrderProxy.ReturnItem_Scan():{0}", ex.Message);
            }

            return _sqlResult;
        }
        #endregion 扫描模式下单品赠送

        #region 扫描模式下单品取消赠送
        /// <summary>
        /// 扫描模式下单品取消赠送
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> CancelRewardItem_Scan(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();

            try
            {
                //servicemode 中具体赠送的处理。
                _saleItemData.DiscountType = LocalMode.BizCom.DiscountType.NoDiscount;
                // The item is reset to NoDiscount before conversion, so the server receives the
                // cancelled gift state.
                MobileProxy _mobileProxy = new MobileProxy();
                JObject _saleOrder = _mobileProxy.DeConvertSaleOrderData(_saleOrderData);
                JObject _saleItemOperate = _mobileProxy.DeConvertSaleItemData(_saleItemData);

                if (!_mobileProxy.MobileBillUpdateItem(_saleOrder, _saleItemOperate, false, null))
                {
                    _sqlResult.ErrMessage = string.Format("error from MobileProxy.CancelRewardItem_Scan():{0}", "更新手机订单到服务器出错");
                }
                else
                {
                    //传递前台直接改数据
                    foreach (SaleItemData _saleItem in _saleOrderData.ItemList)
                    {
                        // Uses the same four-key match as the discount and gift paths.
                        if (_saleItem.RowNo == _saleItemData.RowNo && _saleItem.ServerRowNo == _saleItemData.ServerRowNo && _saleItem.OrderNo == _saleItemData.OrderNo && _saleItem.BranchId == _saleItemData.BranchId)
                        {
                            // Unlike the gift path, four fields are copied, so the reason, price
                            // and rate that the caller placed on _saleItemData reach the order row
                            // together with the reset type.
                            _saleItem.DiscountReason = _saleItemData.DiscountReason;
                            _saleItem.DiscountType = _saleItemData.DiscountType;
                            _saleItem.SalePrice = _saleItemData.SalePrice;
                            _saleItem.DiscountRate = _saleItemData.DiscountRate;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = string.Format("error from SaleOrderProxy.CancelRewardItem_Scan():{0}", ex.Message);
            }

            return _sqlResult;
        }
        #endregion 扫描模式下单品取消赠送

        #endregion 接口外方法：扫码点餐模式(本地与服务器交互)函数

        #region 接口外方法：美团外卖专用函数
        /// <summary>
        /// 查询单个订单 接口目前没人调用
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> SelectById_MeiTuan(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();
            return _sqlResult;
        }
        /// <summary>
        /// 查询多个订单 接口目前没人调用
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <returns></returns>
        private SQLResult<List<SaleOrderData>> Select_MeiTuan(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<List<SaleOrderData>> _sqlResult = new SQLResult<List<SaleOrderData>>();
            // Data is an empty list rather than left unset, so callers can enumerate it without a
            // null check.
            _sqlResult.Data = new List<SaleOrderData>();
            return _sqlResult;
        }
        /// <summary>
        /// 查询多个订单(模拟分页)
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        private PaginationResult<List<SaleOrderData>> SelectPage_MeiTuan(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Pre-filled empty page that is returned whenever the server call throws, returns null
            // or reports an error.
            PaginationResult<List<SaleOrderData>> _sqlResult = new PaginationResult<List<SaleOrderData>>(_pageIndex,_pageSize);
            _sqlResult.RecNum = 0;
            _sqlResult.PageCount = 0;
            _sqlResult.Data = new List<SaleOrderData>();

            try
            {
                TakeawayMtProxy _takeawayMtProxy = new TakeawayMtProxy();
                //查询远程数据 这里前端的分页从0开始,服务器的分页从1开始所以要进行加1.
                PagerViewModel _pagerViewModel = new PagerViewModel { PageSize = _pageSize, CurrentPage = _pageIndex + 1 };
                // The textual state filter becomes a menu type; for example a null or empty
                // StateValues asks for paid orders.
                TakeawayMenuType _takeawayMenu = GetMeituanStateValues(_saleOrderQuery.StateValues);
                PaginationResult<List<SaleOrderData>> _sqlResultFroServer = _takeawayMtProxy.SelectMeituanOrders(_saleOrderQuery, _takeawayMenu, _pagerViewModel);
                // The server result is taken only when it is non-null and carries no error
                // message. Otherwise the pre-filled empty page is returned, carrying the
                // server-side error text when there is one.
                if(_sqlResultFroServer != null && string.IsNullOrEmpty(_sqlResultFroServer.ErrMessage))
                {
                    // The server page is taken whole, including its counts; _isGetRecCount is not
                    // passed on.
                    _sqlResult = _sqlResultFroServer;
                }
                else if (_sqlResultFroServer != null)
                {
                    // A server error keeps the empty page but carries the server's own message.
                    _sqlResult.ErrMessage = _sqlResultFroServer.ErrMessage;
                }
            }
            catch (Exception ex)
            {
                // A thrown exception leaves the empty page with this method's error text.
                _sqlResult.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + ex.Message;
            }
            return _sqlResult;
        }

        /// <summary>
        /// 查询第三方已完成的订单记录
        /// </summary>
        /// <param name="_offlineOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        private PaginationResult<List<SaleOrderData>> SelectPageFinish_MeiTuan(LocalMode.BaseInfo.Offline.OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            //按照参数找到指定的数据

            SaleOrderQuery _saleOrderQuery = new SaleOrderQuery();
            // The tenant comes from the current login, so SysEnvironment.LoginData and its
            // OperatorData must be set before this is called.
            _saleOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;

            // Only the source type, the date range and the search text are taken from the offline
            // query; every other filter below is fixed.
            _saleOrderQuery.FromType = _offlineOrderQuery.FromType;
            _saleOrderQuery.FromDate = _offlineOrderQuery.FromDate;
            _saleOrderQuery.ToDate = _offlineOrderQuery.ToDate;

            // "Finished" maps to FinishedOrder in GetMeituanStateValues, and the pay state is left
            // open so paid and unpaid finished orders both match.
            _saleOrderQuery.StateValues = "Finished";
            _saleOrderQuery.PayState = LocalMode.BizCom.OrderPayState.AllState;

            _saleOrderQuery.SearchText = _offlineOrderQuery.SearchText;

            // The attach flags and the sort flag are passed as the strings "1" and "0", not as
            // booleans.
            _saleOrderQuery.IsAttachDesks = "1";
            _saleOrderQuery.IsAttachItems = "1";
            _saleOrderQuery.IsAttachMemberInfo = "1";
            _saleOrderQuery.IsAscOrderBy = "0";

            // The built query always goes through the MeiTuan paged query, whatever FromType the
            // offline query carried; page index and size pass through unchanged.
            return SelectPage_MeiTuan(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
        }
        /// <summary>
        /// 美团外卖退菜 此方法已经废弃。退菜直接调用SaleservideProxy.ReturnItem
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> ReturnItem_MeiTuan(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();
            return _sqlResult;
        }
        /// <summary>
        /// 美团外卖退单 此方法已经废弃 退单直接调用 SaleServiceProxy.ReturnOrder
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> ReturnOrder_MeiTuan(SaleOrderData _saleOrderData)
        {
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();
            return _sqlResult;
        }
        /// <summary>
        /// 获取美团的菜单状态
        /// </summary>
        /// <param name="_currentState"></param>
        /// <returns></returns>
        public TakeawayMenuType GetMeituanStateValues(string _currentState)
        {
            // A missing state filter means paid orders, the same as "all" and "0".
            if(string.IsNullOrEmpty(_currentState))
            {
                return TakeawayMenuType.PayedOrder;
            }
            else
            {
                // Any string not listed below falls back to AllOrder. Matching is case-sensitive,
                // so "Finished" gives FinishedOrder while "finished" gives AllOrder.
                TakeawayMenuType _takeawayMenu = TakeawayMenuType.AllOrder;
                switch (_currentState)
                {
                     // Both word forms and numeric codes are accepted; for example "3" and "unPay"
                     // both give UnpayedOrder, and "100" and "Finished" both give FinishedOrder.
                     case "all":   //已付款未处理已完成，已取消
                        _takeawayMenu = TakeawayMenuType.PayedOrder;
                        break;
                    case "0":   //已付款未处理已完成，已取消
                        _takeawayMenu = TakeawayMenuType.PayedOrder;
                        break;
                    case "unPay":   //待付款
                        _takeawayMenu = TakeawayMenuType.UnpayedOrder;
                        break;
                     case "cancel":   //已取消
                        _takeawayMenu = TakeawayMenuType.CanceledOrder;
                        break;
                    case "3":   //待付款
                        _takeawayMenu = TakeawayMenuType.UnpayedOrder;
                        break;
                    case "15":   //等待接单
                        _takeawayMenu = TakeawayMenuType.WaitingOrder;
                        break;
                    case "Finished":   //已完成
                        _takeawayMenu = TakeawayMenuType.FinishedOrder;
                        break;
                    case "4":   //备货中
                        _takeawayMenu = TakeawayMenuType.LoadingOrder;
                        break;
                    case "16":   //派送中
                        _takeawayMenu = TakeawayMenuType.KnightedOrder;
                        break;
                    case "100":   //已完成
                        _takeawayMenu = TakeawayMenuType.FinishedOrder;
                        break;
                }
                // Always returns one value of TakeawayMenuType, never null, because the default is
                // set before the switch.
                return _takeawayMenu;
                
            }
        }
        #endregion 接口外方法：美团外卖专用函数

        #region 接口外方法：饿了么专用函数
        /// <summary>
        /// 查询单个订单 接口未使用
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> SelectById_ELM(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<SaleOrderData> _sqlResult = new SQLResult<SaleOrderData>();
            return _sqlResult;
        }
        /// <summary>
        /// 查询多个订单 接口未使用
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <returns></returns>
        private SQLResult<List<SaleOrderData>> Select_ELM(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<List<SaleOrderData>> _sqlResult = new SQLResult<List<SaleOrderData>>();
            // As in the MeiTuan version, Data is set to an empty list so callers can enumerate it.
            _sqlResult.Data = new List<SaleOrderData>();

            return _sqlResult;
        }
        /// <summary>
        /// 饿了么查询订单 这个函数调用存在 Takeawayelmproxy.getorderlist 这个接口现在已经废弃不在使用,这里从服务器去远端数据
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        private PaginationResult<List<SaleOrderData>> SelectPage_ELM(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<SaleOrderData>> _sqlResult = new PaginationResult<List<SaleOrderData>>(_pageIndex,_pageSize);
            _sqlResult.RecNum = 0;
            _sqlResult.PageCount = 0;
            _sqlResult.Data = new List<SaleOrderData>();

            try
            {
                TakeawayELMProxy _takeawayProxy = new TakeawayELMProxy();
                //查询远程数据
                PagerViewModel _pagerViewModel = new PagerViewModel { PageSize = _pageSize, CurrentPage = _pageIndex };
                // Uses the same state mapping as MeiTuan, so the same filter strings select the
                // same menu type.
                TakeawayMenuType _takeawayMenu = GetMeituanStateValues(_saleOrderQuery.StateValues);
                // The ELM result replaces the pre-filled page whole, so a null return from
                // SelectElmOrders is returned as null.
                _sqlResult =  _takeawayProxy.SelectElmOrders(_saleOrderQuery, _takeawayMenu, _pagerViewModel);
            }
            catch (Exception ex)
            {
                // An exception leaves the empty pre-filled page with only the error text set.
                _sqlResult.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + ex.Message;
            }
            return _sqlResult;
        }           
        #endregion 接口外方法：饿了么专用函数

        #region 接口外方法：WTA微外卖专用函数
        /// <summary>
        /// pos程序窗口外卖单页面中数据查询函数
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<SaleOrderData>> SelectPage_WTA(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<SaleOrderData>> _sqlResult = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            _sqlResult.RecNum = 0;
            _sqlResult.PageCount = 0;
            _sqlResult.Data = new List<SaleOrderData>();

            try
            {
                WctTakeAwayProxy _takeawayProxy = new WctTakeAwayProxy();
                //查询远程数据
                PagerViewModel _pagerViewModel = new PagerViewModel { PageSize = _pageSize, CurrentPage = _pageIndex };

                // The menu type picks the data source: paid orders (an empty state, "all" or "0")
                // are read from the local database, and every other state is fetched remotely.
                TakeawayMenuType _takeawayMenu = GetMeituanStateValues(_saleOrderQuery.StateValues);
                if (_takeawayMenu == TakeawayMenuType.PayedOrder)
                {
                    SaleOrderDao _saleOrderDao = new SaleOrderDao();
                    // The pay state is written into the caller's query object, so the caller sees
                    // PayState as Payed after this call.
                    _saleOrderQuery.PayState = LocalMode.BizCom.OrderPayState.Payed;
                    // The local DAO gets the raw page index and the record-count flag, and its
                    // page replaces the pre-filled one.
                    _sqlResult = _saleOrderDao.SelectPage(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                }
                else
                {
                    // The remote query also passes the query's delivery type, so remote orders are
                    // filtered by how they are delivered.
                    _sqlResult = _takeawayProxy.SelectWWMOrders(_saleOrderQuery, _takeawayMenu, _pagerViewModel, _saleOrderQuery.OrderDeliverType);
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the empty pre-filled page with only the error text set, and
                // the local and remote paths both end here.
                _sqlResult.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + ex.Message;
            }
            return _sqlResult;
        }
        #endregion 接口外方法：WTA微外卖专用函数
    }
}
