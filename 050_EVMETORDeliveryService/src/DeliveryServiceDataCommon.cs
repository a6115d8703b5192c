/*
 * Supplies the helpers behind the callback handlers: signed calls to the MT open platform for
 * stores, dishes, orders and refunds, settlement snapshots per channel, online-cancel refund
 * records, token lookup and the auto-accept flow. Outbound MT calls share one pattern: fetch the
 * branch's token through GetAppAuthToken, append charset, timestamp and version, sign the whole
 * URL with CommonFunction.CalcSign and append the lowercased sign. The *SaveOrderSettlement
 * methods write a state-8 snapshot from a full order model or, for state 9, copy that snapshot, so
 * a state-9 copy comes only from existing state-8 rows. The *SaveOnlineCancelOrder methods read
 * the order rows and the TakeOutOrder_log status history to choose the refund status they record,
 * and both groups log and swallow their own errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

using EVMETOR.DeliveryService.Expand;
using EVMETOR.DeliveryService.Models;
using EVMETOR.DeliveryService.Models.ELMModel;
using EVMETOR.Core.Data;

namespace EVMETOR.DeliveryService
{
  public partial  class DeliveryService
    {
        #region 美团
        /// <summary>
        /// 绑定门店
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string BindingBranch(BindingBranchModel model)
        {
            //1、url  + 报文
            string url = CommonFunction.GetIniFileValue("MT", "BindingBranch", string.Empty);
            CommonFunction.GetIniFileValue("MT", "WaimaiDishMap", string.Empty);
            string reSign;
            // A missing BindingBranch entry in the ini file returns null rather than a URL. The
            // configured value is used as a prefix as it stands, so it has to end with whatever
            // separator the query needs.
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            model.callbackUrl = HttpUtility.UrlEncode(model.callbackUrl);
            // The query keys appear in alphabetical order, with the format indices rearranged to
            // keep it, and values are inserted without URL-encoding. timestamp is in milliseconds:
            // the UTC ticks minus 621355968000000000, the tick count of the Unix epoch, divided by
            // 10000.
            url += string.Format("businessId={1}&developerId={0}&ePoiId={2}&ePoiName={3}&timestamp={4}", model.developerId, model.businessId, model.ePoiId, model.ePoiName, (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000);
            // The sign is computed over the complete URL after every parameter is in place and
            // appended lowercased; the URL is returned to the caller, not requested here.
            reSign = CommonFunction.CalcSign(url);
            url = url + "&sign=" + reSign.ToLower();
            return url;
        }


        /// <summary>
        /// 门店开业
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        public string BranchOpen(string branchno)
        {
            //请求目的
            string url = CommonFunction.GetIniFileValue("MT", "OpenBranch", "");
            // Subtract ignores DateTimeKind, so this is the time since the Unix epoch in UTC;
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole second, making
            // the timestamp here whole seconds rather than the milliseconds BindingBranch sends.
            TimeSpan stat = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));
            // An empty token from GetAppAuthToken is still sent, as an empty appAuthToken value.
            string appAuthToken = GetAppAuthToken(branchno);
            // The base URL from the ini entry receives its '?' here, so the configured value must
            // not already carry a query.
            url += string.Format("?appAuthToken={0}&charset={1}&timestamp={2}&version=1", appAuthToken, "UTF-8", Convert.ToInt64(stat.TotalSeconds));
            string reSign = CommonFunction.CalcSign(url);
            url = url + "&sign=" + reSign.ToLower();
            // The request is a POST with an empty body; every parameter, the sign included,
            // travels in the URL.
            return CommonFunction.InovkeQuery("", url, "Post");
        }

        /// <summary>
        /// 门店歇业
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        public string BranchClose(string branchno)
        {
            //请求目的
            string url = CommonFunction.GetIniFileValue("MT", "CloseBranch", "");
            // Same steps as BranchOpen; only the ini key for the endpoint differs.
            TimeSpan stat = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));
            string appAuthToken = GetAppAuthToken(branchno);
            url += string.Format("?appAuthToken={0}&charset={1}&timestamp={2}&version=1", appAuthToken, "UTF-8", Convert.ToInt64(stat.TotalSeconds));
            string reSign = CommonFunction.CalcSign(url);
            url = url + "&sign=" + reSign.ToLower();
            // The platform's reply is returned as raw text for the caller to interpret.
            return CommonFunction.InovkeQuery("", url, "Post");
        }


        /// <summary>
        /// State 8 stores an MT snapshot built from the full order model, state 9 duplicates the
        /// stored state-8 snapshot for orderId, and any other state does nothing. mtOrderModel is
        /// read only in state 8 and orderId only in state 9, so callers of state 9 may pass null
        /// for the model.
        /// </summary>
        public void MtSaveOrderSettlement(OrderPushRequestModel mtOrderModel, string orderId, int orderStatus)
        {
            try
            {
                switch (orderStatus)
                {
                    case 8:
                        Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                        string comdSql = string.Empty;
                        string branchNo = "";
                        // The local branch number is looked up from
                        // selrofen_bt_branch_online_relation by the order's ePoiId; with no match
                        // branchNo stays empty and is stored that way.
                        string sqlCmd = "select branchno from selrofen_bt_branch_online_relation where online_branchno = @onlineBranchNo";
                        object odjBranchNo = _dataHelper.ExecuteQueryAsSingle(sqlCmd, CommandType.Text, new DbParameter[] { new SqlParameter("@onlineBranchNo", Convert.ToString((object)mtOrderModel.ePoiId)) });
                        if (odjBranchNo != null)
                        {
                            branchNo = odjBranchNo.ToString();
                        }
                        // IF NOT EXISTS on (orderId, orderState, 'MT') keeps a repeated push from
                        // adding a second snapshot row; logisticsCode is always written as an
                        // empty string.
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType='MT')
                                      begin   ");
                        comdSql += string.Format(@"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,'MT',@platChargeFee,@merchantChargeFee,@orderIdView,'')  end;    ");

                        // extras and poiReceiveDetail are JSON strings inside the order and are
                        // parsed separately; when either parse gives null, the amounts drawn from
                        // it stay 0.
                        var mtExtras = ExpandJson.ToObject<List<MtExtras>>(mtOrderModel.order.extras);
                        var mtPoiReceiveDetail = ExpandJson.ToObject<MtPoiReceiveDetail>(mtOrderModel.order.poiReceiveDetail);

                        decimal dePlatChargeFee = 0;//平台承担费用
                        decimal deMerchantChargeFee = 0;//商家承担费用
                        decimal foodShareFeeChargeByPoi = 0, logisticsFee = 0, wmPoiReceiveCent = 0;
                        if (mtExtras != null)
                        {
                            // Platform and merchant shares are the sums of mt_charge and
                            // poi_charge over every extras entry.
                            dePlatChargeFee = mtExtras.Sum(o => o.mt_charge);
                            deMerchantChargeFee = mtExtras.Sum(o => o.poi_charge);
                        }
                        if (mtPoiReceiveDetail != null)
                        {
                            // These three received-detail amounts are divided by 100 before
                            // storage, as is each activity's moneyCent below.
                            foodShareFeeChargeByPoi = mtPoiReceiveDetail.foodShareFeeChargeByPoi / 100;//商家承担的优惠
                            logisticsFee = mtPoiReceiveDetail.logisticsFee / 100;//配送费
                            wmPoiReceiveCent = mtPoiReceiveDetail.wmPoiReceiveCent / 100;//门店实收
                        }
                        dicComd.Add(comdSql, new DbParameter[] {
                            new SqlParameter("@orderId",mtOrderModel.order.orderId),
                            new SqlParameter("@orderStatus",orderStatus),
                            new SqlParameter("@foodShareFeeChargeByPoi",foodShareFeeChargeByPoi),
                            new SqlParameter("@logisticsFee",logisticsFee),
                            new SqlParameter("@originalPrice",mtOrderModel.order.originalPrice),
                            new SqlParameter("@wmPoiReceiveCent",wmPoiReceiveCent),
                            new SqlParameter("@ch_branchNo",branchNo),
                            new SqlParameter("@platChargeFee",dePlatChargeFee),
                            new SqlParameter("@merchantChargeFee",deMerchantChargeFee),
                            new SqlParameter("@orderIdView",mtOrderModel.order.orderIdView),
                        });
                        // The snapshot insert runs on its own and the dictionary is cleared so it
                        // can be reused for the activity inserts.
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        dicComd.Clear();
                        // The platform-side guard includes activeSide and feeTypeId, so among
                        // activities with the same feeTypeId on one side only the first is stored.
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='MT' and activeSide='plat' and feeTypeId=@feeTypeId)
                                      begin    ");
                        comdSql += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;   ");
                        if (mtPoiReceiveDetail != null && mtPoiReceiveDetail.actOrderChargeByMt != null)
                        {
                            // Each activity is executed and cleared on its own because every item
                            // uses the same SQL text as its dictionary key; adding a second item
                            // before clearing would throw on the duplicate key.
                            mtPoiReceiveDetail.actOrderChargeByMt.ForEach(item =>
                            {
                                dicComd.Add(comdSql, new DbParameter[]
                                {
                                    new SqlParameter("@orderId",mtOrderModel.order.orderId),
                                    new SqlParameter("@orderStatus",orderStatus),
                                    new SqlParameter("@comment",item.comment),
                                    new SqlParameter("@feeTypeDesc",item.feeTypeDesc),
                                    new SqlParameter("@feeTypeId",item.feeTypeId),
                                    new SqlParameter("@moneyCent",item.moneyCent/100),
                                    new SqlParameter("@ch_branchNo",branchNo),
                                    new SqlParameter("@businessType","MT"),
                                    new SqlParameter("@activeSide","plat"),
                                    new SqlParameter("@orderIdView",mtOrderModel.order.orderIdView),
                                });
                                _dataHelper.ExecuteNonQuery(dicComd, 60);
                                dicComd.Clear();
                            });
                        }

                        // The merchant-side insert repeats the platform one with activeSide
                        // 'merchant' in both the guard and the stored row.
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='MT' and activeSide='merchant' and feeTypeId=@feeTypeId)
                                      begin    ");
                        comdSql += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;     ");
                        if (mtPoiReceiveDetail != null && mtPoiReceiveDetail.actOrderChargeByPoi != null)
                        {
                            mtPoiReceiveDetail.actOrderChargeByPoi.ForEach(item =>
                            {
                                dicComd.Add(comdSql, new DbParameter[]
                                {
                                    new SqlParameter("@orderId",mtOrderModel.order.orderId),
                                    new SqlParameter("@orderStatus",orderStatus),
                                    new SqlParameter("@comment",item.comment),
                                    new SqlParameter("@feeTypeDesc",item.feeTypeDesc),
                                    new SqlParameter("@feeTypeId",item.feeTypeId),
                                    new SqlParameter("@moneyCent",item.moneyCent/100),
                                    new SqlParameter("@ch_branchNo",branchNo),
                                    new SqlParameter("@businessType","MT"),
                                    new SqlParameter("@activeSide","merchant"),
                                    new SqlParameter("@orderIdView",mtOrderModel.order.orderIdView),
                                });
                                _dataHelper.ExecuteNonQuery(dicComd, 60);
                                dicComd.Clear();
                            });
                        }
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        break;
                    case 9:
                        // Copies the state-8 snapshot row to state 9, keeping the original
                        // operDate, and only when no state-9 MT row exists yet, so repeated
                        // cancels insert a single copy.
                        string SqlCmd = @"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode  From cyhq_u_tmp_orderdish_qu_Settlement as m where m.orderId=@orderId and m.orderState=8  and  businessType='MT' and not exists (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=9 and businessType='MT')    ";
                        // Activity rows are copied as one block: if any state-9 MT activity
                        // already exists, none are copied, so state-8 activities added afterwards
                        // are not carried over.
                        SqlCmd += @"      if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=9 and businessType='MT') begin INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) select [comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],9,businessType,activeSide,orderIdView  From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8 and  businessType='MT' end ";
                        // A null orderId becomes an empty string, which matches no rows and copies
                        // nothing.
                        _dataHelper.ExecuteNonQuery(SqlCmd, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId ?? string.Empty) });
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under "MT" and not rethrown, so callers carry on regardless of
                // the outcome.
                LogHelper.Error(ex, "MT");
            }

        }
        /// <summary>
        /// CD variant: the business type is a parameter stored with each row, the branch comes from
        /// selrofen_bt_branch_cd_relation by storeId, and amounts are stored as received with no
        /// division by 100.
        /// </summary>
        public void CDSaveOrderSettlement(CanDaoOrderDataModel cdOrderModel, string orderId, int orderStatus, string bunessType)
        {
            try
            {
                switch (orderStatus)
                {
                    case 8:
                        Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                        string comdSql = string.Empty;
                        string branchNo = "";
                        string sqlCmd = "select branchno from selrofen_bt_branch_cd_relation where online_branchno = @onlineBranchNo";
                        object odjBranchNo = _dataHelper.ExecuteQueryAsSingle(sqlCmd, CommandType.Text, new DbParameter[] { new SqlParameter("@onlineBranchNo", Convert.ToString((object)cdOrderModel.storeId)) });
                        if (odjBranchNo != null)
                        {
                            branchNo = odjBranchNo.ToString();
                        }
                        // Both the guard and the insert use @businessType, so the same order id
                        // can hold one snapshot per business type.
                        comdSql = @"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType=@businessType)
                                      begin   ";
                        comdSql += @"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,@businessType,@platChargeFee,@merchantChargeFee,@orderIdView,'',@mobile,@contact,@dayseq)  end;    ";

                        // Field mapping: thirdPlatformBearPrice becomes platChargeFee,
                        // merchantBearPrice merchantChargeFee, commission foodShareFeeChargeByPoi,
                        // deliveryFee logisticsFee and merchantPrice wmPoiReceiveCent, while
                        // productPrice fills originalPrice and orderNo orderIdView.
                        decimal dePlatChargeFee = cdOrderModel.thirdPlatformBearPrice;//平台承担费用
                        decimal deMerchantChargeFee = cdOrderModel.merchantBearPrice;//商家承担费用
                        decimal foodShareFeeChargeByPoi = cdOrderModel.commission, logisticsFee = cdOrderModel.deliveryFee, wmPoiReceiveCent = cdOrderModel.merchantPrice;

                        // Unlike the MT and ELM snapshots, this row also stores the customer
                        // phone, name and thirdSn as mobile, contact and dayseq.
                        dicComd.Add(comdSql, new DbParameter[] {
                            new SqlParameter("@orderId",cdOrderModel.orderId),
                            new SqlParameter("@orderStatus",orderStatus),
                            new SqlParameter("@foodShareFeeChargeByPoi",foodShareFeeChargeByPoi),
                            new SqlParameter("@logisticsFee",logisticsFee),
                            new SqlParameter("@originalPrice",cdOrderModel.productPrice),
                            new SqlParameter("@wmPoiReceiveCent",wmPoiReceiveCent),
                            new SqlParameter("@ch_branchNo",branchNo),
                            new SqlParameter("@platChargeFee",dePlatChargeFee),
                            new SqlParameter("@merchantChargeFee",deMerchantChargeFee),
                            new SqlParameter("@orderIdView",cdOrderModel.orderNo),
                            new SqlParameter("@mobile",cdOrderModel.phone),
                            new SqlParameter("@contact",cdOrderModel.name),
                            new SqlParameter("@dayseq",cdOrderModel.thirdSn),
                            new SqlParameter("@businessType",bunessType ?? string.Empty)

                        });
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        dicComd.Clear();
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType=@businessType and activeSide='plat' and feeTypeId=@feeTypeId)
                                      begin    ");
                        comdSql += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;   ");
                        if (cdOrderModel.discounts != null)
                        {
                            // Each discount is executed and cleared on its own, since all share
                            // one SQL text as their dictionary key.
                            cdOrderModel.discounts.ForEach(item =>
                            {
                                // A discount counts as platform-side only when thirdSubsidy is
                                // non-zero and merchantSubsidy is zero; for example (3, 0) is
                                // stored here, while (3, 2) and (0, 0) go to the merchant loop.
                                if (item.thirdSubsidy != 0 && item.merchantSubsidy == 0)
                                {
                                    dicComd.Add(comdSql, new DbParameter[]
                                    {
                                    new SqlParameter("@orderId",cdOrderModel.orderId),
                                    new SqlParameter("@orderStatus",orderStatus),
                                    new SqlParameter("@comment",item.content),
                                    new SqlParameter("@feeTypeDesc",item.title),
                                    new SqlParameter("@feeTypeId",item.thirdId),
                                    new SqlParameter("@moneyCent",item.price),
                                    new SqlParameter("@ch_branchNo",branchNo),
                                    new SqlParameter("@businessType",bunessType),
                                    new SqlParameter("@activeSide","plat"),
                                    new SqlParameter("@orderIdView",cdOrderModel.orderNo),
                                    });
                                    _dataHelper.ExecuteNonQuery(dicComd, 60);
                                    dicComd.Clear();
                                }
                            });
                        }
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType=@businessType and activeSide='merchant' and feeTypeId=@feeTypeId)
                                      begin    ");
                        comdSql += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;     ");
                        if (cdOrderModel.discounts != null)
                        {
                            cdOrderModel.discounts.ForEach(item =>
                            {
                                // This return skips exactly the items the platform loop stored, so
                                // every discount lands on one side only; its price is stored as
                                // moneyCent.
                                if (item.thirdSubsidy != 0 && item.merchantSubsidy == 0) return;
                                dicComd.Add(comdSql, new DbParameter[]
                                {
                                    new SqlParameter("@orderId",cdOrderModel.orderId),
                                    new SqlParameter("@orderStatus",orderStatus),
                                    new SqlParameter("@comment",item.content),
                                    new SqlParameter("@feeTypeDesc",item.title),
                                    new SqlParameter("@feeTypeId",item.thirdId),
                                    new SqlParameter("@moneyCent",item.price),
                                    new SqlParameter("@ch_branchNo",branchNo),
                                    new SqlParameter("@businessType",bunessType),
                                    new SqlParameter("@activeSide","merchant"),
                                    new SqlParameter("@orderIdView",cdOrderModel.orderNo),
                                });
                                _dataHelper.ExecuteNonQuery(dicComd, 60);
                                dicComd.Clear();
                            });
                        }
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        break;
                    case 9:
                        // The state-9 settlement copy is guarded by the absence of any state-9 row
                        // for the order, and neither the guard nor the copy filters on
                        // businessType.
                        string SqlCmd = @"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq  From cyhq_u_tmp_orderdish_qu_Settlement as m 
                                                     where m.orderId=@orderId and m.orderState=8  and  not exists (select *From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and OrderState='9')";
                        // Activities are rebuilt rather than guarded: existing state-9 rows for
                        // the order are deleted and every state-8 row copied again, so a repeated
                        // call replaces them with a fresh copy.
                        SqlCmd += @"      delete cyhq_u_tmp_orderdish_qu_SettlementAct where  orderId=@orderId and orderState=9   INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) select [comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],9,businessType,activeSide,orderIdView  From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8  ";
                        _dataHelper.ExecuteNonQuery(SqlCmd, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId ?? string.Empty) });
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under "MT" and swallowed.
                LogHelper.Error(ex, "MT");
            }

        }



        /// <summary>
        /// ELM variant: several amounts are sign-flipped, one activity list is stored entirely as
        /// merchant side, and the state-9 copy is limited to ELM rows.
        /// </summary>
        public void ElmSaveOrderSettlement(ElemOrder elmOrderModel, string orderId, int orderStatus)
        {
            try
            {


                switch (orderStatus)
                {
                    case 8:
                        Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                        string comdSql = string.Empty;
                        string branchNo = "";
                        string sqlCmd = "select branchno from selrofen_bt_branch_elm_relation where elm_branchno = @elmBranchNo";
                        // Inside case 8 the lookup value is always the order's shopId, matched
                        // against elm_branchno.
                        object odjBranchNo = _dataHelper.ExecuteQueryAsSingle(sqlCmd, CommandType.Text, new DbParameter[] { new SqlParameter("@elmBranchNo", (orderStatus == 8 ? elmOrderModel.shopId.ToString() : orderId) ?? string.Empty) });
                        if (odjBranchNo != null)
                        {
                            branchNo = odjBranchNo.ToString();
                        }
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType='ELM')
                                      begin   ");
                        comdSql += string.Format(@"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,'ELM',@platChargeFee,@merchantChargeFee,@orderIdView,'')  end;    ");
                        decimal dePlatChargeFee = 0;//平台承担费用
                        decimal deMerchantChargeFee = 0;//商家承担费用
                        decimal foodShareFeeChargeByPoi = 0, logisticsFee = 0, wmPoiReceiveCent = 0;
                        // elemePart, shopPart and serviceFee are negated before storage, and
                        // hongbao is then added to the platform share, so elemePart 5 with hongbao
                        // 2 stores -3 as platChargeFee.
                        dePlatChargeFee = -elmOrderModel.elemePart;
                        deMerchantChargeFee = -elmOrderModel.shopPart;
                        foodShareFeeChargeByPoi = -elmOrderModel.serviceFee;//商家承担的优惠
                        // deliverFee and income are stored as received, and the order id fills
                        // both orderId and orderIdView.
                        logisticsFee = elmOrderModel.deliverFee;//配送费
                        wmPoiReceiveCent = elmOrderModel.income;//门店实收
                        dicComd.Add(comdSql, new DbParameter[] {
                            new SqlParameter("@orderId",elmOrderModel.id),
                            new SqlParameter("@orderStatus",orderStatus),
                            new SqlParameter("@foodShareFeeChargeByPoi",foodShareFeeChargeByPoi),
                            new SqlParameter("@logisticsFee",logisticsFee),
                            new SqlParameter("@originalPrice",elmOrderModel.originalPrice),
                            new SqlParameter("@wmPoiReceiveCent",wmPoiReceiveCent),
                            new SqlParameter("@ch_branchNo",branchNo),
                            new SqlParameter("@platChargeFee",dePlatChargeFee+elmOrderModel.hongbao),
                            new SqlParameter("@merchantChargeFee",deMerchantChargeFee),
                            new SqlParameter("@orderIdView",elmOrderModel.id),
                        });
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        dicComd.Clear();


                        // The activity guard keys on feeTypeId without activeSide, since every ELM
                        // activity is stored as merchant side; categoryId serves as feeTypeId, the
                        // name fills both comment and description, and the amount is negated.
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='ELM' and feeTypeId=@feeTypeId)
                                      begin    ");
                        comdSql += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;     ");
                        if (elmOrderModel.orderActivities != null)
                        {
                            // As in the other variants, each activity is executed and cleared
                            // before the next, because all share one SQL text as their dictionary
                            // key.
                            elmOrderModel.orderActivities.ForEach(item =>
                            {
                                dicComd.Add(comdSql, new DbParameter[]
                                {
                                    new SqlParameter("@orderId",elmOrderModel.id),
                                    new SqlParameter("@orderStatus",orderStatus),
                                    new SqlParameter("@comment",item.name),
                                    new SqlParameter("@feeTypeDesc",item.name),
                                    new SqlParameter("@feeTypeId",item.categoryId),
                                    new SqlParameter("@moneyCent",-item.amount),
                                    new SqlParameter("@ch_branchNo",branchNo),
                                    new SqlParameter("@businessType","ELM"),
                                    new SqlParameter("@activeSide","merchant"),
                                    new SqlParameter("@orderIdView",elmOrderModel.id),
                                });
                                _dataHelper.ExecuteNonQuery(dicComd, 60);
                                dicComd.Clear();
                            });
                        }
                        _dataHelper.ExecuteNonQuery(dicComd, 60);

                        break;
                    case 9:
                        // The settlement copy is guarded and filtered by businessType 'ELM', so
                        // one order id can hold copies for several channels.
                        string SqlCmd = @"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode  From cyhq_u_tmp_orderdish_qu_Settlement as m 
                                                    where m.orderId=@orderId and m.orderState=8 and  businessType='ELM' and  not exists (select *From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and OrderState='9' and businessType='ELM')";
                        // Like CD, the state-9 ELM activities are deleted and copied afresh from
                        // state 8 on every call.
                        SqlCmd += @"    delete cyhq_u_tmp_orderdish_qu_SettlementAct where  orderId=@orderId and orderState=9 and  businessType='ELM'    INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) select [comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],9,businessType,activeSide,orderIdView  From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8 and  businessType='ELM'  ";
                        _dataHelper.ExecuteNonQuery(SqlCmd, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId ?? string.Empty) });
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the ELM cancel handler's reply is never
                // affected.
                LogHelper.Error(ex, "ElM");
            }

        }



        #region 退款部分
        /// <summary>
        /// 保存美团线上取消订单
        /// </summary>
        /// <param name="mtCancelOrderModel"></param>

        public void MtSaveOnlineCancelOrder(CancelOrderRequestModel mtCancelOrderModel)
        {
            try
            {
                string strSql = string.Empty;

                strSql = @"SELECT  orderno,ch_branchno,SUM(num_num*num_price)-num_disamt as payAmount,contact,mobile 
                                                                                FROM  cyhq_u_tmp_orderdish_qu where orderno=@orderId 
                                                                                group by orderno,ch_branchno,num_disamt,contact,mobile ";
                if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                {
                    strSql = strSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                string brandNo = "";
                string orderMan = "";
                string phone = "";
                decimal payAmount = 0;
                // A null order id or reason becomes an empty string before any query runs.
                string orderId = mtCancelOrderModel.orderCancel.orderId ?? string.Empty;
                string reason = mtCancelOrderModel.orderCancel.reason ?? string.Empty;
                DataTable dtOrder = _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId) });
                // With no order rows the branch, contact and phone stay empty and the amount 0,
                // yet the refund record is still written.
                if (dtOrder != null && dtOrder.Rows.Count > 0)
                {
                    brandNo = dtOrder.Rows[0]["ch_branchno"].ToString();
                    orderMan = dtOrder.Rows[0]["contact"].ToString();
                    phone = dtOrder.Rows[0]["mobile"].ToString();
                    // A NULL payAmount reads as an empty string through DBNull's ToString and
                    // becomes 0.
                    payAmount = string.IsNullOrEmpty(dtOrder.Rows[0]["payAmount"].ToString()) ? 0 : Convert.ToDecimal(dtOrder.Rows[0]["payAmount"].ToString());
                }
                // A Status 2 entry in TakeOutOrder_log, written by MTOrderStatusChange for state
                // "2", selects RefundStatus 1; otherwise RefundStatus 9 is recorded.
                if (Convert.ToInt32(_dataHelper.ExecuteQueryAsSingle("select count(1) From TakeOutOrder_log where orderId=@orderId and BusinessType='MT' and Status=2", CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId) })) > 0)
                {
                    // The refund row is inserted only if none with RefundStatus 1 exists for this
                    // order, branch and type, but the refund log row is appended on every call, so
                    // repeated cancels add log entries.
                    strSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT' and RefundStatus=1) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'MT',@orderMan,@phone,GETDATE(),1,@payAmount,@reason)    
                                         end ; ";
                    strSql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'MT',@operCode,GETDATE(),@reason)";
                }
                else
                {
                    // In this branch an existing RefundStatus 9 or 10 row counts as already
                    // recorded.
                    strSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT' and RefundStatus in (9,10)) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'MT',@orderMan,@phone,GETDATE(),9,@payAmount,@reason)    
                                         end ; ";
                    strSql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'MT',@operCode,GETDATE(),@reason)";
                }
                // Every record written here carries the operator code "OnlineCancel" and the
                // reason text from the cancel request.
                _dataHelper.ExecuteNonQuery(strSql, CommandType.Text, new DbParameter[] {
                    new SqlParameter("@orderId", orderId),
                    new SqlParameter("@branchNo", brandNo),
                    new SqlParameter("@orderMan", orderMan),
                    new SqlParameter("@phone", phone),
                    new SqlParameter("@payAmount", payAmount),
                    new SqlParameter("@reason", reason),
                    new SqlParameter("@operCode", "OnlineCancel") });
            }
            catch (Exception ex)
            {
                // Errors are logged under "MT" and swallowed.
                LogHelper.Error(ex, "MT");
            }
        }



        /// <summary>
        /// 保存CD线上取消订单
        /// </summary>
        /// <param name="cdorderData"></param>
        /// <param name="bunessType"></param>

        public void CDSaveOnlineCancelOrder(CanDaoOrderDataModel cdorderData, string bunessType)
        {
            try
            {
                string strSql = string.Empty;

                // Same order-amount query as the MT version, including the table rename for other
                // DbType values.
                strSql = @"SELECT  orderno,ch_branchno,SUM(num_num*num_price)-num_disamt as payAmount,contact,mobile 
                                                                                FROM  cyhq_u_tmp_orderdish_qu where orderno=@orderId 
                                                                                group by orderno,ch_branchno,num_disamt,contact,mobile ";
                if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                {
                    strSql = strSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                string brandNo = "";
                string orderMan = "";
                string phone = "";
                decimal payAmount = 0;
                // Convert.ToString turns a null orderId into an empty string instead of throwing.
                string orderId = Convert.ToString((object)cdorderData.orderId);
                DataTable dtOrder = _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId) });
                // Only the first grouped row supplies the branch, contact, phone and amount.
                if (dtOrder != null && dtOrder.Rows.Count > 0)
                {
                    brandNo = dtOrder.Rows[0]["ch_branchno"].ToString();
                    orderMan = dtOrder.Rows[0]["contact"].ToString();
                    phone = dtOrder.Rows[0]["mobile"].ToString();
                    payAmount = string.IsNullOrEmpty(dtOrder.Rows[0]["payAmount"].ToString()) ? 0 : Convert.ToDecimal(dtOrder.Rows[0]["payAmount"].ToString());
                }
                // The Status 2 check matches log rows written under the passed business type
                // value, not under a fixed 'MT'.
                if (Convert.ToInt32(_dataHelper.ExecuteQueryAsSingle("select count(1) From TakeOutOrder_log where orderId=@orderId and BusinessType=@businessType and Status=2", CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId), new SqlParameter("@businessType", bunessType ?? string.Empty) })) > 0)
                {
                    strSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType and RefundStatus=1) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,@businessType,@orderMan,@phone,GETDATE(),1,@payAmount,@reason)    
                                         end ; ";
                    strSql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,@businessType,@operCode,GETDATE(),@reason)";
                }
                else
                {
                    strSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType and RefundStatus in (9,10)) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,@businessType,@orderMan,@phone,GETDATE(),9,@payAmount,@reason)    
                                         end ; ";
                    strSql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,@businessType,@operCode,GETDATE(),@reason)";
                }
                // @reason is always empty for CD, and the business type is stored in both the
                // refund row and its log row.
                _dataHelper.ExecuteNonQuery(strSql, CommandType.Text, new DbParameter[] {
                    new SqlParameter("@orderId", orderId),
                    new SqlParameter("@branchNo", brandNo),
                    new SqlParameter("@businessType", bunessType ?? string.Empty),
                    new SqlParameter("@orderMan", orderMan),
                    new SqlParameter("@phone", phone),
                    new SqlParameter("@payAmount", payAmount),
                    new SqlParameter("@reason", ""),
                    new SqlParameter("@operCode", "OnlineCancel") });
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
            }
        }

        /// <summary>
        /// 保存饿了么线上取消订单
        /// </summary>
        /// <param name="elmCancelOrderModel"></param>
        public void ElmSaveOnlineCancelOrder(ElemCancelOrder elmCancelOrderModel)
        {
            try
            {
                string strSql = string.Empty;

                // Same amount query and first-row rule as the MT and CD versions.
                strSql = @"SELECT  orderno,ch_branchno,SUM(num_num*num_price)-num_disamt as payAmount,contact,mobile 
                                                                                FROM  cyhq_u_tmp_orderdish_qu where orderno=@orderId 
                                                                                group by orderno,ch_branchno,num_disamt,contact,mobile ";
                if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                {
                    strSql = strSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                string brandNo = "";
                string orderMan = "";
                string phone = "";
                decimal payAmount = 0;
                // A null order id becomes an empty string.
                string orderId = elmCancelOrderModel.orderId ?? string.Empty;
                // The reason is not taken from the request; it is one of two fixed texts chosen by
                // the branch below.
                string reason = string.Empty;

                DataTable dtOrder = _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId) });
                if (dtOrder != null && dtOrder.Rows.Count > 0)
                {
                    brandNo = dtOrder.Rows[0]["ch_branchno"].ToString();
                    orderMan = dtOrder.Rows[0]["contact"].ToString();
                    phone = dtOrder.Rows[0]["mobile"].ToString();
                    payAmount = string.IsNullOrEmpty(dtOrder.Rows[0]["payAmount"].ToString()) ? 0 : Convert.ToDecimal(dtOrder.Rows[0]["payAmount"].ToString());
                }
                // Status 12, logged by ElmOrderStatusChange for state "12", selects RefundStatus 1
                // with the user-applied reason text; otherwise RefundStatus 9 is recorded with the
                // user-cancel text.
                if (Convert.ToInt32(_dataHelper.ExecuteQueryAsSingle("select count(1) From TakeOutOrder_log where orderId=@orderId and BusinessType='ELM' and Status=12", CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId) })) > 0)
                {
                    reason = "线上用户申请取消";
                    strSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM' and RefundStatus=1) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'ELM',@orderMan,@phone,GETDATE(),1,@payAmount,@reason)    
                                         end ; ";
                    strSql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'ELM',@operCode,GETDATE(),@reason)";
                }
                else
                {
                    // The else branch treats an existing RefundStatus 9 or 10 row as already
                    // recorded, and the log row is appended either way.
                    reason = "线上用户取消";
                    strSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM' and RefundStatus in (9,10)) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'ELM',@orderMan,@phone,GETDATE(),9,@payAmount,@reason)    
                                         end ; ";
                    strSql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'ELM',@operCode,GETDATE(),@reason)";
                }



                // The reason chosen above is stored in both the refund row and its log row.
                _dataHelper.ExecuteNonQuery(strSql, CommandType.Text, new DbParameter[] {
                    new SqlParameter("@orderId", orderId),
                    new SqlParameter("@branchNo", brandNo),
                    new SqlParameter("@orderMan", orderMan),
                    new SqlParameter("@phone", phone),
                    new SqlParameter("@payAmount", payAmount),
                    new SqlParameter("@reason", reason),
                    new SqlParameter("@operCode", "OnlineCancel") });
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "ELM");
            }
        }
        #endregion
        /// <summary>
        /// 查询门店菜品
        /// </summary>
        /// <param name="poiId"></param>
        /// <returns></returns>
        public string GetDishesByEPoiId(string poiId, string branchno)
        {
            //1、url  + 报文
            string url = CommonFunction.GetIniFileValue("MT", "GetDishesByEPoiId", "");
            // Timestamp is whole seconds, computed the same way as in BranchOpen.
            TimeSpan stat = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));
            string appAuthToken = GetAppAuthToken(branchno);
            // The query keys appear in alphabetical order, with ePoiId taking index 3 and
            // timestamp index 2 to keep it.
            url += string.Format("?appAuthToken={0}&charset={1}&ePoiId={3}&timestamp={2}&version=1", appAuthToken, "UTF-8", Convert.ToInt64(stat.TotalSeconds), poiId);
            string reSign = CommonFunction.CalcSign(url);
            url = url + "&sign=" + reSign.ToLower();
            // The dish list is fetched with GET, and the raw reply text is returned.
            return CommonFunction.InovkeQuery("", url, "Get");
        }



        /// <summary>
        /// 确认退款(美团)
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public string MTConfirmRefund(string orderId, string branchno)
        {
            // Uses a fixed endpoint rather than an ini entry and a fixed reason text; any
            // exception, from token lookup or the HTTP call, returns "Fail" instead of throwing.
            try
            {
                //请求目的
                string url = "http://api.open.cater.meituan.com/waimai/order/agreeRefund";
                TimeSpan stat = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));
                string appAuthToken = GetAppAuthToken(branchno);
                url += string.Format("?appAuthToken={0}&charset={1}&orderId={3}&timestamp={2}&version=1&reason={4}", appAuthToken, "UTF-8", Convert.ToInt64(stat.TotalSeconds), orderId, "同意退款");
                string reSign = CommonFunction.CalcSign(url);
                url = url + "&sign=" + reSign.ToLower();
                // InovkeQueryOne's result is turned into text with ToString; a null result would
                // throw and likewise yield "Fail".
                return CommonFunction.InovkeQueryOne("", url, "Post").ToString();

            }
            catch (Exception)
            {
                return "Fail";
            }
        }


        /// <summary>
        /// 商家确认订单(美团);成功时返回 {"data":"ok"}
        /// </summary>
        public string ConfirmOrder(string orderId, string branchno)
        {
            // There is no try/catch here, so failures from token lookup or the request propagate
            // to the caller.
            string url = "http://api.open.cater.meituan.com/waimai/order/confirm";
            TimeSpan stat = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));
            string appAuthToken = GetAppAuthToken(branchno);
            url += string.Format("?appAuthToken={0}&charset={1}&orderId={3}&timestamp={2}&version=1", appAuthToken, "UTF-8", Convert.ToInt64(stat.TotalSeconds), orderId);
            string reSign = CommonFunction.CalcSign(url);
            url = url + "&sign=" + reSign.ToLower();
            // The platform's reply text is returned unchanged for the caller to check.
            return CommonFunction.InovkeQuery("", url, "Post");
        }

        /// <summary>
        /// 商家取消订单(美团);成功时返回 {"data":"ok"}
        /// </summary>
        public string CancelOrder(string orderId, string branchno)
        {
            string url = "http://api.open.cater.meituan.com/waimai/order/cancel";
            TimeSpan stat = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));
            string appAuthToken = GetAppAuthToken(branchno);
            // reasonCode and reason are fixed arguments, not taken from the caller.
            url += string.Format("?appAuthToken={0}&charset={1}&orderId={3}&timestamp={2}&version=1&reasonCode={4}&reason={5}", appAuthToken, "UTF-8", Convert.ToInt64(stat.TotalSeconds), orderId, "2007", "商家取消订单");
            string reSign = CommonFunction.CalcSign(url);
            url = url + "&sign=" + reSign.ToLower();
            return CommonFunction.InovkeQuery("", url, "Post");
        }

        /// <summary>
        /// 查询订单(美团);查询失败时返回null
        /// </summary>
        public MTOrder QueryMtOrder(string orderId, string branchno)
        {
            // Uses a fixed endpoint and sends the request with GET.
            string url = "http://api.open.cater.meituan.com/waimai/order/queryById";
            TimeSpan stat = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));
            string appAuthToken = GetAppAuthToken(branchno);
            url += string.Format("?appAuthToken={0}&charset={1}&orderId={3}&timestamp={2}&version=1", appAuthToken, "UTF-8", Convert.ToInt64(stat.TotalSeconds), orderId);
            string reSign = CommonFunction.CalcSign(url);
            url = url + "&sign=" + reSign.ToLower();
            string result = CommonFunction.InovkeQuery("", url, "Get");
            // An empty or null reply returns null before any parsing.
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }
            var response = result.ToObject<QueryMtOrderResponse>();
            // The data member is turned back into text with ToString and parsed again as MTOrder;
            // a null response or null data returns null.
            return response == null || response.data == null ? null : response.data.ToString().ToObject<MTOrder>();
        }

        /// <summary>
        /// 拒绝退款(美团)
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public string MTCancelRefund(string orderId, string branchno)
        {
            try
            {
                //请求目的
                string url = "http://api.open.cater.meituan.com/waimai/order/rejectRefund";
                TimeSpan stat = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));
                string appAuthToken = GetAppAuthToken(branchno);
                // Same steps as MTConfirmRefund apart from the endpoint and the fixed reason text;
                // any exception likewise returns "Fail".
                url += string.Format("?appAuthToken={0}&charset={1}&orderId={3}&timestamp={2}&version=1&reason={4}", appAuthToken, "UTF-8", Convert.ToInt64(stat.TotalSeconds), orderId, "拒绝退款");
                string reSign = CommonFunction.CalcSign(url);
                url = url + "&sign=" + reSign.ToLower();
                return CommonFunction.InovkeQueryOne("", url, "Post").ToString();

            }
            catch (Exception)
            {
                return "Fail";
            }
        }

        /// <summary>
        /// Builds a dish-mapping list from the given specs and posts it, together with poiId, to
        /// the DishMapping endpoint from the ini file.
        /// </summary>
        public string DishMapping(List<MT_DishSpecModel> list, string poiId, string branchno)
        {
            //请求目的
            string url = CommonFunction.GetIniFileValue("MT", "DishMapping", "");
            TimeSpan stat = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));
            string appAuthToken = GetAppAuthToken(branchno);
            List<MT_DishMappings> listDish = new List<MT_DishMappings>();
            // Each input item produces one dish carrying exactly one SKU mapping.
            foreach (var item in list)
            {
                MT_DishMappings dish = new MT_DishMappings();
                // long.Parse throws FormatException for a non-numeric online_dishid or dishSkuId,
                // and nothing here catches it; the same ids are reused as text for the eDishCode
                // and eDishSkuCode fields.
                dish.dishId = long.Parse(item.online_dishid);
                dish.eDishCode = item.online_dishid;
                dish.waiMaiDishSkuMappings = new List<MT_DishSkuMappings>();
                MT_DishSkuMappings dishsku = new MT_DishSkuMappings();
                dishsku.dishSkuId = long.Parse(item.dishSkuId);
                dishsku.eDishSkuCode = item.dishSkuId;
                dish.waiMaiDishSkuMappings.Add(dishsku);
                listDish.Add(dish);
            }
            string str = AppSetting.ObjectToJsonString(listDish);
            // Double quotes in the JSON are replaced with single quotes, and the list is then
            // placed in the query without URL-encoding.
            str = str.Replace("\"", "'");
            // The keys stay in alphabetical order, with dishMappings at index 4 and ePoiId at
            // index 3.
            url += string.Format("?appAuthToken={0}&charset={1}&dishMappings={4}&ePoiId={3}&timestamp={2}&version=1", appAuthToken, "UTF-8", Convert.ToInt64(stat.TotalSeconds), poiId, str);
            string reSign = CommonFunction.CalcSign(url);
            url = url + "&sign=" + reSign.ToLower();

            // The mapping is posted with an empty body, every parameter travelling in the signed
            // URL.
            return CommonFunction.InovkeQuery("", url, "Post");

        }

        /// <summary>
        /// 获取美团AppAuthToken
        /// </summary>
        /// <returns></returns>
        public string GetAppAuthToken(string branchno)
        {
            // Returns the MT token for a branch: the stored appAuthToken if present, otherwise one
            // fetched from the QueryTokenUrl service and cached back into the relation table.
            string result = string.Empty;
            string mypoiid = string.Empty;
            // An empty branch number is looked up as "0000".
            if (string.IsNullOrEmpty(branchno))
            {
                branchno = "0000";
            }
            string cmdSql = "select appAuthToken,online_branchno from selrofen_bt_branch_online_relation where branchno = @branchno";
            DataTable dt = _dataHelper.ExecuteQueryAsDataTable(cmdSql, CommandType.Text, new DbParameter[] { new SqlParameter("@branchno", branchno) });
            if (dt != null)
            {
                // Only the first matching row is read; no row, or no table at all, returns an
                // empty string.
                if (dt.Rows.Count > 0)
                {
                    result = dt.Rows[0]["appAuthToken"].ToString();
                    mypoiid = dt.Rows[0]["online_branchno"].ToString();
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
            // A stored token is returned as it is with no remote call; only an empty stored token
            // together with a known online_branchno triggers a request.
            if (string.IsNullOrEmpty(result))
            {
                if (!string.IsNullOrEmpty(mypoiid))
                {
                    string postQuerBranchData = AppSetting.ObjectToJsonString(new BranchModel()
                    {
                        OnlinePoid = mypoiid,
                    });
                    string queryUrl = string.Empty;
                    queryUrl = CommonFunction.GetIniFileValue("EVMETOR", "QueryTokenUrl", "");
                    // The request body is a BranchModel holding only the online branch id, posted
                    // to the QueryTokenUrl ini entry.
                    string queryResult = CommonFunction.InovkeQuery(postQuerBranchData, queryUrl, "POST");
                    if (!string.IsNullOrEmpty(queryResult))
                    {
                        BranchResponseModel json = Newtonsoft.Json.JsonConvert.DeserializeObject<BranchResponseModel>(queryResult);
                        // The fetched token is cached into the row matching both branch numbers,
                        // so later calls read it locally; a null Token is stored as an empty
                        // string but returned as null.
                        _dataHelper.ExecuteNonQuery("update selrofen_bt_branch_online_relation set appAuthToken=@token where branchno=@branchno and online_branchno=@onlineBranchNo ", CommandType.Text, new DbParameter[] {
                            new SqlParameter("@token", json.Token ?? string.Empty),
                            new SqlParameter("@branchno", branchno),
                            new SqlParameter("@onlineBranchNo", mypoiid) });
                        // An empty reply from the token service returns an empty string and leaves
                        // the stored row untouched.
                        return json.Token;
                    }
                    else
                    {
                        return "";
                    }

                }
                else
                {
                    return "";
                }
            }
            else
            {
                // Reached when the stored token is non-empty.
                return result;
            }
        }

        /// <summary>
        /// 获取美团AppAuthToken新的
        /// </summary>
        /// <returns></returns>
        public string GetAppAuthTokenMTT(string branchno)
        {
            // An empty branch number is looked up as "0000", as in GetAppAuthToken.
            if (string.IsNullOrEmpty(branchno))
            {
                branchno = "0000";
            }
            string cmdSql = "select tg_appAuthToken,online_branchno from selrofen_bt_branch_online_relation where branchno = @branchno";
            DataTable dt = _dataHelper.ExecuteQueryAsDataTable(cmdSql, CommandType.Text, new DbParameter[] { new SqlParameter("@branchno", branchno) });
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // Returns tg_appAuthToken from the first row with no remote fallback, so an
                    // empty column gives an empty string.
                    string s = dt.Rows[0]["tg_appAuthToken"].ToString();
                    return s;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// For every relation row of the branch that has an online_branchno, posts that id to the
        /// DeleteTokenUrl ini entry; the replies are ignored and the stored appAuthToken column is
        /// left unchanged.
        /// </summary>
        public void DeleteAppAuthToke(string branchno)
        {
            if (string.IsNullOrEmpty(branchno))
            {
                branchno = "0000";
            }
            string cmdSql = "select appAuthToken,online_branchno from selrofen_bt_branch_online_relation where branchno = @branchno";
            DataTable dt = _dataHelper.ExecuteQueryAsDataTable(cmdSql, CommandType.Text, new DbParameter[] { new SqlParameter("@branchno", branchno) });
            if (dt != null)
            {
                // Unlike the token lookups, every matching row is handled, not only the first.
                foreach (DataRow row in dt.Rows)
                {
                    if (!string.IsNullOrEmpty(row["online_branchno"].ToString()))
                    {
                        string url = string.Empty;
                        string postQueryBranchData = AppSetting.ObjectToJsonString(new BranchModel()
                        {
                            OnlinePoid = row["online_branchno"].ToString(),
                        });
                        url = CommonFunction.GetIniFileValue("EVMETOR", "DeleteTokenUrl", "");
                        CommonFunction.InovkeQuery(postQueryBranchData, url, "POST");
                    }

                }




            }

        }


        #region 通用函数
        /// <summary>
        /// unix时间戳转换成日期
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private string ConvertUnikTimeToDateTime(string timeStamp)
        {
            // The start point is the Unix epoch passed through
            // TimeZone.CurrentTimeZone.ToLocalTime before the offset is added.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10^7, the number of ticks in a
            // second; "90" becomes 900000000 ticks, or 90 seconds. A non-numeric value throws from
            // long.Parse.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            // The result is text in a 24-hour year-month-day format, not a DateTime.
            return dtStart.Add(toNow).ToString("yyyy-MM-dd HH:mm:ss");
        }
        #endregion
        /// <summary>
        /// Reports whether any order row with this order number has a ch_paymode beginning with
        /// orderType.
        /// </summary>
        private bool CheckOrderExits(string orderNo, string orderType)
        {
            // ch_paymode LIKE @orderType + '%' is a prefix match, so "B" matches any paymode
            // starting with B, and a '%' or '_' inside orderType would also act as a wildcard.
            string sqlCmd = @"SELECT DISTINCT orderno FROM dbo.cyhq_u_tmp_orderdish_qu WHERE orderNo=@orderNo and ch_paymode like @orderType + '%' ";
            if (AppSetting.DbType != "1" && AppSetting.DbType != null)
            {
                sqlCmd = sqlCmd.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
            }

            var dataTableResult = _dataHelper.ExecuteQueryAsDataTable(sqlCmd, CommandType.Text, new DbParameter[] {
                new SqlParameter("@orderNo", orderNo ?? string.Empty),
                new SqlParameter("@orderType", orderType ?? string.Empty) });
            // A null result table counts the same as no rows: the order is treated as not
            // existing.
            if (dataTableResult != null)
            {
                if (dataTableResult.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 自动接单
        /// </summary>
        /// <param name="orderId">订单id</param>
        /// <param name="onlineBrandNo">集团编码</param>
        /// <param name="businessType">订单类型</param>
        /// <param name="bdSource">百度标记</param>
        private void ZiDongReciveOrder(string orderId, string onlineBrandNo, string businessType, string bdSource = "")
        {
            // The ReadCommitted transaction is begun first; the branches below commit only after
            // an accept request has been posted and roll back on the other outcomes they handle,
            // while exceptions roll back, log and rethrow.
            IDbTransaction Tran = _dataHelper.BeginTransaction(IsolationLevel.ReadCommitted);

            try
            {
                string apiPath = string.Empty;
                // Is_Debug "0", also the default when the key is missing, selects the production
                // endpoint; any other value selects the test endpoint.
                if (CommonFunction.GetIniFileValue("EVMETOR", "Is_Debug", "0").Equals("0"))
                {
                    apiPath = "http://oms.example:8080/MiddleWareService/OrderOper"; //正式
                }
                else
                {
                    apiPath = "http://203.0.113.10:8080/MiddleWareService/OrderOper"; //测试
                }

                // Auto-accept runs only when the stored procedure pr_wxsf_takeout_dish_write_last
                // is listed in sysobjects; otherwise the transaction is rolled back and nothing is
                // posted.
                object obj = _dataHelper.ExecuteQueryAsSingle("SELECT 1 FROM sysobjects WHERE name = 'pr_wxsf_takeout_dish_write_last'", CommandType.Text);
                if (obj != null)
                {
                    LogHelper.Info("判断过程是否存在pr_wxsf_takeout_dish_write_last：" + obj.ToString() + "", "Comon");
                    if (!string.IsNullOrEmpty(obj.ToString()))
                    {
                        //判断自动接单参数是否开启、检查销售方案
                        DbParameter DParameter0 = new SqlParameter("@orderno ", orderId);
                        // Size -1 lets the output parameters return text of any length.
                        DbParameter DParameter1 = new SqlParameter("@result", "") { Direction = ParameterDirection.Output, Size = -1 };
                        DbParameter DParameter2 = new SqlParameter("@is_upstate", "") { Direction = ParameterDirection.Output, Size = -1 };

                        DbParameter[] sqlParameters = new DbParameter[] { DParameter0, DParameter1, DParameter2 };

                        // The procedure reports through both its output parameters and its first
                        // result set, and the code below reads whichever applies.
                        DataSet varDataSet = _dataHelper.ExecuteQueryAsDataSet("exec pr_wxsf_takeout_dish_write_last @orderno,@result output,@is_upstate output", CommandType.Text, sqlParameters);

                        // Both output values are logged together, with no separator between them.
                        LogHelper.Info("自动接单调用过程pr_wxsf_takeout_dish_write_last：" + sqlParameters[1].Value.ToString() + sqlParameters[2].Value.ToString() + "", "Comon");

                        string isUpState = sqlParameters[2].Value.ToString();

                        // When @is_upstate is "Y" in any case, @result decides: "N" rolls back,
                        // and any other value posts the accept request and commits.
                        if (!string.IsNullOrEmpty(isUpState) && isUpState.ToUpper().Equals("Y"))//是否要转换状态
                        {
                            if (sqlParameters[1].Value.ToString().ToUpper() == "N")
                            {
                                //失败回滚
                                Tran.Rollback();
                                return;
                            }
                            // The accept payload carries the order id, the online branch number,
                            // the order type, a fixed remark, the action "ReceiveOrder", branchno
                            // 0 and the source tag, which stays empty unless the caller passes
                            // one.
                            string strResult = CommonFunction.InovkeQuery(ExpandJson.ToJson(new { orderId = orderId, OnlineBranchNo = onlineBrandNo, OrderType = businessType, Remark = "商户自动接单", Action = "ReceiveOrder", branchno = 0, source = bdSource }), apiPath, "POST");
                            // The commit follows the HTTP call without depending on its reply,
                            // which is only logged.
                            Tran.Commit();
                            LogHelper.Info("接单接口返回：" + strResult + "", "Comon");
                        }
                        else
                        {
                            // Otherwise the first row of the first result set decides; a missing
                            // data set, table or row rolls back.
                            if (varDataSet == null)
                            {
                                Tran.Rollback();
                                return;
                            }
                            if (varDataSet.Tables.Count == 0)
                            {
                                Tran.Rollback();
                                return;
                            }
                            if (varDataSet.Tables[0].Rows.Count == 0)
                            {
                                Tran.Rollback();
                                return;
                            }
                            // Column 0 holds the result flag and column 1 the confirm-accept flag.
                            string strResult = varDataSet.Tables[0].Rows[0][0].ToString();
                            string varConfirmAccept = varDataSet.Tables[0].Rows[0][1].ToString();
                            LogHelper.Info("自动接单调用过程(table)pr_wxsf_takeout_dish_write_last：" + Newtonsoft.Json.JsonConvert.SerializeObject(varDataSet.Tables[0]) + "", "Comon");

                            // A result of "N" in any case rolls back, whatever the confirm flag
                            // says.
                            if (strResult.ToUpper() == "N")
                            {
                                Tran.Rollback(); return;
                            }

                            // Only a confirm flag of "Y" posts the accept and commits; any other
                            // value rolls back.
                            if (varConfirmAccept.ToUpper() == "Y")//自动接单
                            {
                                string strResult1 = CommonFunction.InovkeQuery(ExpandJson.ToJson(new { orderId = orderId, OnlineBranchNo = onlineBrandNo, OrderType = businessType, Remark = "商户自动接单", Action = "ReceiveOrder", branchno = 0, source = bdSource }), apiPath, "POST");
                                Tran.Commit();
                                LogHelper.Info("接单接口返回：" + strResult1 + "", "Comon");
                            }
                            else
                            {
                                Tran.Rollback();
                            }

                        }
                    }
                }
                else
                {
                    Tran.Rollback();
                }

            }
            catch (Exception ex)
            {
                // The transaction is rolled back and the error logged before it is rethrown, so
                // callers such as BDOrderPushCallback see the failure.
                Tran.Rollback();
                LogHelper.Error(ex, "Comon");
                throw;
            }
        }

        #endregion

    }
}
