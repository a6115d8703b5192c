/*
 * Works out bill numbers and saves mobile orders for a table, switching on the configured business
 * mode and sharing the one _dbHelper for queries and transactions. GetBillNo reuses a table's open
 * bill in temporary modes and otherwise generates a new number. RequestOfflineDataV2 builds a
 * checkout model from dish, memo and member JSON, rejects the order if warned dishes would be
 * oversold, then runs OrderDishDis and SaveTableDishes. It commits only after both succeed, and
 * only then calls ReturnOrder. Confirm simply hands off to ConfirmNew.
 */
namespace EVMETOR.MobileShop.Service
{
    using IDishWarnService = EVMETOR.Middleware.Services.Pos.IDishWarnService;
    using ServiceProxy = EVMETOR.Middleware.ServiceProxy;
    using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using EVMETOR.Client.Common;
    using EVMETOR.Client.Common.Business;
    using EVMETOR.Core;
    using EVMETOR.Core.Data;
    using EVMETOR.MobileShop.Common;
    using EVMETOR.Middleware;
    using EVMETOR.Middleware.Data;
    using EVMETOR.Middleware.Models;
    using EVMETOR.Middleware.Models.BaseData;
    using EVMETOR.Middleware.Models.Pos;
    using EVMETOR.Middleware.Models.Sys;
    using EVMETOR.Middleware.Models.Vip;
    using EVMETOR.Middleware.Services.BaseData;
    using EVMETOR.Middleware.Services.Pos;
    using System;
    using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
    using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions; using System.Threading.Tasks; using System.Web;
    using System.IO; using System.Net;
    using JalviNo.Dinner.MobileShop.ClientMiddleware;
    using System.Collections.Concurrent;
    using JalviNo.Dinner.MobileShop.NetworkMiddleware;
    using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
    using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
    using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
    using EVMETOR.Hardware;
    using EVMETOR.WCTQueuingNumServices;
    using JalviNo.Dinner.MobileShop.ClientService;
    using System.Windows.Forms;
    using System.Web.Http.Results;
    using System.Net.Http;
    using Castle.Core.Resource;
    using System.Net.NetworkInformation;

    /// <summary>
    /// 危厨3.0订单方法
    /// </summary>
    [ProductFlag(ProductCodes.WCT)]

    public partial class OrderServices : IOrderServices, IBaseBusiness
    {

        /// <summary>
        /// 数据源
        /// </summary>
        protected IDatabaseHelper _dbHelper = DataProviderFactory.CreateDataProvider();

        /// <summary>
        /// Exposed read-only through CheckoutModel; nothing in this part of the class assigns it.
        /// </summary>
        private CheckoutMasterModel _checkout;

        /// <summary>
        /// 单号
        /// </summary>
        internal CheckoutMasterModel CheckoutModel
        {
            get { return _checkout; }
        }


        #region 获取单号

