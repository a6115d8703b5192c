/*
 * Serves mobile-shop requests for base data by calling web proxies and reshaping their results
 * into APIResult objects. GetTables works out whether the calling device counts as XMS from the
 * mobile configuration, fetches all tables, rejects XMS callers that have no usable table, then
 * sorts the tables and projects them into anonymous objects. GetPaihaoTypes fetches queue table
 * types and maps them to display/value pairs. GetTables reports a caught exception through State
 * false and its message, while GetPaihaoTypes swallows errors and still reports success.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Refund;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.SystemUtil;
using JalviNo.MobileShop.Context;
using JalviNo.SocketClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MobileShop.Service
{
    /// <summary>
    ///  下载基础资料
    /// </summary>
    [ProductFlag(ProductCodes.Dinner)]
    public partial class DownloadBaseDataServices : IDownloadBaseData
    {
        /// <summary>
        /// Both methods below fetch their data through this proxy; it is created once with the
        /// service instance.
        /// </summary>
        WebDownloadBaseDataProxy m_dinnerTableProxy = new WebDownloadBaseDataProxy();
        WebSystemConfigSettingProxy m_webSystemConfigSettingProxy = new WebSystemConfigSettingProxy();
        FlavorRegionalProxy m_regionalProxy = new FlavorRegionalProxy();
        RefundNoteProxy m_refundNoteProxy = new RefundNoteProxy();

        public DownloadBaseDataServices()
        {

        }

        /// <summary>
        /// 获取桌台信息
        /// </summary>
        /// <returns></returns>
        public APIResult GetTables<T>(T param) where T : Request<DefaultRequest>
        {
            // Starts as success; the XMS check and the catch block are the only places that turn
            // State to false.
            APIResult result = new APIResult { State = true, Msg = "操作成功", Code = "Tables" };
            try
            {
                var deviceId = JalviNoContext.GetUUID();

                // Stays MobileShop when the device list is null or does not contain this device
                // id.
                var orderFromtype = OrderFromType.MobileShop;
                if (MobileShopApplictionContext.Current.MobileConfig.DriveInfoList != null && MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Any(c => c.DeviceId == deviceId))
                {
                    // If several entries share the device id, Find takes the first one.
                    var driveInfo = MobileShopApplictionContext.Current.MobileConfig.DriveInfoList.Find(c => c.DeviceId == deviceId);

                    // A blank DeviceType counts as "EPos". The comparison is case-sensitive, so
                    // any other value, including "epos", selects XMS.
                    var DeviceType = string.IsNullOrWhiteSpace(driveInfo.DeviceType) ? "EPos" : driveInfo.DeviceType;
                    if (DeviceType!="EPos")
                    {
                        orderFromtype = OrderFromType.XMS;
                    }
                    else
                    {
                        orderFromtype = OrderFromType.MobileShop;
                    }
                  
                }
              

                // Blocks the calling thread for 600 ms on every request before tables are fetched.
                Thread.Sleep(600);
                var tables = m_dinnerTableProxy.GetAllTables();

                if (orderFromtype == OrderFromType.XMS)
                {
                    // XMS callers need at least one desk not named "Q000". A null result, an empty
                    // list or a list holding only Q000 desks returns failure with a message
                    // telling the user to add desks in the back office.
                    if (tables == null || tables.Data == null || !tables.Data.Any(c => c.DeskName != "Q000"))
                    {
                        result.State = false;
                        result.Msg = "请到后台-集团档案-桌位管理-新增桌位";
                        return result;
                    }
                }

                List<object> list = new List<object>();

                if (tables != null && tables.Data != null)
                {
                    string _deskName = "";
                    // If any desk has a positive SortNo, the whole list is ordered by SortNo.
                    // Desks with SortNo 0 or below then come first, and ties are broken by AreaId
                    // and DeskId.
                    if (tables.Data.Count(f => f.SortNo > 0) > 0)
                    {

                        tables.Data = tables.Data.OrderBy(f => f.SortNo).ThenBy(f => f.AreaId).ThenBy(f => f.DeskId).ToList();
                    }
                    else
                    {
                        // When no SortNo is set, desks are ordered by area and then by name using
                        // FileNameComparer.
                        tables.Data = tables.Data.OrderBy(f => f.AreaId).ThenBy(f => f.DeskName, new Evmetor.Client.WinApps.POS.Common.FileNameComparer()).ToList();
                    }

                    tables.Data.ForEach(delegate (DeskData f)
                    {
                        // Only consecutive duplicates are dropped, and the first desk of each run
                        // is kept. For example, names A, A, B give A, B, but A, B, A keeps both A
                        // entries, which can happen under SortNo ordering.
                        if (_deskName != f.DeskName)
                        {
                            _deskName = f.DeskName;

                            var data = new
                            {
                                AreaCode=f.AreaCode,
                                Sys_areaId =f.Sys_areaId,
                                ch_companyno=f.ch_companyno,
                                DeskHeight=f.DeskHeight,
                                DeskWidth=f.DeskWidth,
                                DeskRow=f.DeskRow,
                                DeskCol=f.DeskCol,
                                ch_system_type=f.ch_system_type,
                                ProductCode = f.ProductCode,
                                sd_date = f.sd_date,
                                AreaId=f.AreaId,
                                AreaName =f.AreaName,
                                AreaNo =f.AreaNo,
                                DeskStatus = f.DeskStatus,
                                DeskFloorNo=f.DeskFloorNo,
                                DeskId = f.DeskId,
                                DeskName = f.DeskName,
                                DeskType = f.DeskType,
                                DeskTypeName = f.DeskTypeName,
                                SortNo = f.SortNo,
                                DeskPeopleNumber = f.DeskPeopleNumber,
                                OnActive = f.OnActive,

                                DeskNameShort = f.DeskNameShort,
                                CodeAllowQuickOpen = f.CodeAllowQuickOpen,
                                LastUpdateTime = f.LastUpdateTime,
                                LockFlag = f.LockFlag
                            };

                            list.Add(data);
                        }
                    });
                }
                // For non-XMS callers with a null result, Data is an empty list and State stays
                // true.
                result.Data = list;
            }
            catch (Exception ex)
            {
                // Any exception from the configuration lookup, the proxy call or the mapping ends
                // up here.
                result.State = false;
                result.Msg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取排队桌台类型
        /// </summary>
        /// <returns></returns>
        public APIResult GetPaihaoTypes<T>(T param) where T : Request<DefaultRequest>
        {
            List<object> list = new List<object>();
            try
            {
                // Any exception here, including a null response from the proxy, is swallowed by
                // the empty catch.
                var queueTypes = m_dinnerTableProxy.GetPaihaoTypes().Data;
                if (queueTypes != null)
                {
                    foreach (var item in queueTypes.ToList())
                    {
                        list.Add(new { DisplayMember = item.vch_name, ValueMember = item.ch_typeno });
                    }
                }
            }
            catch
            {

            }
            // Always reports success, so an empty Data list covers both the case of no queue types
            // and a failed call.
            return new APIResult { State = true, Code = "PaihaoTypes", Data = list };
        }
    }
}
