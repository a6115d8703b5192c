/*
 * Builds three download payloads for a mobile shop client: set-meal option trees from the local
 * dish list, a pay and shop configuration model, and a tea-fee list. Each public method starts an
 * APIResult with State true and a Code naming the data set, and turns any exception into State
 * false with the exception message in Msg. The configuration payload merges stored mobile-shop
 * JSON, settings from MobileShopApplictionContext.Current, the pay-mode table, refund reasons and
 * local table timestamps. The card read/write password is converted by GetPWD into signed byte
 * values. The methods share the proxy fields m_dinnerTableProxy, m_refundNoteProxy and
 * m_webSystemConfigSettingProxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Microsoft.Common;
using MobileShop.Model.Buness;
using JalviNo.MobileShop.Context;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using System.Data;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WaitDish;


using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Refund;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Refund;
using WebService.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
namespace MobileShop.Service
{
    /// <summary>
    /// 下载基础数据信息业务操作实现
    /// </summary>
    public partial class DownloadBaseDataServices : IDownloadBaseData
    {
        /// <summary>
        /// 获取套餐菜品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public APIResult GetSuits<T>(T param) where T : Request<DefaultRequest>
        {
            GLog.WriteLocalOperLog("DownloadBaseDataServices.GetSuits");
            // Only the catch block clears State, so a shop with no set meals still returns State
            // true with an empty list in Data.
            var result = new APIResult { State = true, Msg = "操作成功", Code = "Suits" };
            try
            {
                //获取有设置套餐子菜品的原始产品（原始数据带菜品规格）
                var resultList = new List<SuitItem>();
                //获取套餐菜品
                var suitList = m_dinnerTableProxy.GetLocalDishList().Data.Where(x => x.ChildItemGroups != null
                                        && x.ChildItems != null
                                        && x.ChildItemGroups.Count > 0
                                        && x.ChildItems.Count > 0).ToList();
                // suitList holds only dishes whose ChildItemGroups and ChildItems are both
                // non-empty. If GetLocalDishList returns null Data, the Where call throws and the
                // catch reports the failure.
                if (suitList != null)
                {
                    // Creates one SuitItem per distinct ItemId by comparing trimmed strings, so a
                    // dish listed twice yields a single entry; its options are filled in by the
                    // loop below.
                    suitList.ForEach(o =>
                    {
                        if (resultList.Where(m => m.SuitNo.Trim() == o.ItemId.ToString().Trim()).ToList().Count() == 0)
                        {
                            resultList.Add(new SuitItem { SuitNo = o.ItemId.ToString().Trim(), DishSuitOptionItem = new List<DishSuitOption>() });
                        }
                    });

                    //获取套餐菜品数据
                    foreach (var item in resultList)
                    {
                        //组套餐菜品数量
                        var flowid = 0;
                        var DishSuitOptionItem = new List<DishSuitOption>();
                        int DishCount = 1;
                        // When duplicates exist, only the groups of the first matching dish are
                        // used.
                        var Suit = suitList.Where(x => x.ItemId.ToString() == item.SuitNo).FirstOrDefault();
                        if (Suit != null)
                        {
                            // Sorting by group Id makes FlowId j and the option Index numbering
                            // follow group Id order rather than list order.
                            var packageGroups = Suit.ChildItemGroups.OrderBy(x => x.Id).ToList();
                            for (int j = 0; j < packageGroups.Count; j++)
                            {
                                var packageGroup = packageGroups[j];
                                // Null groups and groups without ChildItems are skipped, but j
                                // still advances, so FlowId values can have gaps.
                                if (packageGroup != null && packageGroup.ChildItems != null)
                                {
                                    DishSuitOption itempackageGroup = new DishSuitOption();
                                    var suitItemList = new List<DishSuitItemModel>();
                                    foreach (var itemdetail in packageGroup.ChildItems)
                                    {

                                        DishSuitItemModel moduleItem = new DishSuitItemModel();
                                        moduleItem.SuitItem = null;
                                        moduleItem.SuitNo = Suit.ItemId.ToString();
                                        moduleItem.SuitItemName = itemdetail.ItemName;
                                        // A PackageQuantity of 0 is treated as 1; for example, 0
                                        // gives Num 1 and 2 gives Num 2.
                                        moduleItem.Num = itemdetail.PackageQuantity == 0 ? 1 : itemdetail.PackageQuantity;
                                        moduleItem.MinNum = 0;
                                        moduleItem.FlowId = j;
                                        moduleItem.DishNo = itemdetail.ItemId.ToString();
                                        moduleItem.Spec = itemdetail.ChildSpecName;
                                        moduleItem.PriceAdd = itemdetail.PackageAddPrice;
                                        // Any non-zero PackageIsDefault marks the item as default
                                        // and chosen, but ChooseCount is 1 only when the value is
                                        // exactly 1. A value of 2 therefore gives Choosed true
                                        // with ChooseCount 0.
                                        moduleItem.IsDefault = itemdetail.PackageIsDefault == 0 ? false : true;
                                        moduleItem.Choosed = itemdetail.PackageIsDefault == 0 ? false : true;
                                        moduleItem.ChooseCount = itemdetail.PackageIsDefault == 1 ? 1 : 0;
                                        // PriceData is dereferenced without a check; if it is
                                        // null, the whole call fails into the catch.
                                        moduleItem.OPirce = itemdetail.PriceData.RetailPrice;
                                        moduleItem.pic = null;
                                        moduleItem.desc = null;
                                        // When a picture exists, its FileName fills both pic and
                                        // desc; otherwise both stay null.
                                        if (itemdetail.PictureData != null)
                                        {
                                            string name = itemdetail.PictureData.FileName;
                                            moduleItem.pic = name;
                                            moduleItem.desc = itemdetail.PictureData.FileName;
                                        }
                                        moduleItem.num_packnum = 0;
                                        moduleItem.num_packprice = 0;
                                        moduleItem.Behaviors = null;


                                        if (itemdetail.AttachPropertyList != null)
                                        {

                                            var _dishBehaviors = new List<DishBehavior>();
                                            // Behaviors are taken only when both the outer
                                            // property and the inner property have code taste or
                                            // condiments. Inner entries with ItemId 0 are skipped.
                                            itemdetail.AttachPropertyList.Where(x => x.PropertyCode == "taste" || x.PropertyCode == "condiments").ToList().ForEach(behavior =>
                                            {
                                                foreach (var _ch in behavior.Properties)
                                                {
                                                    if (_ch.ItemId != 0)
                                                    {
                                                        if (_ch.PropertyCode == "taste" || _ch.PropertyCode == "condiments")
                                                        {
                                                            _ch.Items.ForEach(I =>
                                                            {
                                                                DishBehavior tmp = new DishBehavior();
                                                                tmp.DishNo = itemdetail.ItemId.ToString();
                                                                tmp.BehaviorNo = I.PropertyItemId.ToString();
                                                                tmp.BehaviorName = I.PropertyItemName;
                                                                if (_ch.PropertyCode == "taste")
                                                                {
                                                                    // QtyFlag encodes the kind and the quantity rule:
                                                                    // taste gives B when IsItemNumEqual is set and N
                                                                    // otherwise, while condiments give K or Y in the
                                                                    // same way.
                                                                    tmp.QtyFlag = I.IsItemNumEqual ? "B" : "N";
                                                                }
                                                                else if (_ch.PropertyCode == "condiments")
                                                                {
                                                                    tmp.QtyFlag = I.IsItemNumEqual ? "K" : "Y";
                                                                }
                                                                tmp.Count = 0;
                                                                tmp.BehaviorTypeNo = behavior.PropertyId.ToString();
                                                                tmp.BehaviorTypeName = behavior.PropertyName;
                                                                // Every behavior starts unchosen with Count 0, and
                                                                // its price comes from Convert.ToDecimal on the
                                                                // property item Price.
                                                                tmp.AddPrice = Convert.ToDecimal(I.Price);
                                                                tmp.Choosed = false;
                                                                tmp.multiflag = true;
                                                                _dishBehaviors.Add(tmp);
                                                            });
                                                        }
                                                    }
                                                }
                                            });
                                            // Behaviors stays null rather than an empty list when
                                            // nothing qualifies, so consumers must handle null.
                                            if (_dishBehaviors != null && _dishBehaviors.Count > 0)
                                            {
                                                moduleItem.Behaviors = _dishBehaviors;
                                            }
                                        }

                            
                                        if (moduleItem != null)
                                        {
                                            // This replaces the MinNum of 0 set above, so every
                                            // item in a group carries the group's SelectQty.
                                            moduleItem.MinNum = packageGroup.SelectQty;
                                            suitItemList.Add(moduleItem);
                                        }
                                    }

                                    if (suitItemList != null && suitItemList.Count > 0)
                                    {
                                        // A group with SelectQty 1 and exactly one item is a fixed
                                        // choice. Its item is forced chosen with MinNum 1 and
                                        // becomes its own option with Count 1. FlowId is j +
                                        // DishCount + 1: the first such group at j 0 with
                                        // DishCount 1 gets 2, DishCount becomes 2, and a later one
                                        // at j 2 gets 5.
                                        if (packageGroup.SelectQty == 1 && packageGroup.SelectQty == suitItemList.Count)
                                        {
                                            foreach (var module in suitItemList)
                                            {
                                                module.ChooseCount = 1;
                                                module.Choosed = true;
                                                module.FlowId = j + DishCount+1;
                                                module.MinNum = 1;
                                                DishCount++;
                                                itempackageGroup = new DishSuitOption();
                                                itempackageGroup.SuitItems = new List<DishSuitItemModel> { module };
                                                itempackageGroup.Count = 1;
                                                flowid++;
                                                itempackageGroup.Index = flowid.ToString();
                                                DishSuitOptionItem.Add(itempackageGroup);
                                            }
                                            // continue skips the generic option below, so a
                                            // fixed-choice group is never added twice.
                                            continue;
                                        }

                                        // Otherwise the whole group becomes one option whose Count
                                        // is SelectQty, meaning how many of its items may be
                                        // picked.
                                        itempackageGroup.SuitItems = suitItemList;
                                        itempackageGroup.Count = packageGroup.SelectQty;
                                        // flowid counts the options emitted across both branches
                                        // for this suit, so Index runs 1, 2, 3 and so on with no
                                        // gaps.
                                        flowid++;
                                        itempackageGroup.Index = flowid.ToString();
                                        DishSuitOptionItem.Add(itempackageGroup);
                                    }



                                }

                            }

                            // Suits whose dish is not found keep the empty option list they were
                            // created with.
                            item.DishSuitOptionItem = DishSuitOptionItem;
                        }

                    }
                }
                // Data is set only when the whole build succeeds; after an exception, Data stays
                // unset.
                result.Data = resultList;
            }
            catch (Exception ex)
            {
                result.State = false;
                result.Msg = ex.Message;
            }
            // The full serialized result is logged, so large menus produce large log entries.
            GLog.WriteLocalOperLog("下载套餐数据返回:" + JsonConvert.SerializeObject(result));
            return result;
        }
        /// <summary>
        /// 获取支付模式信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public APIResult GetPayConfig<T>(T param) where T : Request<DefaultRequest>
        {
            var result = new APIResult { State = true, Msg = "操作成功", Code = "PayConfig" };

            try
            {
                // The request is logged before any work, so a later failure can be matched to its
                // input.
                GLog.WriteLocalOperLog("获取支付配置请求参数:" + JsonConvert.SerializeObject(param));

                // An error from GetMobileShop is only logged and does not stop the method. Without
                // Data, jsonstr stays empty and the reduced model in the else branch is returned.
                var dict = m_dinnerTableProxy.GetMobileShop("mobileShopConfig");
                String jsonstr = string.Empty;
                if (!string.IsNullOrEmpty(dict.ErrMessage))
                {
                    GLog.WriteLocalOperLog("GetMobileShop:"+dict.ErrMessage);
                }
                if (dict.Data != null)
                {
                    // The first pair keyed mobileShopConfig supplies the JSON; any later
                    // duplicates are ignored.
                    foreach (var p in dict.Data)
                    {
                        if (p.Key == "mobileShopConfig")
                        {
                            jsonstr = p.Value;
                            break;
                        }
                    }
                }
                // Refund reasons come from refund notes of Type 0. They are gathered before the
                // config branch, so both branches return the same list, which is empty when there
                // are no notes.
                var elist = new List<string>();
                var query = new RefundNoteQuery();
                query.Type = 0;
                SQLResult<List<RefundNoteData>> orderInfoList = m_refundNoteProxy.Select(query);
                if (orderInfoList.Data != null && orderInfoList.Data.Any())
                {
                    elist = orderInfoList.Data.Select(c => c.RefundReason).ToList<string>();
                }


                if (!string.IsNullOrEmpty(jsonstr))
                {
                    // If the JSON deserializes to null, result.Data stays null. The timestamp step
                    // below then returns a fresh model carrying only the timestamps.
                    var mobileConfig = JsonConvert.DeserializeObject<MobileConfig>(jsonstr);
                    if (mobileConfig != null)
                    {
                        var _data = new PayConfigModel();
                        // Most flags are read from the in-memory application context, not from the
                        // deserialized mobileConfig. mobileConfig supplies only the device list
                        // and the shop-wide BunessMode.
                        _data.VipQuickPay = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.VipQuickPay;
                        _data.DefaultUseNFC = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.DefaultUseNFC;
                        // A null IsAllowPartRefund becomes "0". The three fields below instead
                        // treat any blank value as "0".
                        _data.IsAllowPartRefund = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsAllowPartRefund ?? "0";
                        _data.IntDucIsOpen = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.UserPointDiKou;
                        _data.IsAllowInputMemberCard = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsAllowInputMemberCard;
                        // ScanCodeShowType is empty in this branch and "1" only in the no-config
                        // branch.
                        _data.ScanCodeShowType = string.Empty;
                        _data.IsCanOrderLSC = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsCanOrderLSC;
                        _data.IsHideMemberTab = string.IsNullOrWhiteSpace(MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsHideMemberTab) ? "0" : MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsHideMemberTab;
                        _data.IsHideReportTab = string.IsNullOrWhiteSpace(MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsHideReportTab) ? "0" : MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsHideReportTab;
                        _data.IsAllowUpdatePriceForConfirmWeigh = string.IsNullOrWhiteSpace(MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsAllowUpdatePriceForConfirmWeigh) ? "0" : MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsAllowUpdatePriceForConfirmWeigh;
                        // Records whether a device-specific mode was found, so the shop-wide mode
                        // only fills in when none was.
                        bool deviceModeApplied = false;
                        if (mobileConfig.DriveInfoList != null && mobileConfig.DriveInfoList.Count > 0)
                        {
                            // The first device entry whose DeviceId equals the request's DeviceId
                            // wins. An entry without a SettingModel counts as no match.
                            var info = mobileConfig.DriveInfoList.FirstOrDefault(o => o.DeviceId == param.DeviceId);
                            if (info != null && info.SettingModel != null)
                            {
                                deviceModeApplied = true;
                                // The two fast-food modes give ShopMode "0", with
                                // ScanCodeFastFoodMode "0" for A and "1" for B. All other modes
                                // give ShopMode "1". ScanCodePayWay is "1" for the cashier and
                                // fast-food modes and "2" otherwise, unknown values included.
                                switch (info.SettingModel.BunessMode)
                                {
                                    case BunessMode.高级餐饮模式:
                                        _data.ShopMode = "1";
                                        _data.ScanCodePayWay = "2";
                                        break;
                                    case BunessMode.收银模式:
                                        _data.ShopMode = "1";
                                        _data.ScanCodePayWay = "1";
                                        break;
                                    case BunessMode.诚E快餐模式A:
                                        {
                                            _data.ShopMode = "0";
                                            _data.ScanCodeFastFoodMode = "0";
                                            _data.ScanCodePayWay = "1";
                                        }
                                        break;
                                    case BunessMode.诚E快餐模式B:
                                        {
                                            _data.ShopMode = "0";
                                            _data.ScanCodeFastFoodMode = "1";
                                            _data.ScanCodePayWay = "1";
                                        }
                                        break;
                                    case BunessMode.酒楼模式:
                                        _data.ShopMode = "1";
                                        _data.ScanCodePayWay = "2";
                                        break;
                                    default:
                                        _data.ShopMode = "1";
                                        _data.ScanCodePayWay = "2";
                                        break;
                                }
                            }
                           
                        }
                        // ScanCodeShowType is always empty at this point, so the shop-wide mode
                        // runs whenever no device match set the mode above.
                        if (string.IsNullOrEmpty(_data.ScanCodeShowType) && !deviceModeApplied)
                        {
                            // Same mapping as the device switch, here from the JSON's own
                            // DownloadSetting. A null DownloadSetting in the JSON would throw and
                            // fail the call.
                            switch (mobileConfig.DownloadSetting.BunessMode)
                            {
                                case BunessMode.高级餐饮模式:
                                    _data.ShopMode = "1";
                                    _data.ScanCodePayWay = "2";
                                    break;
                                case BunessMode.收银模式:
                                    _data.ShopMode = "1";
                                    _data.ScanCodePayWay = "1";
                                    break;
                                case BunessMode.诚E快餐模式A:
                                    {
                                        _data.ShopMode = "0";
                                        _data.ScanCodeFastFoodMode = "0";
                                        _data.ScanCodePayWay = "1";
                                    }
                                    break;
                                case BunessMode.诚E快餐模式B:
                                    {
                                        _data.ShopMode = "0";
                                        _data.ScanCodeFastFoodMode = "1";
                                        _data.ScanCodePayWay = "1";
                                    }
                                    break;
                                case BunessMode.酒楼模式:
                                    _data.ShopMode = "1";
                                    _data.ScanCodePayWay = "2";
                                    break;
                                default:
                                    _data.ShopMode = "1";
                                    _data.ScanCodePayWay = "2";
                                    break;
                            }
                        }



                       

                        //套餐优惠方案
                       

                        _data.PlanDiscountList = new List<PlanDiscountModel>();
                        // Whether public behaviors are shown is copied from the application
                        // context's IsShowBehave setting.
                        _data.IsShowPublicBehavior = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsShowBehave;//是否显示公共做法

                        // The list stays empty when the context has no PayModelTable.
                        _data.PayModelList = new List<MobilePayModel>();
                        if (MobileShopApplictionContext.Current.MobileConfig.PayModelTable != null)
                        {
                            // Local pay modes are loaded once and reused for every table row.
                            var localPayMoelList = m_webSystemConfigSettingProxy.GetallLocalPaymode().Data;
                            string _payEnableChargePay = "N";
                            foreach (DataRow item in MobileShopApplictionContext.Current.MobileConfig.PayModelTable.Rows)
                            {
                                // Only rows with ch_validflag_pos "1" are sent to the client.
                                if (item["ch_validflag_pos"].ToString().Trim() == "1")
                                {
                                    // Local codes are translated to table codes first: SXP to ZU,
                                    // ZFB to UU, WX to WP and CAS to 00, with others unchanged. A
                                    // match also needs IsCanApplyRecharge "Y". For example, a
                                    // local WX mode with "Y" matches the row WP and gives
                                    // EnableChargePay "Y".
                                    var curpayMode = localPayMoelList.Where(x => (x.PayModeCode == "SXP" ? "ZU" : x.PayModeCode == "ZFB" ? "UU" : x.PayModeCode == "WX" ? "WP" : x.PayModeCode == "CAS" ? "00" : x.PayModeCode) == item["ch_paymodeno"].ToString().Trim()&&x.IsCanApplyRecharge=="Y").FirstOrDefault();
                                    // Reset for each row so a previous row's match does not carry
                                    // over.
                                    _payEnableChargePay = "N";
                                    if (curpayMode != null)
                                    {
                                        _payEnableChargePay = "Y";
                                    }
                                    // Codes and names are trimmed, and the name has the word 支付
                                    // removed before it is sent.
                                    _data.PayModelList.Add(new MobilePayModel
                                    {
                                        PayModeNo = item["ch_paymodeno"].ToString().Trim(),
                                        PayModeName = item["vch_paymode"].ToString().Trim().Replace("支付", ""),
                                        EnableChargePay = _payEnableChargePay
                                    });
                                }
                            }
                        }

                        // The stored card read/write password is converted by GetPWD into the
                        // signed key array sent as ICKey.
                        var rwPwd = m_dinnerTableProxy.GetRfRwPass();
                        _data.ICKey = GetPWD(rwPwd);
                        // OpenAfterWeight is true only when GLog.isWeightCount is "Y" and the
                        // context's BunessMode is 高级餐饮模式; every other mode forces it false.
                        _data.OpenAfterWeight = GLog.isWeightCount == "Y" ? true : false;
                        if (MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode!=BunessMode.高级餐饮模式)
                        {
                            _data.OpenAfterWeight = false;
                        }
                        _data.ReturnDishReasonList = elist;
                        result.Data = _data;
                    }
                }
                else
                {
                    // Without stored config, the client gets only refund reasons, ScanCodeShowType
                    // "1" and, below, the timestamps.
                    PayConfigModel p = new PayConfigModel();
                    p.ReturnDishReasonList = elist;
                    p.ScanCodeShowType = "1";
                    result.Data = p;
                }

                // The timestamp step runs for both branches and also for a null deserialization
                // result. The client therefore always receives the latest item, category, table
                // and table-area timestamps.
                var proxy = new DownDataDao();
                var items_id = proxy.GetMaxTimestamp("items");
                var categories_id = proxy.GetMaxTimestamp("categories");
                var tables_id = proxy.GetMaxTimestamp("tables");
                var tableareas_id = proxy.GetMaxTimestamp("tableareas");
                PayConfigModel _data2;
                if (result.Data != null)
                {
                    // result.Data is a PayConfigModel in every branch above, so the as cast does
                    // not yield null here.
                    _data2 = result.Data as PayConfigModel;
                }
                else
                {
                    _data2 = new PayConfigModel();
                }
                _data2.dishinfo_time_stamp = items_id.ToString();
                _data2.dishtype_time_stamp = categories_id.ToString();
                _data2.tableinfo_time_stamp = tables_id.ToString();
                _data2.tabletype_time_stamp = tableareas_id.ToString();
                result.Data = _data2;
            }
            catch (Exception ex)
            {
                // The whole exception, stack included, is logged, while only its message goes back
                // to the client.
                GLog.WriteLocalOperLog("下载支付配置数据:" + ex);
                result.State = false;
                result.Msg = ex.Message;
            }
            GLog.WriteLocalOperLog("下载支付配置数据返回:" + JsonConvert.SerializeObject(result));
            return result;
        }


        /// <summary>
        /// Turns the password string into six key bytes and returns them as signed values from -128
        /// to 127. Any parse exception propagates to GetPayConfig's catch.
        /// </summary>
        private int[] GetPWD(string rwPwd)
        {
            // Both return values are discarded, so these calls act only through their own side
            // effects.
            SystemParmProxy.GetValue("rw_type", "NONE", -1L, null, null);
            SystemParmProxy.GetValue("sav_ictype", "M1", -1L, null, null);

            byte[] read_pwd = null;
            // A null or empty password falls back to a fixed twelve-hex-digit default, which the
            // hex branch below parses.
            if (string.IsNullOrEmpty(rwPwd))
            {
                rwPwd = "FFFFFFFFFFFF";
            }

            // A six-character string is taken as literal characters encoded with Encoding.Default
            // rather than as hex.
            if (rwPwd.Length == 6)
            {
                read_pwd = System.Text.Encoding.Default.GetBytes(rwPwd);
            }
            else
            {
                // Any other length is parsed as six two-digit hex pairs from the start of the
                // string. Characters past the twelfth are ignored, fewer than twelve makes
                // Substring throw, and non-hex digits make Convert throw.
                read_pwd = new byte[6];
                int strIndex = 0;
                for (var i = 0; i < read_pwd.Length; i++)
                {
                    read_pwd[i] = (byte)(Convert.ToInt64(rwPwd.Substring(strIndex, 2), 16));
                    strIndex += 2;
                }
            }
            int[] intpwd = new int[read_pwd.Length];

            // Only arrays longer than one byte are converted; otherwise the result stays all
            // zeros.
            if (read_pwd != null && read_pwd.Length > 1)
            {
                for (int i = 0; i < read_pwd.Length; i++)
                {
                    // Bytes 128 to 255 map to -128 to -1 like a signed byte. For example, A1 (161)
                    // becomes -95, while 7F stays 127.
                    if (read_pwd[i] > 127)
                        intpwd[i] = read_pwd[i] - 256;
                    else
                        intpwd[i] = read_pwd[i];
                }
            }
            return intpwd;
        }

      
        /// <summary>
        /// 获取茶位费
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public APIResult GetTeaFee<T>(T param) where T : Request<DefaultRequest>
        {
            // Nothing inside the try can throw, so the result always has State true with an empty
            // TableTeaFee list.
            var result = new APIResult { State = true, Msg = "操作成功", Code = "TeaFee" };
            var dataModelList = new List<TableTeaFee>();
            try
            {
              

                result.Data = dataModelList;
            }
            catch (Exception ex)
            {
                result.State = false;
                result.Msg = ex.Message;
            }
            return result;
        }

     
    }

}