        /// <summary>
        /// 获取单号
        /// </summary>
        /// <param name="tableno">台位号</param>
        /// <param name="kind">原有流程时可为空，返回已经开台的账单号，如果账单号为空时生成一个新的账单号</param>
        /// <returns></returns>
        public APIResult GetBillNo(string tableno, string kind, string original = "")
        {
            var result = new APIResult();
            result.State = false;
            try
            {
                Logger.WriteMobileShopLog(string.Format("GetBillNo : tableno:{0}  kind :{1}", tableno, kind));
                // Defaults for a mode that matches no branch below: empty bill number,
                // non-temporary, model "1".
                string billno = "";
                string istemp = "0";
                string model = "0";
                // Maps the business mode to a pair of flags: QR ordering gives istemp "1" and
                // model "2", prepaid gives "1" and "4", seat ordering gives "1" and "1", and any
                // other mode gives "0" and "1".
                if ((int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == (int)BunessMode.WctQrOrder
                    || (int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == (int)BunessMode.WctSeatOrder
                    || (int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == (int)BunessMode.WctPrepaid)
                {
                    istemp = "1";
                    if ((int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == (int)BunessMode.WctQrOrder)
                    {
                        model = "2";
                    }
                    else if ((int)MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode ==
                        (int)BunessMode.WctPrepaid)
                    {
                        model = "4";
                    }
                    else
                    {
                        model = "1";
                    }
                }
                else
                {
                    istemp = "0";
                    model = "1";
                }

                //非原先流程，或是暂存流程
                if (kind != "0" || istemp != "0")
                {
                    //获取单号
                    if (istemp != "0")
                    {
                        // Reads the bill already recorded on the table, escaping single quotes by
                        // doubling them. COALESCE turns a null bill into an empty string, which
                        // then falls through to generating a new number.
                        var historyData = _dbHelper.ExecuteQueryAsDataTable(
                            string.Format(@"SELECT COALESCE(a.ch_billno,''),COALESCE(b.int_person,1) FROM selrofen_bt_table a
LEFT JOIN selrofen_u_tmp_table b ON  b.ch_billno =a.ch_billno AND a.ch_tableno=b.ch_tableno 
WHERE a.ch_tableno ='{0}' limit 1", (tableno ?? string.Empty).Replace("'", "''")), CommandType.Text);
                        if (historyData != null && historyData.Rows.Count > 0)
                        {
                            var people = historyData.Rows[0][1].TryInt();
                            // An empty value here is treated the same as finding no row: a new
                            // number is generated below.
                            billno = historyData.Rows[0][0].ToString();
                        }

                    }
                }

                //获取一个新单号
                if (string.IsNullOrEmpty(billno))
                {
                    var service = new CommonService();
                    // A fresh Order-type number is generated with a yyMMdd date pattern whenever
                    // no open bill was found.
                    billno = service.GenerateNewNum(
                        SheetType.Order,
                        "yyMMdd",
                        string.Empty,
                        4,
                        null);
                }

                // Only non-temporary modes reach this branch, since istemp "0" always comes with
                // model "1". The first character becomes "T", so a generated "A2401010001" is
                // returned as "T2401010001".
                if (model == "1" && istemp == "0")
                {
                    billno = "T" + billno.Substring(1);
                }

                Logger.WriteMobileShopLog(string.Format("GetBillNo返回 :  billno :{0}", billno));
                // On success the bill number travels in Data; on any exception the catch returns
                // State false with the exception message.
                return new APIResult() { State = true, Data = billno };
            }
            catch (Exception ex)
            {
                Logger.WriteMobileShopLog(string.Format("GetBillNo返回异常 : {0}", ex.ToString()));
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }
        #endregion

        #region 1.15、餐前支付请求线下菜品数据

        /// <summary>
        /// 餐前支付请求线下菜品数据
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="midDishDetailJson"></param>
        /// <param name="midMemos"></param>
        /// <param name="memberJson"></param>
        /// <param name="empno"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult RequestOfflineDataV2(string uuid, string midDishDetailJson, string midMemos, string memberJson, string empno, string operId, string tableNo)
        {
            // 开启一个事务
            var transaction = _dbHelper.BeginTransaction();
            // Every exit after the transaction starts either commits or rolls back, including the
            // stock warning, a failed OrderDishDis, a failed save and any exception.
            try
            {

                Logger.WriteMobileShopLog($"临时数据保存midDishDetailJson：{midDishDetailJson}");
                Logger.WriteMobileShopLog($"临时数据保存midMemosJson：{midMemos}");
                Logger.WriteMobileShopLog($"临时数据保存memberJson：{memberJson.ToString()}");
                //将json转成对象
                var tmpObj =
                    JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(
                        midDishDetailJson);

                var memoObj =
                    JsonConvert.DeserializeObject
                    <List<selrofen_u_orderdish_memo>>(midMemos);

                var memberObj =
                    JsonConvert.DeserializeObject
                    <MemberInfo>(memberJson);

                // A null member deserialisation is replaced with an empty MemberInfo, so
                // ReturnOrder always receives an object.
                if (memberObj == null)
                {
                    memberObj = new MemberInfo();
                }
                // Bill and table numbers come from the first dish row. An empty dish list makes
                // First throw, and the catch turns that into a rollback and a failed result.
                var billno = tmpObj.First().billno;
                var tableno = tmpObj.First().tableno;
                //清除优惠条码缓存信息
                MobileShopApplictionContext.Current.ClearDiscountCacheInfo(billno);

                // When no operator id is supplied, the operator id and name both default to
                // "0000".
                var operatorModel = new OperatorModel() { VchOperID = "0000", VchOperator = "0000" };
                if (!string.IsNullOrEmpty(operId))
                {
                    operatorModel = new OperatorModel() { VchOperID = operId, VchOperator = operId };
                }

                //保存客单
                var checkoutModel = GetMasterModel(uuid, _dbHelper, billno, tableno, tmpObj, memoObj, operatorModel.VchOperID);


                //判断库存
                var details = checkoutModel.Tables[0].OrderDishes;
                // The stock check only runs when the master model has dishes on its first table.
                if (details != null && details.Count > 0)
                {

                    var dishWarnService = ServiceProxy.Create<IDishWarnService>();


                    // A single call fetches the warning records for all ordered dish numbers at
                    // once.
                    var warnDishModels = dishWarnService.GetDishWarnForDishes(details.Select(o => new DishModel() { ChDishno = o.ChDishno }).ToList());
                    if (warnDishModels != null && warnDishModels.Count > 0)
                    {
                        var warnMessage = new StringBuilder();
                        foreach (var d in details)
                        {
                            var warns = warnDishModels;
                            // A record matches on the trimmed dish number plus the trimmed spec,
                            // with a null spec on the order line counted as empty.
                            var warnDish = warns.FirstOrDefault(s => s.ChDishno.Trim() == d.ChDishno.Trim() && s.VchSpec.Trim() == (d.VchSpec ?? "").Trim());

                            if (warnDish != null)
                            {
                                // Net quantity is the ordered amount minus any returned amount.
                                var numNum = d.NumNum - d.NumBack;
                                // For example, with NumWarn 10 and NumSale 8, a net order of 3
                                // gives 11, which is more than 10. The message then reports 2 as
                                // the quantity still available.
                                if ((numNum + warnDish.NumSale) > warnDish.NumWarn)
                                {
                                    warnMessage.AppendFormat("品项:{0}，可售数量为:{1}，本次点项数量为:{2}；{3}", d.DishNameAndSpec, warnDish.NumWarn - warnDish.NumSale, numNum, Environment.NewLine);
                                }
                            }

                        }

                        // If even one dish line is over its limit, the whole order is refused and
                        // every message is returned together.
                        if (!string.IsNullOrWhiteSpace(warnMessage.ToString()))
                        {
                            // This return rolls back the transaction opened at the start, like
                            // the other failure paths.
                            transaction.Rollback();
                            return new APIResult()
                            {
                                State = false,
                                Msg = warnMessage.ToString() + "无法下单！"
                            };
                        }
                    }
                }

                // Whenever OrderDishDis fails, its own result is returned unchanged after the
                // rollback.
                var orderDishResult = OrderDishDis(billno, tableno, memberJson, checkoutModel);
                if (!orderDishResult.State)
                {
                    // 回滚
                    transaction.Rollback();
                    return orderDishResult;
                }

                var msg = string.Empty;

                // SaveTableDishes reports success as a bool and any error text through msg; both
                // are copied onto orderDishResult, which the failure branch returns.
                var result = Wct3BusinessService.SaveTableDishes(this._dbHelper as PGSqlHelper, checkoutModel, ref msg);
                orderDishResult.State = result;
                orderDishResult.Msg = msg;
                if (result)
                {
                    // The commit happens before ReturnOrder, so ReturnOrder runs against data that
                    // is already saved.
                    transaction.Commit();

                    return ReturnOrder(billno, "0", tableno, memberObj, checkoutModel.Tables[0].BillnoMemo, true);
                }
                else
                {
                    transaction.Rollback();
                    return orderDishResult;
                }
            }
            catch (Exception ex)
            {
                // Logs the raw dish and memo JSON so the failed input can be inspected; the caller
                // receives only the exception message.
                transaction.Rollback();
                Logger.WriteMobileShopLog($"餐前临时表数据:{midDishDetailJson}做法：{midMemos}");
                Logger.WriteMobileShopLog("餐前支付请求线下菜品数据", ex);
                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message
                };
            }
        }

        #endregion

        #region 确认订单
        /// <summary>
        /// 确认订单
        /// </summary>
        /// <returns></returns>
        public APIResult Confirm(string uuid, string midDishDetailJson, string midMemosJson, int int_people, string empno, string uid, string operId, string is_multi_table_oper = "0")
        {
            // Only uuid, the two JSON strings, the head count, operId and uid are passed on, with
            // operId placed before uid; empno and is_multi_table_oper are not forwarded.
            var result = ConfirmNew(uuid, midDishDetailJson, midMemosJson, int_people, operId, uid);
            return result;
        }
        #endregion
    }

}
