/*
 * Partial SaleOrderProxy members that read and write orders in the local offline store.
 * SelectPageOffline routes a paged query by order source. Each source either goes to its own
 * reader or falls through to OfflineOrderProxy, whose records are converted to SaleOrderData.
 * SelectOfflineCount passes counting straight to OfflineOrderProxy. The three save methods share
 * one pipeline: an optional main-cashier connection check, filling in the operator and take number
 * on the passed SaleOrderData, a DAO save, and then call-number handling gated on the
 * IsOpenCallNum system parameter. They differ in the DAO call, in whether merged-desk dish records
 * get the new order number, and in whether a temporary order's desk is marked finished.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CallNumber;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Microsoft.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    /// <summary>
    /// 销售订单代理类
    /// </summary>
    public partial class SaleOrderProxy
    {
        /// <summary>
        /// 查询离线点菜(离线缓存单)信息
        /// </summary>
        /// <param name="_offlineOrderQuery">查询条件</param>
        /// <param name="_pageIndex">第几页</param>
        /// <param name="_pageSize">第几行</param>
        /// <param name="_isGetRecCount">是否获取记录数</param>
        public PaginationResult<List<SaleOrderData>> SelectPageOffline(OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // These defaults are kept only by the default branch, and only when its query reports
            // an error; every named source branch replaces result with the object its own reader
            // returns.
            PaginationResult<List<SaleOrderData>> result = new PaginationResult<List<SaleOrderData>>();
            result.PageIndex = _pageIndex;
            result.PageSize = _pageSize;
            result.RecNum = 0;
            result.PageCount = 1;
            // Dispatches on the order source: the Meituan and ELM Excel imports, the print-capture
            // sources and the group of platform sources each have their own reader, and any other
            // source falls through to the cached offline order table.
            switch (_offlineOrderQuery.FromType)
            {
                case OrderFromType.Meituan_Excel:
                    result = SelectPageFinish_MeiTuan(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    //解析MeiTuan数据  
                    break;
                case OrderFromType.MTWM_Print:
                    _offlineOrderQuery.FromType = OrderFromType.MTWM_Print;
                    // The four print sources share SelectPageFinish_WSX and differ only in the
                    // TakeawayType passed, here MTWM.
                    result = SelectPageFinish_WSX(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount, TakeawayType.MTWM);
                    //解析万顺新数据 
                    break;
                case OrderFromType.BDWM_Print:
                    result = SelectPageFinish_WSX(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount, TakeawayType.BDWM);
                    break;
                case OrderFromType.EBWM_Print:
                    result = SelectPageFinish_WSX(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount, TakeawayType.EBWM);
                    break;
                case OrderFromType.DYWM_Print:
                    result = SelectPageFinish_WSX(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount, TakeawayType.DYWM);
                    break;
                case OrderFromType.ELM_Excel:
                    result = SelectPageFinish_ELM(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                case OrderFromType.Candao:
                case OrderFromType.MeiTuanV3:
                case OrderFromType.BaiDu:
                case OrderFromType.EleMe:
                case OrderFromType.Legend:
                case OrderFromType.TaoBao:
                    // Candao, MeiTuanV3, BaiDu, EleMe, Legend and TaoBao share one reader, which
                    // receives the query with its FromType unchanged.
                    result = SelectPageFinish_CandaoMeituan(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    break;
                default:
                    // Cached offline orders are read through OfflineOrderProxy and turned into
                    // SaleOrderData. If ErrMessage is set, the empty result with the defaults
                    // above is returned with the error text.
                    SaleOrderDao _saleOrderDao = new SaleOrderDao();
                    OfflineOrderProxy _offlineOrderProxy = new OfflineOrderProxy();
                    PaginationResult<List<OfflineOrderData>> _paginationResult = _offlineOrderProxy.SelectPage(_offlineOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
                    result.ErrMessage = _paginationResult.ErrMessage;
                    if (string.IsNullOrEmpty(_paginationResult.ErrMessage))
                    {
                        result.Data = ConvertToSaleOrderList(_paginationResult.Data, false);
                        result.RecNum = _paginationResult.RecNum;
                        result.PageCount = _paginationResult.PageCount;
                        // On success the paging values come from the underlying query rather than
                        // the requested arguments, so any adjustment it made to page index or size
                        // is what the caller sees.
                        result.PageIndex = _paginationResult.PageIndex;
                        result.PageSize = _paginationResult.PageSize;
                    }
                    break;
            }
            // Applied after every branch: a page size of 0 from any reader is reported as 7, e.g.
            // a call with _pageSize 0 that reaches the default branch without error comes back
            // with PageSize 7.
            if (result.PageSize == 0)
            {
                result.PageSize = 7;
            }
            return result;
        }

        /// <summary>
        /// 查询离线订单数量
        /// </summary>
        /// <param name="_offlineOrderQuery">查询条件</param>
        public SQLResult<int> SelectOfflineCount(OfflineOrderQuery _offlineOrderQuery)
        {
            // Counting goes straight to OfflineOrderProxy with the same query; unlike
            // SelectPageOffline, no source-specific dispatch is done here.
            OfflineOrderProxy _saleOrderProxy = new OfflineOrderProxy();
            return _saleOrderProxy.SelectCount(_offlineOrderQuery);
        }

        /// <summary>
        /// 保存交易单数据(到离线表)
        /// </summary>
        /// <param name="_saleOrderData">交易单数据</param>
        public SQLResult<SaleOrderData> SaveToOffline(SaleOrderData _saleOrderData, bool noupload = false, SaleOrderData defaultOrderData = null)
        {
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            SaleOrderDao _saleOrderDao = new SaleOrderDao();
            try
            {
                // Only common manual orders must reach the main cashier first; if TryConnect
                // returns false the method returns at once with an error and nothing is written.
                // If it throws instead, the catch below logs it and the save still goes ahead,
                // skipping the operator and take-number steps that follow inside this try.
                if (_saleOrderData.SaleType == OrderType.Common && _saleOrderData.FromType == OrderFromType.Manual)
                {
                    var result = DataSyncProxy.TryConnect();
                    if (!result)
                    {
                        _result.ErrMessage = "连接主收银失败";
                        return _result;
                    }
                }
                // An operator counts as missing when the object is null or its UserId is 0 or
                // negative; the logged-in operator then becomes the order's operator.
                if (_saleOrderData.OperatorData == null || _saleOrderData.OperatorData.UserId <= 0)
                {
                    _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
                }
                //外卖订单直接用外卖编号做取餐编号，不需要重新生成
                if (string.IsNullOrEmpty(_saleOrderData.TakeNo) && _saleOrderData.FromType != OrderFromType.Package)
                {
                    // A take number is only assigned when the lookup reports no error; on error
                    // TakeNo stays empty and the order is saved without one.
                    SQLResult<string> takeNotResult = TakeNoProxy.Instance.GetCurrentTakeNo();
                    if (string.IsNullOrEmpty(takeNotResult.ErrMessage))
                    {
                        _saleOrderData.TakeNo = takeNotResult.Data;
                    }
                }
                //自助单在取餐号前面加"自助#"以区分手动单
                if (_saleOrderData.FromType == OrderFromType.SelfService && !string.IsNullOrWhiteSpace(_saleOrderData.TakeNo) && !_saleOrderData.TakeNo.Contains("自助"))
                {
                    // For example take number 12 becomes 自助#12; the Contains check keeps an order
                    // that is saved again from getting the prefix twice.
                    _saleOrderData.TakeNo = "自助#" + _saleOrderData.TakeNo;
                }
            }
            catch(Exception ex)
            {
                //拿不到主收银号无所谓，不影响下单
                GLog.Instance.WriteLog($"结账保存离线表时，主副收银同步异常:{ex.Message}{ex.StackTrace}", GLogEnum.Error);
            }

            // The DAO result replaces the local _result, so from here on its ErrMessage decides
            // whether the call-number steps run.
            _result = _saleOrderDao.SaveToOffline(_saleOrderData, noupload);
            //增加合桌操作，根据sourceno关联到合桌单后，更新为正式单号
            List<string> sourceNos = new List<string>();
            // SourceNos is read as a comma-separated list with optional single quotes, for example
            // 'A1','A2' becomes A1 and A2.
            sourceNos = _saleOrderData.SourceNos.Replace("'", "").Split(',').ToList();
            //有合或并桌的情况就要更新订单号
            if (_saleOrderData.DeskList.Count > 1)
            {
                // Points the dish-out records of every source order at the saved order's number; a
                // failure is only logged and does not change the returned result.
                SQLResult<bool> updateResult = new DishOutProxy().UpdateOrderNo(sourceNos, _saleOrderData.OrderNo);
                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(updateResult.ErrMessage, GLogEnum.Error);
                }
            }

            // Call-number records are written only after a successful save and only when the
            // IsOpenCallNum parameter is Y, which defaults to N when unset.
            if (string.IsNullOrEmpty(_result.ErrMessage) && SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsOpenCallNum", "N") == "Y")
            {
                CallNumberProxy callProxy = CallNumberProxy.Instance;
                callProxy.InsertData(_saleOrderData);
                //如果这笔单中的所有菜量都是负的且它引用了一个不是这笔订单的其他订单，则将此订单生成的小票删除
                decimal saleQty = _saleOrderData.ItemList.Sum(f => f.SaleQuantity);
                // A negative total means a return order. Worked case: the original order sold 5 in
                // total, and this order has a SaleQuantity sum of -2 and return quantities summing
                // to 3. Since 3 + 2 equals 5, everything was returned and the original's call
                // ticket is deleted. Abs lets the return quantities be stored with either sign.
                if (saleQty < 0)
                {
                    if (defaultOrderData != null)
                    {
                        decimal returnQty = _saleOrderData.ReturnInfoList.Sum(f => f.Quantity);
                        if (defaultOrderData.ItemList.Sum(f => f.SaleQuantity) == Math.Abs(returnQty) + Math.Abs(saleQty))
                        {
                            callProxy.DeleteByBillNo(defaultOrderData.OrderNo);
                        }
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// 保存交易单数据(到离线表)
        /// </summary>
        /// <param name="_saleOrderData">交易单数据</param>
        public SQLResult<SaleOrderData> SaveToOfflineNew(SaleOrderData _saleOrderData, string tempOrderNo, bool noupload = false, SaleOrderData defaultOrderData = null)
        {
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            SaleOrderDao _saleOrderDao = new SaleOrderDao();
            try
            {
                if (_saleOrderData.SaleType == OrderType.Common && _saleOrderData.FromType == OrderFromType.Manual)
                {
                    var result = DataSyncProxy.TryConnect();
                    if (!result)
                    {
                        _result.ErrMessage = "连接主收银失败";
                        return _result;
                    }
                }
                if (_saleOrderData.OperatorData == null || _saleOrderData.OperatorData.UserId <= 0)
                {
                    _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
                }
                //外卖订单直接用外卖编号做取餐编号，不需要重新生成
                if (string.IsNullOrEmpty(_saleOrderData.TakeNo) && _saleOrderData.FromType != OrderFromType.Package)
                {
                    SQLResult<string> takeNotResult = TakeNoProxy.Instance.GetCurrentTakeNo();
                    if (string.IsNullOrEmpty(takeNotResult.ErrMessage))
                    {
                        _saleOrderData.TakeNo = takeNotResult.Data;
                    }
                }
                //自助单在取餐号前面加"自助#"以区分手动单
                if (_saleOrderData.FromType == OrderFromType.SelfService && !string.IsNullOrWhiteSpace(_saleOrderData.TakeNo) && !_saleOrderData.TakeNo.Contains("自助"))
                {
                    _saleOrderData.TakeNo = "自助#" + _saleOrderData.TakeNo;
                }
            }
            catch (Exception ex)
            {
                //拿不到主收银号无所谓，不影响下单
                GLog.Instance.WriteLog($"结账保存离线表时，主副收银同步异常:{ex.Message}{ex.StackTrace}", GLogEnum.Error);
            }

            // Same pipeline as SaveToOffline, except the DAO also receives tempOrderNo.
            _result = _saleOrderDao.SaveToOfflineNew(_saleOrderData,tempOrderNo, noupload);
            //增加合桌操作，根据sourceno关联到合桌单后，更新为正式单号
            List<string> sourceNos = new List<string>();
            sourceNos = _saleOrderData.SourceNos.Replace("'", "").Split(',').ToList();
            //有合或并桌的情况就要更新订单号
            if (_saleOrderData.DeskList.Count > 1)
            {
                SQLResult<bool> updateResult = new DishOutProxy().UpdateOrderNo(sourceNos, _saleOrderData.OrderNo);
                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(updateResult.ErrMessage, GLogEnum.Error);
                }
            }

            // In this version both follow-up steps, desk release and call-number handling, are
            // gated on a successful save.
            if (string.IsNullOrEmpty(_result.ErrMessage))
            {
                if (_saleOrderData.IsTemporary && _saleOrderData.DeskData != null)
                {
                    // A temporary order that has a desk frees it: UseState is set to Finish and
                    // the upload runs on a background task that is not awaited, so the method
                    // returns before the upload completes and any upload error is not seen here.
                    DeskService deskService = new DeskService();
                    _saleOrderData.DeskData.UseState = DeskState.Finish;
                    Task.Factory.StartNew(() => deskService.UploadDeskState(new List<LocalMode.BaseInfo.Desk.DeskData>() { _saleOrderData.DeskData }));
                }

                //判断是不是开启了呼叫码
                if (SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsOpenCallNum", "N") == "Y")
                {
                    CallNumberProxy callProxy = CallNumberProxy.Instance;
                    callProxy.InsertData(_saleOrderData);
                    //如果这笔单中的所有菜量都是负的且它引用了一个不是这笔订单的其他订单，则将此订单生成的小票删除
                    decimal saleQty = _saleOrderData.ItemList.Sum(f => f.SaleQuantity);
                    // Same full-return check as in SaveToOffline: the original order's call ticket
                    // goes when the absolute sale and return quantities here add up to its total
                    // sold quantity.
                    if (saleQty < 0)
                    {
                        if (defaultOrderData != null)
                        {
                            decimal returnQty = _saleOrderData.ReturnInfoList.Sum(f => f.Quantity);
                            if (defaultOrderData.ItemList.Sum(f => f.SaleQuantity) == Math.Abs(returnQty) + Math.Abs(saleQty))
                            {
                                callProxy.DeleteByBillNo(defaultOrderData.OrderNo);
                            }
                        }
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// 保存交易单数据(到离线表)的快餐版本
        /// </summary>
        /// <param name="_saleOrderData">交易单数据</param>
        public SQLResult<SaleOrderData> SaveToOfflineFastFood(SaleOrderData _saleOrderData, bool noupload = false, SaleOrderData defaultOrderData = null)
        {
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            SaleOrderDao _saleOrderDao = new SaleOrderDao();
            try
            {
                if (_saleOrderData.SaleType == OrderType.Common && _saleOrderData.FromType == OrderFromType.Manual)
                {
                    var result = DataSyncProxy.TryConnect();
                    if (!result)
                    {
                        _result.ErrMessage = "连接主收银失败";
                        return _result;
                    }
                }
                if (_saleOrderData.OperatorData == null || _saleOrderData.OperatorData.UserId <= 0)
                {
                    _saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData;
                }
                //外卖订单直接用外卖编号做取餐编号，不需要重新生成
                if (string.IsNullOrEmpty(_saleOrderData.TakeNo) && _saleOrderData.FromType != OrderFromType.Package)
                {
                    SQLResult<string> takeNotResult = TakeNoProxy.Instance.GetCurrentTakeNo();
                    if (string.IsNullOrEmpty(takeNotResult.ErrMessage))
                    {
                        _saleOrderData.TakeNo = takeNotResult.Data;
                    }
                }
                //自助单在取餐号前面加"自助#"以区分手动单
                if (_saleOrderData.FromType == OrderFromType.SelfService && !string.IsNullOrWhiteSpace(_saleOrderData.TakeNo) && !_saleOrderData.TakeNo.Contains("自助"))
                {
                    _saleOrderData.TakeNo = "自助#" + _saleOrderData.TakeNo;
                }
            }
            catch (Exception ex)
            {
                //拿不到主收银号无所谓，不影响下单
                GLog.Instance.WriteLog($"结账保存离线表时，主副收银同步异常:{ex.Message}{ex.StackTrace}", GLogEnum.Error);
            }

            // The fast-food DAO save; unlike the other two methods, there is no merged-desk order
            // number update afterwards.
            _result = _saleOrderDao.SaveToOfflineFastFood(_saleOrderData, noupload);
            //增加合桌操作，根据sourceno关联到合桌单后，更新为正式单号
            List<string> sourceNos = new List<string>();
            sourceNos = _saleOrderData.SourceNos.Replace("'", "").Split(',').ToList();
            //快餐版没有合桌情况

            if (string.IsNullOrEmpty(_result.ErrMessage) && SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsOpenCallNum", "N") == "Y")
            {
                // Runs only after a successful save with IsOpenCallNum set to Y, as in
                // SaveToOffline.
                CallNumberProxy callProxy = CallNumberProxy.Instance;
                callProxy.InsertData(_saleOrderData);
                //如果这笔单中的所有菜量都是负的且它引用了一个不是这笔订单的其他订单，则将此订单生成的小票删除
                decimal saleQty = _saleOrderData.ItemList.Sum(f => f.SaleQuantity);
                // Return-order case: the original order's call ticket is deleted when the absolute
                // sale plus return quantities here equal its total sold quantity.
                if (saleQty < 0)
                {
                    if (defaultOrderData != null)
                    {
                        decimal returnQty = _saleOrderData.ReturnInfoList.Sum(f => f.Quantity);
                        if (defaultOrderData.ItemList.Sum(f => f.SaleQuantity) == Math.Abs(returnQty) + Math.Abs(saleQty))
                        {
                            callProxy.DeleteByBillNo(defaultOrderData.OrderNo);
                        }
                    }
                }
            }
            return _result;
        }

    }
}
