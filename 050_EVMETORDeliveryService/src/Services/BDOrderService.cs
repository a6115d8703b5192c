using System;
using System.Configuration;
using System.Xml;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using EVMETOR.DeliveryService.Models;
using EVMETOR.DeliveryService.Models.BaiDuModel;
using EVMETOR.Core.Data;
using System.Xml.Serialization;
using System.IO;
using System.Threading.Tasks;
using System.Collections;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using EVMETOR.Core.Utils;

namespace EVMETOR.DeliveryService.Services
{
    public class BDOrderService
    {
        /// <summary>
        /// Database access used by CreateData for the order stored procedure, by
        /// BdSaveOrderSettlement for the branch lookup and settlement inserts, and passed to
        /// CommonFunction.SaveTakeAwayInvoice.
        /// </summary>
        private IDatabaseHelper _dataHelper;

        /// <summary>
        /// Platform account id copied into every outgoing envelope; it stays empty when the config
        /// file has no BD_Source node. It is public, so callers can read or overwrite it after
        /// construction.
        /// </summary>
        public string source = "";
        /// <summary>
        /// Signing secret copied onto each model before CalcSign runs, so it becomes one of the
        /// sorted key=value pairs that feed the MD5 sign; it stays empty when BD_Secret is missing
        /// from the config file.
        /// </summary>
        private string secret = "";

        /// <summary>
        /// Opens the database helper and reads both account values before any request method can
        /// run. XmlDocument.Load throws if AppSetting.ConfigFile is missing or malformed, so
        /// construction fails in that case.
        /// </summary>
        public BDOrderService()
        {
            _dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            XmlDocument doc = new XmlDocument();
            doc.Load(AppSetting.ConfigFile);
            XmlNode sourceNode = doc.SelectSingleNode("/Configuration/BD_Source");
            // SelectSingleNode returns null for an absent node, and the field then keeps its
            // empty-string initial value instead of throwing.
            if (sourceNode != null)
            {
                source = sourceNode.InnerText;
            }
            sourceNode = doc.SelectSingleNode("/Configuration/BD_Secret");
            if (sourceNode != null)
            {
                secret = sourceNode.InnerText;
            }
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="orderno"></param>
        public string QueryOrderDetail(string orderno)
        {
            // Asks the platform for one order's details. The body is a BD_ConfirmOrderModel
            // carrying just order_id, and the response text is returned without parsing.
            BD_CommonModel BDModel = new BD_CommonModel();
            BDModel.body = new BD_ConfirmOrderModel()
            {
                order_id = orderno
            };
            // The command name is read from the "BD" section of the ini file under key QueryDetail
            // and falls back to the default shown, so a deployment can change it without
            // rebuilding.
            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "QueryDetail", "order.get");
            DateTime nowTime = DateTime.Now;
            // Seconds since the Unix epoch: local time is converted to UTC and the
            // unspecified-kind epoch from DateTime.Parse is subtracted. Convert.ToInt64 rounds the
            // fractional seconds to the nearest whole number, so 1484220454.6 seconds becomes
            // 1484220455.
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            // Ticket and timestamp both come from nowTime, so they describe the same instant; two
            // calls within the same second get the same ticket.
            BDModel.ticket = GetTicket(nowTime);
            BDModel.source = source;
            BDModel.secret = secret;
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // CalcSign builds a new dictionary and assigns it through ref, so the empty one
            // created on the previous line is discarded; afterwards dic holds every model property
            // as text plus the sign.
            CalcSign(BDModel, ref dic);


            // Returns BD_Post's text unchanged; callers must parse the envelope themselves.
            return CommonFunction.BD_Post(baseUrl, dic);
        }

        /// <summary>
        /// 生成订单数据
        /// </summary>
        /// <param name="request"></param>
        public string CreateData(string request)
        {
            // Handles an order pushed by the platform. The request is URL-decoded, unwrapped
            // through three JSON layers (envelope, response body, order data), flattened into a
            // dish string and stored by the pr_bdorder_input procedure. Returns the platform shop
            // id on success, or a JSON error object with code "500" when any step throws.
            string returnStr = string.Empty;
            // The raw text is logged before decoding, so the original request is on record even
            // when parsing fails.
            LogHelper.Info("请求信息：" + request, "BD");
            try
            {
                // UrlDecode also turns every '+' into a space, so a literal plus sign inside the
                // JSON has to arrive percent-encoded to survive.
                request = HttpUtility.UrlDecode(request);
                // With UTC handling, date strings in the payload deserialize as UTC DateTime
                // values. The order times used below are strings handed to
                // ConvertUnikTimeToDateTime and are converted separately.
                BD_CommonModel BaiduModel = JsonConvert.DeserializeObject<BD_CommonModel>(request, new JsonSerializerSettings()
                {

                    DateTimeZoneHandling = DateTimeZoneHandling.Utc
                });
                if (BaiduModel == null)
                {
                    throw new Exception("订单明细字符串解析失败");
                }
                // body is typed as object, so Json.NET fills it with an untyped JSON token whose
                // ToString is its JSON text, and that text is parsed again into BD_ResponseModel.
                // A null body throws NullReferenceException here, which ends in the catch block.
                var bodyStr = BaiduModel.body.ToString();
                BD_ResponseModel responseModel = JsonConvert.DeserializeObject<BD_ResponseModel>(bodyStr, new JsonSerializerSettings()
                {

                    DateTimeZoneHandling = DateTimeZoneHandling.Utc
                });
                if (responseModel == null)
                {
                    throw new Exception("获取订单明细失败！");
                }
                // data goes through the same ToString-then-parse step to reach the order, shop,
                // user, products and discount sections.
                var dataStr = responseModel.data.ToString();

                BD_OrderTitleModel order = JsonConvert.DeserializeObject<BD_OrderTitleModel>(dataStr, new JsonSerializerSettings()
                {
                    DateTimeZoneHandling = DateTimeZoneHandling.Utc
                });
                if (order == null)
                {
                    throw new Exception("获取订单明细失败2！");
                }
                string bdDetailPlan = string.Empty;
                // Order-level fees are divided by 100 here. Product prices below use the same
                // factor, e.g. a product_price of 1250 becomes 12.5.
                decimal discount_fee = order.order.discount_fee / 100;
                decimal package_Fee = order.order.package_fee / 100;
                decimal send_fee = order.order.send_fee / 100;
                string bdFeatures = string.Empty;
                // products is a list of lists, so both levels are walked. Each dish appends
                // "id,price,amount,attr,name|"; for example, id 101, price 1250, amount 2, first
                // attribute "large" and name "Noodles" give "101,12.5,2,large,Noodles|". The whole
                // joined string goes to the stored procedure as @itemDetail.
                foreach (List<BD_ProductDishModel> item in order.products)
                {
                    foreach (var dish in item)
                    {
                        bdDetailPlan += dish.baidu_product_id + "," + (Convert.ToDecimal(dish.product_price) / 100).ToString() + "," +
                     dish.product_amount;

                        // Only the first attribute's name is written. A dish without attributes
                        // gets an empty fourth field (",,name|"), so entries keep the same field
                        // count.
                        if (dish.product_attr != null && dish.product_attr.Count > 0)
                        {
                            bdDetailPlan += "," + dish.product_attr[0].name + "," + dish.product_name + "|";
                        }
                        else
                        {
                            bdDetailPlan += ",," + dish.product_name + "|";
                        }

                        // Feature options from all dishes are pooled into one ';'-terminated
                        // string. It is appended to the order remark in @memo rather than to the
                        // dish entry.
                        if (dish.product_features != null && dish.product_features.Count > 0)
                        {
                            foreach (BD_Product_Features feature in dish.product_features)
                            {
                                bdFeatures += feature.option + ";";
                            }
                        }
                    }
                }
                // Removes the separator left after the last dish; TrimEnd would also strip several
                // '|' if the last product name itself ended with one.
                bdDetailPlan = bdDetailPlan.TrimEnd("|".ToArray());
                // An order with no dishes is rejected by an exception, so nothing is written to
                // the database and the caller gets the "500" error object.
                if (string.IsNullOrEmpty(bdDetailPlan))
                {
                    throw new Exception("没有点菜明细！");
                }

                // The member number is always empty, and @totalmoney takes user_fee as received,
                // while shipping, packing and discount use the divided values; the discount is
                // negated for @decYH. @diningtime uses create_time when send_immediately is "1"
                // and send_time otherwise, and @descript holds the whole discount list as JSON.
                DbParameter[] prams = new[]{ new SqlParameter("@ch_branchno", order.shop.baidu_shop_id),
                     new SqlParameter("@orderno", order.order.order_id),
                     new SqlParameter("@ch_memberno",""),
                     new SqlParameter("@shipping_fee", send_fee),
                     new SqlParameter("@totalmoney", order.order.user_fee),
                     new SqlParameter("@name", order.user.name),
                     new SqlParameter("@phone", order.user.phone),
                     new SqlParameter("@address", order.user.address),
                     new SqlParameter("@memo", order.order.remark + ";" + bdFeatures),
                     new SqlParameter("@orderTime", ConvertUnikTimeToDateTime(order.order.create_time)),
                     new SqlParameter("@diningtime", ConvertUnikTimeToDateTime(order.order.send_immediately.Equals("1") ? order.order.create_time : order.order.send_time)),
                     new SqlParameter("@pay_type", order.order.pay_type),
                     new SqlParameter("@itemDetail", bdDetailPlan),
                     new SqlParameter("@decCH", package_Fee),
                     new SqlParameter("@decYH", -discount_fee),
                     new SqlParameter("@descript",JsonConvert.SerializeObject(order.discount)),
                     new SqlParameter("@daySeq",order.order.order_index)
                };
                // The returned table is only logged; success is judged by the absence of an
                // exception.
                var dt = _dataHelper.ExecuteQueryAsDataTable("pr_bdorder_input ", CommandType.StoredProcedure, prams);
                // The return value is the platform shop id, not the order id.
                // BdSaveOrderSettlement catches its own exceptions, so a settlement failure still
                // returns this value, but an exception from invoice saving replaces it with the
                // error object even though the order row already exists.
                returnStr = order.shop.baidu_shop_id;
                // Records fees under OrderState.已接受. That branch guards its inserts with existence
                // checks, so a repeated push of the same order adds no duplicate settlement rows.
                BdSaveOrderSettlement(order, order.order.order_id, (int)OrderState.已接受);
                // Invoice data is saved only when need_invoice is exactly "1". InvoiceType becomes
                // "1" when a taxer_id is present and "0" otherwise, and LocalBranchNo takes
                // shop.shop_id, whereas the stored procedure received baidu_shop_id.
                if (order.order.need_invoice == "1")
                {
                    CommonFunction.SaveTakeAwayInvoice(new TakeAwayInvoiceModel()
                    {
                        OrderId = order.order.order_id,
                        BusinessType = "BD",
                        InvoiceType = string.IsNullOrEmpty(order.order.taxer_id) ? "0" : "1",
                        LocalBranchNo = order.shop.shop_id,
                        InvoiceEin = order.order.taxer_id,
                        InvoiceTitle = order.order.invoice_title,
                        Is_MakeInvoice = "N"
                    }, _dataHelper);
                }
                LogHelper.Info("返回结果：" + JsonConvert.SerializeObject(dt), "BD");
            }
            catch (Exception ex)
            {
                // Any failure, including null sections in the payload, is logged under the "BD"
                // category and reported in the returned text rather than thrown.
                LogHelper.Error(ex, "BD");//记录错误日志

                // The error object carries only code "500" and the exception message.
                returnStr = AppSetting.ObjectToJsonString(new ErrorResponseModel() { code = "500", msg = ex.Message });
                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(returnStr));
                return returnStr;
            }
            return returnStr;
        }

        /// <summary>
        /// 保存订单结算记录
        /// </summary>
        /// <param name="bdOrderModel"></param>
        /// <param name="orderId"></param>
        /// <param name="orderStatus"></param>
        public void BdSaveOrderSettlement(BD_OrderTitleModel bdOrderModel, string orderId, int orderStatus)
        {
            // Writes settlement rows for one order. For the accepted state it inserts a main row
            // with fee totals and one child row per discount activity. For the completed state it
            // copies the order's state-8 rows as state-9 rows. Other states do nothing, and every
            // exception is logged and swallowed, so callers never see a failure.
            try
            {
                string comdSql = string.Empty;
                string branchNo = "";

                //结算单主表记录
                var objBranchNo = _dataHelper.ExecuteQueryAsSingle("select branchno from selrofen_bt_branch_online_relation where online_branchno = @online_branchno", System.Data.CommandType.Text,
                    new DbParameter[] { new SqlParameter("@online_branchno", bdOrderModel.shop.baidu_shop_id ?? "") });
                // The platform shop id is mapped to the local branch number through the online
                // relation table; with no match, branchNo stays empty and is stored that way.
                // bdOrderModel.shop is read here for every state, so the model must be non-null
                // even for the completed branch.
                if (objBranchNo != null)
                {
                    branchNo = objBranchNo.ToString();
                }
                // orderStatus arrives as an int and is matched against the OrderState values cast
                // to int.
                switch (orderStatus)
                {
                    case (int)OrderState.已接受:
                        Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                        // The "if not EXISTS ... begin ... end" wrapper makes the main insert run
                        // at most once per order id, state and business type 'BD'.
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType='BD')
                                      begin   ");


                        comdSql += string.Format(@"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,'BD',@platChargeFee,@merchantChargeFee,@orderIdView,'',@mobile,@contact,@dayseq)  end;    ");

                        // Platform and merchant shares are summed over all discount entries
                        // without the divide-by-100 applied to the other fees, and empty strings
                        // count as 0. For example, baidu_rate "3" and "" with shop_rate "2" and
                        // "5" give platFee 3 and mentFee 7. A non-numeric rate makes
                        // Convert.ToDecimal throw, which ends in the catch.
                        decimal platFee = 0;
                        decimal mentFee = 0;
                        if (bdOrderModel.discount != null)
                        {
                            bdOrderModel.discount.ForEach(item =>
                            {
                                platFee += Convert.ToDecimal(string.IsNullOrEmpty(item.baidu_rate) ? "0" : item.baidu_rate);
                                mentFee += Convert.ToDecimal(string.IsNullOrEmpty(item.shop_rate) ? "0" : item.shop_rate);
                            });
                        }

                        decimal foodShareFeeChargeByPoi = 0;
                        // An empty commission is stored as 0; otherwise it is divided by 100 like
                        // the other amounts.
                        foodShareFeeChargeByPoi = string.IsNullOrEmpty(bdOrderModel.order.commission) ? 0 : Convert.ToDecimal(bdOrderModel.order.commission) / 100;
                        decimal logisticsFee = bdOrderModel.order.send_fee / 100;
                        decimal wmPoiReceiveCent = bdOrderModel.order.shop_fee / 100;
                        // orderIdView repeats order_id, and the SQL itself sets logisticsCode to
                        // an empty string and operDate to the server's GETDATE().
                        dicComd.Add(comdSql, new[] {
                                          new SqlParameter("@orderId",bdOrderModel.order.order_id),
                                          new SqlParameter("@orderStatus", orderStatus),
                                          new SqlParameter("@foodShareFeeChargeByPoi", foodShareFeeChargeByPoi),
                                          new SqlParameter("@logisticsFee", logisticsFee),
                                          new SqlParameter("@originalPrice", bdOrderModel.order.total_fee / 100),
                                          new SqlParameter("@wmPoiReceiveCent", wmPoiReceiveCent),
                                          new SqlParameter("@ch_branchNo",branchNo),
                                          new SqlParameter("@platChargeFee",platFee),
                                          new SqlParameter("@merchantChargeFee",mentFee),
                                          new SqlParameter("@orderIdView",bdOrderModel.order.order_id),
                                          new SqlParameter("@mobile",bdOrderModel.user.phone),
                                          new SqlParameter("@contact",bdOrderModel.user.name),
                                          new SqlParameter("@dayseq",bdOrderModel.order.order_index),
                        });
                        // The helper takes SQL text and its parameters as dictionary entries.
                        // Clearing afterwards lets the same dictionary be reused for the child
                        // rows.
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        dicComd.Clear();


                        //结算单子表记录
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='BD' and feeTypeId=@feeTypeId)
                                      begin    ");
                        // Child rows are guarded per fee type as well, so each discount
                        // activity_id is written at most once per order and state.
                        comdSql += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;   ");
                        if (bdOrderModel.discount != null)
                        {
                            bdOrderModel.discount.ForEach(item =>
                            {
                                // The dictionary is keyed by SQL text and every discount uses the
                                // same text, so each entry must be executed and cleared before the
                                // next Add; adding a second entry first would throw
                                // ArgumentException for the duplicate key. activeSide is always
                                // "merchant", and moneyCent is fee divided by 100, with an empty
                                // fee stored as 0.
                                dicComd.Add(comdSql, new[] {
                                    new SqlParameter("@orderId",bdOrderModel.order.order_id),
                                    new SqlParameter("@orderStatus", orderStatus),
                                    new SqlParameter("@comment",item.desc),
                                    new SqlParameter("@feeTypeDesc",item.type),
                                    new SqlParameter("@feeTypeId",item.activity_id),
                                    new SqlParameter("@moneyCent",string.IsNullOrEmpty( item.fee)?0 : Convert.ToDecimal( item.fee) / 100),
                                    new SqlParameter("@ch_branchNo",branchNo),
                                    new SqlParameter("@businessType","BD"),
                                    new SqlParameter("@activeSide","merchant"),
                                    new SqlParameter("@orderIdView",bdOrderModel.order.order_id)
                                    });

                                _dataHelper.ExecuteNonQuery(dicComd, 60);
                                dicComd.Clear();
                            });
                        }
                        // By this point dicComd has been cleared, so this call receives an empty
                        // dictionary.
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        break;
                    case (int)OrderState.已完成:
                        // Copies every state-8 main and child row of the order into new rows with
                        // state 9 and keeps the original operDate. This branch has no existence
                        // check, so each call adds another set of copies.
                        string sql = @"    INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq  From cyhq_u_tmp_orderdish_qu_Settlement as m where m.orderId=@orderId and m.orderState=8 and  businessType='BD'   ";
                        sql += @"    INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) select [comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],9,businessType,activeSide,orderIdView  From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8 and  businessType='BD'  ";
                        // Only orderId is used in this branch; a null id is sent as an empty
                        // string.
                        _dataHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId ?? "") });
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, which is why CreateData can call this method without its
                // own handling.
                LogHelper.Error(ex, "BD");//记录错误日志
            }

        }

        /// <summary>
        /// 创建门店
        /// </summary>
        /// <returns></returns>
        public string CreateShop()
        {
            // Registers a shop on the platform with a payload filled entirely in code: address,
            // two business-time windows, one category set, one delivery region and contact data.
            // The text from BD_Post is returned unparsed.
            string strIMEI = string.Empty;
            MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
            string ssource = string.Empty;
            BD_CommonModel BDModel = new BD_CommonModel();
            BD_ShopModel Shopmodel = new BD_ShopModel();

            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopCreate", "shop.create");
            Shopmodel.address = "示例市示例区示例路1号";
            Shopmodel.book_ahead_time = 0;
            Shopmodel.business_form_id = 0;
            // Two opening windows, 10:00–13:00 and 14:00–21:00, which leave the hour between them
            // closed.
            Shopmodel.business_time = new List<BD_Shopbusiness_time>
            {
                new BD_Shopbusiness_time{ start= "10:00", end ="13:00"},
                new BD_Shopbusiness_time{ start= "14:00", end ="21:00"}

            };

            Shopmodel.categorys = new List<BD_ShopCategorysModel> {
                  new BD_ShopCategorysModel{
                          category1 = 1,
                          category2 = 2,
                          category3 = 3,
                      }
                 };
            Shopmodel.city = 253;
            Shopmodel.coord_type = "";
            Shopmodel.county = 8308;
            // The region is a list of polygons. Its single polygon repeats the first point as the
            // last, which closes the ring.
            Shopmodel.delivery_region = new List<BD_ShopDelivery_RegionModel> {
                  new BD_ShopDelivery_RegionModel{
                      delivery_fee = "600",//配送费
                      delivery_time = "60",//配送时间
                      min_buy_free = "100000",//起送免费金额
                      min_order_price = 1000,//起送金额
                      name = "西二旗配送区",
                      region = new List<List<BD_Shopdelivery_region>> {
                           new List<BD_Shopdelivery_region>{
                                 new BD_Shopdelivery_region{
                                      latitude =" 39.914115",
                                       longitude="116.496274",
                                 } ,

                                  new BD_Shopdelivery_region{
                                      latitude ="39.939622",
                                       longitude="116.496597",
                                 },
                                   new BD_Shopdelivery_region{
                                      latitude =" 39.940341",
                                       longitude="116.501628",
                                 },
                                    new BD_Shopdelivery_region{
                                      latitude ="39.942886",
                                       longitude="116.510539",
                                 },
                                    new BD_Shopdelivery_region{
                                      latitude ="39.946841",
                                       longitude="116.523798",
                                 },
                                     new BD_Shopdelivery_region{
                                      latitude ="39.914115",
                                       longitude="116.496274",
                                 }



                           }
                      }

                  }
              };
            Shopmodel.encrypt = "";
            Shopmodel.invoice_support = 2;
            Shopmodel.latitude = "39.923371";
            Shopmodel.longitude = "116.524067";
            Shopmodel.name = "siss百度外卖测试";
            Shopmodel.package_box_price = 1;
            Shopmodel.phone = "010-55550100";
            Shopmodel.province = 23;
            Shopmodel.service_phone = "4000000000";
            Shopmodel.shop_code = "2022";
            Shopmodel.shop_id = "6666";
            Shopmodel.shop_logo = "";
            Shopmodel.supplier_id = "0";
            // Timestamp and ticket are taken after the body is filled, but both come from one
            // nowTime, as in every CalcSign-based request.
            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel.ticket = GetTicket(nowTime);
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");

            // Body is assigned as the typed shop model; CalcSign serializes it to JSON, so the
            // sent field names follow the model's property names.
            BDModel.body = Shopmodel;
            BDModel.source = source;
            BDModel.secret = secret;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            CalcSign(BDModel, ref dic);


            return CommonFunction.BD_Post(baseUrl, dic);
        }
        /// <summary>
        /// 更新门店
        /// </summary>
        /// <returns></returns>
        public string UpdateShop()
        {
            // Sends the same shop payload as CreateShop under the ShopUpdate command. The
            // differences are min_order_price 10 instead of 1000 and shop_logo left unset.
            MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
            string ssource = string.Empty;
            BD_CommonModel BDModel = new BD_CommonModel();
            BD_ShopModel Shopmodel = new BD_ShopModel();
            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopUpdate", "shop.update");
            Shopmodel.address = "示例市示例区示例路1号";
            Shopmodel.book_ahead_time = 0;
            Shopmodel.business_form_id = 0;
            Shopmodel.business_time = new List<BD_Shopbusiness_time>
            {
                new BD_Shopbusiness_time{ start= "10:00", end ="13:00"},
                new BD_Shopbusiness_time{ start= "14:00", end ="21:00"}

            };
            Shopmodel.categorys = new List<BD_ShopCategorysModel> {
                  new BD_ShopCategorysModel{
                          category1 = 1,
                          category2 = 2,
                          category3 = 3,
                      }
                 };
            Shopmodel.city = 253;
            Shopmodel.coord_type = "";
            Shopmodel.county = 8308;
            Shopmodel.delivery_region = new List<BD_ShopDelivery_RegionModel> {
                  new BD_ShopDelivery_RegionModel{
                      // CreateShop sends 1000 here.
                      delivery_fee = "600",//配送费
                      delivery_time = "60",//配送时间
                      min_buy_free = "100000",//起送免费金额
                      min_order_price = 10,//起送金额
                      name = "西二旗配送区",
                      region = new List<List<BD_Shopdelivery_region>> {
                           new List<BD_Shopdelivery_region>{
                                 new BD_Shopdelivery_region{
                                      latitude =" 39.914115",
                                       longitude="116.496274",
                                 } ,

                                  new BD_Shopdelivery_region{
                                      latitude ="39.939622",
                                       longitude="116.496597",
                                 },
                                   new BD_Shopdelivery_region{
                                      latitude =" 39.940341",
                                       longitude="116.501628",
                                 },
                                    new BD_Shopdelivery_region{
                                      latitude ="39.942886",
                                       longitude="116.510539",
                                 },
                                    new BD_Shopdelivery_region{
                                      latitude ="39.946841",
                                       longitude="116.523798",
                                 },
                                     new BD_Shopdelivery_region{
                                      latitude ="39.914115",
                                       longitude="116.496274",
                                 }



                           }
                      }

                  }
              };
            Shopmodel.encrypt = "";
            Shopmodel.invoice_support = 2;
            Shopmodel.latitude = "39.923371";
            Shopmodel.longitude = "116.524067";
            Shopmodel.name = "siss百度外卖测试";
            Shopmodel.package_box_price = 1;
            Shopmodel.phone = "010-55550100";
            Shopmodel.province = 23;
            Shopmodel.service_phone = "4000000000";
            Shopmodel.shop_code = "2022";
            Shopmodel.shop_id = "6666";
            // shop_logo is not assigned here, so it is serialized with whatever value BD_ShopModel
            // starts with.
            Shopmodel.supplier_id = "0";
            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel.ticket = GetTicket(nowTime);
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            BDModel.body = Shopmodel;
            BDModel.source = source;
            BDModel.secret = secret;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            CalcSign(BDModel, ref dic);


            return CommonFunction.BD_Post(baseUrl, dic);
        }
        /// <summary>
        /// 上传门店资质
        /// </summary>
        /// <returns></returns>
        public void BaiDuAptitudeUpload(string baiduShopId)
        {
            // Uploads two aptitude documents for one shop as two separate signed requests, type 1
            // and then type 8, with identical license data and photo. Responses are parsed but not
            // inspected, so rejections reported by the platform do not reach the caller.
            BD_CommonModel BDModel = new BD_CommonModel();
            BDModel.source = source;
            BDModel.secret = secret;

            BDModel.body = new BD_AptitudeUpload()
            {
                is_delete = "0",
                baidu_shop_id = baiduShopId,
                aptitude = new List<Aptitude>()
                {
                    new Aptitude(){
                        license_name="示例科技有限公司",
                        license_number= "910000000000000000",
                        license_validdate = "2099-12-31",
                        permission_number = "440000000000000",
                        permission_time = "2099-12-31",
                        type =1,
                        photos = new List<Photo>(){
                            new Photo(){
                                            photo_url ="http://img.waimai.baidu.com/pb/f5076e3caed758a1c18c91a0e9cae3368f",
                                            waterprinter_url="http://img.waimai.baidu.com/pb/f5076e3caed758a1c18c91a0e9cae3368f"
                                       }
                        }

                    }
                }
            };


            // Both uploads read the same ShopAptitude command key.
            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopAptitude", "shop.aptitude.upload");

            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel.ticket = GetTicket(nowTime);
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            CalcSign(BDModel, ref dic);
            // The response must be JSON shaped like the envelope; otherwise DeserializeObject
            // throws and the second upload is never sent.
            string aaa = CommonFunction.BD_Post(baseUrl, dic);
            var aaaaa = JsonConvert.DeserializeObject<BD_CommonModel>(aaa);
            BD_CommonModel BDModel2 = new BD_CommonModel();
            BDModel2.source = source;
            BDModel2.secret = secret;

            BDModel2.body = new BD_AptitudeUpload()
            {
                is_delete = "0",
                baidu_shop_id = baiduShopId,
                aptitude = new List<Aptitude>()
                {
                    new Aptitude(){
                        license_name="示例科技有限公司",
                        license_number= "910000000000000000",
                        license_validdate = "2099-12-31",
                        permission_number = "440000000000000",
                        permission_time = "2099-12-31",
                        type =8,
                        photos = new List<Photo>(){
                            new Photo(){
                                            photo_url ="http://img.waimai.baidu.com/pb/f5076e3caed758a1c18c91a0e9cae3368f",
                                            waterprinter_url="http://img.waimai.baidu.com/pb/f5076e3caed758a1c18c91a0e9cae3368f"
                                       }
                        }

                    }
                }
            };


            BDModel2.cmd = CommonFunction.GetIniFileValue("BD", "ShopAptitude", "shop.aptitude.upload");

            // A fresh time gives the second request its own timestamp and ticket. If both requests
            // fall within the same second, GetTicket returns the same ticket for both.
            DateTime nowTime2 = DateTime.Now;
            BDModel2.timestamp = Convert.ToInt64(nowTime2.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel2.ticket = GetTicket(nowTime2);
            baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic2 = new Dictionary<string, string>();
            CalcSign(BDModel2, ref dic2);
            string bbb = CommonFunction.BD_Post(baseUrl, dic2);

            var bbbbb = JsonConvert.DeserializeObject<BD_CommonModel>(bbb);
        }

        /// <summary>
        /// 门店下线
        /// </summary>
        /// <returns></returns>
        public void BaiDuShopOffline(string baiduShopId)
        {

            // Takes a shop offline; the body reuses BD_ShopMenu for its baidu_shop_id field. The
            // parsed response is discarded, and an unparsable response throws to the caller.
            BD_CommonModel BDModel = new BD_CommonModel();
            BDModel.source = source;
            BDModel.secret = secret;
            BDModel.body = new BD_ShopMenu()
            {

                baidu_shop_id = baiduShopId

            };

            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopOffline", "shop.offline");

            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel.ticket = GetTicket(nowTime);
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            CalcSign(BDModel, ref dic);
            var bbb = CommonFunction.BD_Post(baseUrl, dic);
            var bbbb = JsonConvert.DeserializeObject<BD_CommonModel>(bbb);
        }

        /// <summary>
        /// 门店上线
        /// </summary>
        /// <returns></returns>
        public void BaiDuShopOnline(string baiduShopId)
        {
            // Same steps as BaiDuShopOffline, under the ShopOnline command.
            BD_CommonModel BDModel = new BD_CommonModel();
            BDModel.source = source;
            BDModel.secret = secret;
            BDModel.body = new BD_ShopMenu()
            {

                baidu_shop_id = baiduShopId

            };

            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopOnline", "shop.online");

            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel.ticket = GetTicket(nowTime);
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            CalcSign(BDModel, ref dic);
            var bbb = CommonFunction.BD_Post(baseUrl, dic);
            var bbbb = JsonConvert.DeserializeObject<BD_CommonModel>(bbb);
        }

        /// <summary>
        /// 获取服务商列表
        /// </summary>
        /// <returns></returns>
        public string GetSupplierList()
        {
            // Lists suppliers; the request carries no parameters.
            string strIMEI = string.Empty;
            MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
            string ssource = string.Empty;
            BD_CommonModel BDModel = new BD_CommonModel();
            // CalcSign substitutes "[]" for an empty body, so this request is signed and sent with
            // "[]".
            BDModel.body = "";
            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "SupplierList", "supplier.list");
            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel.ticket = GetTicket(nowTime);
            BDModel.source = source;
            BDModel.secret = secret;
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            CalcSign(BDModel, ref dic);


            return CommonFunction.BD_Post(baseUrl, dic);
        }

        /// <summary>
        /// 获取门店列表
        /// </summary>
        /// <returns></returns>
        public string GetShopList()
        {
            // Lists shops filtered by status "6" and sys_status "1" and returns the raw response
            // text.
            BD_CommonModel BDModel = new BD_CommonModel();
            BDModel.body = new BD_ShopStatusModel()
            {
                status = "6",
                sys_status = "1"
            };
            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopList", "shop.list");
            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel.ticket = GetTicket(nowTime);
            BDModel.source = source;
            BDModel.secret = secret;
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            CalcSign(BDModel, ref dic);


            return CommonFunction.BD_Post(baseUrl, dic);
        }

        /// <summary>
        /// 获取门店资质
        /// </summary>
        /// <param name="baiduShopId">百度门店ID</param>
        /// <returns></returns>
        public string GetShopAptitude(string baiduShopId)
        {
            // Fetches one shop's aptitude documents and returns the raw response.
            BD_CommonModel BDModel = new BD_CommonModel();
            BDModel.source = source;
            BDModel.secret = secret;
            BDModel.body = new BD_ShopMenu()
            {

                baidu_shop_id = baiduShopId

            };
            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopAptiudeGet", "shop.aptitude.get");
            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel.ticket = GetTicket(nowTime);
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            CalcSign(BDModel, ref dic);


            return CommonFunction.BD_Post(baseUrl, dic).ToString();
        }

        /// <summary>
        /// 门店营业
        /// </summary>
        /// <param name="baiduShopId">百度门店Id</param>
        public void BaiDuShopOpen(string baiduShopId)
        {

            // Sends the shop-open command. The response is ignored, so only an exception thrown by
            // BD_Post reaches the caller.
            BD_CommonModel BDModel = new BD_CommonModel();
            BDModel.source = source;
            BDModel.secret = secret;
            BDModel.body = new BD_ShopMenu()
            {

                baidu_shop_id = baiduShopId

            };
            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopOpen", "shop.open");
            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel.ticket = GetTicket(nowTime);
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            CalcSign(BDModel, ref dic);


            CommonFunction.BD_Post(baseUrl, dic);
        }

        public BD_Body<BD_DishMenu> QueryDishMenu(string baiduShopId)
        {
            try
            {
                // Fetches one shop's dish menu, returns it parsed, and starts a background job
                // that maps every returned dish id onto itself through DishesIdBatchupdate. Any
                // exception during the request or parsing returns a body with null data and a
                // fixed error message instead.
                BD_CommonModel BDModel = new BD_CommonModel();
                BDModel.source = source;
                BDModel.secret = secret;
                BDModel.body = new BD_ShopMenu()
                {

                    baidu_shop_id = baiduShopId

                };

                BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopMenu", "dish.menu.get");
                DateTime nowTime = DateTime.Now;
                BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
                BDModel.ticket = GetTicket(nowTime);
                string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
                Dictionary<string, string> dic = new Dictionary<string, string>();
                CalcSign(BDModel, ref dic);


                // The response goes through FromUnicodeString and then loses every backslash, so
                // text containing escaped quotes no longer parses as JSON; that case falls into
                // the catch below.
                string aaa = CommonFunction.FromUnicodeString(
                  CommonFunction.BD_Post(baseUrl, dic)).Replace("\\", "").ToString();

                BD_CommonModel data = JsonConvert.DeserializeObject<BD_CommonModel>(aaa);
                // body arrives as an untyped JSON token, so ToString yields its JSON text for the
                // typed parse into categories and their products.
                BD_Body<BD_DishMenu> disList = JsonConvert.DeserializeObject<BD_Body<BD_DishMenu>>(data.body.ToString());
                // Each product's baidu_dish_id is sent as both baidu_dish_id and dish_id. The task
                // is started and not awaited, so the menu returns before the update finishes, and
                // an exception inside the lambda, such as a null data list, never reaches the
                // caller.
                var task = new Task(() =>
                {
                    List<BD_UpDiSanDishId> list = new List<BD_UpDiSanDishId>();
                    disList.data.ForEach(item =>
                    {
                        item.products.ForEach(dishModel =>
                        {
                            list.Add(new BD_UpDiSanDishId()
                            {
                                baidu_dish_id = dishModel.baidu_dish_id,
                                dish_id = dishModel.baidu_dish_id
                            });
                        });
                    });
                    DishesIdBatchupdate(baiduShopId, list);
                });
                task.Start();
                return disList;
            }
            catch (Exception)
            {
                // A body with null data lets BaiDuDishUpload detect the failure and log the error
                // text instead of throwing.
                return new BD_Body<BD_DishMenu>()
                {
                    data = null,
                    error = "解析菜品数据失败，请检查菜品名称或描述中是否有特殊字符！！"
                };
            }
        }

        public BD_DishBody<BD_Dish> QueryDishSpec(string shopId, string onlineDishId)
        {
            try
            {
                // Fetches one dish's details. Parsing, backslash removal and the error body work
                // as in QueryDishMenu, without the background update.
                BD_CommonModel BDModel = new BD_CommonModel();
                BDModel.source = source;
                BDModel.secret = secret;
                BDModel.body = new BD_ShopDish
                {
                    baidu_shop_id = shopId,
                    baidu_dish_id = onlineDishId
                };
                BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopDish", "dish.get");
                DateTime nowTime = DateTime.Now;
                BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
                BDModel.ticket = GetTicket(nowTime);
                string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
                Dictionary<string, string> dic = new Dictionary<string, string>();
                CalcSign(BDModel, ref dic);

                string aaa = CommonFunction.FromUnicodeString(
                   CommonFunction.BD_Post(baseUrl, dic)).Replace("\\", "").ToString();

                BD_CommonModel data1 = JsonConvert.DeserializeObject<BD_CommonModel>(aaa);

                BD_DishBody<BD_Dish> data = JsonConvert.DeserializeObject<BD_DishBody<BD_Dish>>(data1.body.ToString());

                return data;
            }
            catch (Exception)
            {
                return new BD_DishBody<BD_Dish>()
                {
                    data = null,
                    error = "解析菜品数据失败，请检查菜品名称或描述中是否有特殊字符！！"
                };
            }
        }

        public void DishesIdBatchupdate(string shopId, List<BD_UpDiSanDishId> list)
        {
            try
            {
                // Sends the shop's dish id mappings in one batch. Every exception, including one
                // from a null list, is logged under "BD" and swallowed, which matters because
                // QueryDishMenu calls this from a task nobody observes.
                BD_CommonModel BDModel = new BD_CommonModel();
                BDModel.source = source;
                BDModel.secret = secret;
                BDModel.body = new BD_UpDishId
                {
                    baidu_shop_id = shopId,
                    ids = list.ToArray()
                };
                BDModel.cmd = CommonFunction.GetIniFileValue("BD", "batchupdate", "dishes.id.batchupdate");
                DateTime nowTime = DateTime.Now;
                BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
                BDModel.ticket = GetTicket(nowTime);
                string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
                Dictionary<string, string> dic = new Dictionary<string, string>();
                CalcSign(BDModel, ref dic);



                // The parsed response is not examined, so a rejection from the platform goes
                // unnoticed here.
                string aaa = CommonFunction.FromUnicodeString(
                   CommonFunction.BD_Post(baseUrl, dic)).Replace("\\", "").ToString();

                BD_CommonModel data1 = JsonConvert.DeserializeObject<BD_CommonModel>(aaa);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "BD");//记录错误日志
            }
        }

        public void DishOnline(string baiduDishNo, string baiduShopId)
        {
            // Puts one dish on sale; the response is ignored.
            BD_CommonModel BDModel = new BD_CommonModel();
            BDModel.body = new BD_ShopDishOnline
            {
                baidu_shop_id = baiduShopId,
                baidu_dish_id = baiduDishNo
            };
            BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopDishOnline", "dish.online");
            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDModel.ticket = GetTicket(nowTime);
            BDModel.source = source;
            BDModel.secret = secret;
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            CalcSign(BDModel, ref dic);

            CommonFunction.BD_Post(baseUrl, dic);
        }

        public void BaiDuDishUpload(string baiduShopId)
        {
            // Copies every dish of the shop's menu back to the platform as new dishes and puts
            // each one online. QueryDishMenu also starts its background id update as a side effect
            // of this call.
            var body = QueryDishMenu(baiduShopId);
            // A null data list means the menu request or parse failed; the error text is logged
            // and nothing is uploaded.
            if (body.data == null)
            {
                LogHelper.Info(body.error, "BD");
                return;
            }

            foreach (BD_DishMenu menu in body.data)
            {
                foreach (BD_Products dishModel in menu.products)
                {
                    // Each copy keeps the dish id, description, picture, stock and minimum order
                    // quantity, takes its category from the enclosing menu entry, gets price 1.0,
                    // local shop id "6666" and a suffix on the name, and sends no norms or
                    // attributes. Convert.ToInt32 on package_box_num throws for non-numeric text,
                    // which stops the remaining uploads.
                    BD_UploadDish uploadDish = new BD_UploadDish
                    {
                        dish_id = dishModel.baidu_dish_id,
                        shop_id = "6666",
                        baidu_shop_id = dishModel.shop_id,
                        name = dishModel.name + "测试",
                        price = Convert.ToDecimal(1.0),
                        pic = dishModel.pic,
                        min_order_num = dishModel.min_order_num,
                        package_box_num = Convert.ToInt32(dishModel.package_box_num),
                        description = dishModel.description,
                        stock = dishModel.stock,
                        category = new List<BD_Category>() { menu.category },
                        norms = null,
                        attr = null
                    };
                    List<AvailableTimes> availableTimes = new List<AvailableTimes>();
                    // The anonymous object serializes as {"AvailableTimesTest":[]}. CalcSign
                    // rewrites that property name to "*", so the signed and sent body carries
                    // {"*":[]}.
                    uploadDish.available_times = new { AvailableTimesTest = availableTimes };
                    BD_CommonModel BDModel = new BD_CommonModel();
                    BDModel.body = uploadDish;
                    BDModel.cmd = CommonFunction.GetIniFileValue("BD", "ShopDishCreate", "dish.create");
                    DateTime nowTime = DateTime.Now;
                    BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
                    BDModel.ticket = GetTicket(nowTime);
                    BDModel.source = source;
                    BDModel.secret = secret;
                    string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    CalcSign(BDModel, ref dic);

                    // Create and online requests run one dish at a time with no error handling, so
                    // an exception from either stops the loop and leaves the later dishes unsent.
                    CommonFunction.BD_Post(baseUrl, dic);
                    DishOnline(uploadDish.dish_id, uploadDish.baidu_shop_id);
                }
            }
        }
        public string QueryWL()
        {
            // The local source shadows the field, which is why the model reads this.source
            // explicitly.
            string strIMEI = "", source = ""; ;
            MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
            BD_CommonModel BDModel = new BD_CommonModel() { cmd = "common.expresslist" };
            BDModel.body = "{}";
            BDModel.source = this.source;
            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            // Builds the same GUID-shaped MD5 of the local time as GetTicket, computed inline.
            string ticketHas = BitConverter.ToString(get_md5.ComputeHash(Encoding.UTF8.GetBytes(nowTime.ToString("yyyyMMddHHmmss")))).Replace("-", "").ToUpper();
            BDModel.ticket = ticketHas.Substring(0, 8) + "-" + ticketHas.Substring(8, 4) + "-" + ticketHas.Substring(12, 4) + "-" + ticketHas.Substring(16, 4) + "-" + ticketHas.Substring(20, ticketHas.Length - 20);
            string signParam = "";
            string baseUrl = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //反射model的所有属性
            Type objType = BDModel.GetType();
            // Unlike CalcSign, every property value, body included, goes through
            // AppSetting.ObjectToJsonString, and no secret is assigned to the model.
            foreach (PropertyInfo prop in objType.GetProperties())
            {
                if (prop.Name != "sign")
                {
                    Object objValue = prop.GetValue(BDModel, null);
                    dic.Add(prop.Name, AppSetting.ObjectToJsonString(objValue));
                }
            }
            string[] keysArr = dic.Keys.ToArray();
            Array.Sort(keysArr);

            foreach (string str in keysArr)
            {
                var strValue = dic[str];
                // Keys and values are URL-encoded, and the value's encoded form is upper-cased as
                // a whole, so its letters are upper-cased too ("abc" becomes "ABC"). The leading
                // '&' stays in signParam, whereas CalcSign trims it.
                string keyName = HttpUtility.UrlEncode(str.ToString(), Encoding.UTF8);
                strValue = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(strValue.ToString())).ToUpper();
                signParam += "&" + keyName + "=" + strValue;
            }

            // The MD5 hex without dashes becomes the sign and is added to dic, the dictionary
            // handed to BD_Post.
            Byte[] pwdByt = get_md5.ComputeHash(Encoding.UTF8.GetBytes(signParam));
            BDModel.sign = BitConverter.ToString(pwdByt).Replace("-", "");
            dic.Add("sign", BDModel.sign);

            string jsonStr = "";
            //反射model的所有属性
            foreach (PropertyInfo prop in objType.GetProperties())
            {
                Object objValue = prop.GetValue(BDModel, null);
                if (prop.Name == "body")
                {
                    string strBody = AppSetting.ObjectToJsonString(objValue);
                    jsonStr += prop.Name + ":" + (strBody == null ? "" : strBody) + "\r\n";
                }
                else
                {
                    jsonStr += prop.Name + ":" + (objValue == null ? "" : objValue) + "\r\n";
                }
            }
            string jsonStr2 = JsonConvert.SerializeObject(BDModel);
            jsonStr2 = jsonStr2.Replace(@"/", @"\/");
            jsonStr2 = CommonFunction.chinaToUnicode(jsonStr2);
            var bytes = UTF8Encoding.UTF8.GetBytes(jsonStr2);
            jsonStr2 = UTF8Encoding.UTF8.GetString(bytes);
            // dic is what gets sent; the text built in the loops above is not part of the request.
            return CommonFunction.BD_Post(baseUrl, dic);
        }
        public string QueryShopType()
        {
            // Requests business categories with a fixed envelope (command, body, source, ticket,
            // timestamp, version 3 and fields "a|b") and reads the base URL from CommonApi.ini
            // beside the executable. It sends twice: the dictionary through BD_Post, whose result
            // is discarded, and the serialized model through HttpPost, whose result is returned.
            string strIMEI = "", source = ""; ;
            MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
            BD_CommonModel BDModel = new BD_CommonModel() { cmd = "common.businesscategories" };
            BDModel.body = "{category_id:'179'}";
            BDModel.cmd = "common.businesscategories";
            BDModel.encrypt = "";
            BDModel.fields = "a|b";
            BDModel.source = "YOUR_SOURCE_ID";
            BDModel.ticket = "0E59EE6A-B927-09B2-DDBF-FE9F49904D62";
            BDModel.timestamp = 1484220454;
            BDModel.version = 3;
            string signParam = "";
            // The ini path is built from Application.StartupPath and read through IniFileHelper
            // with an empty default, so a missing entry yields an empty base URL.
            string fielName = Application.StartupPath + @"\CommonApi.ini";
            string baseUrl = IniFileHelper.GetLocalSysParam("BD", "BaseURL", string.Empty, fielName);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //反射model的所有属性
            Type objType = BDModel.GetType();
            foreach (PropertyInfo prop in objType.GetProperties())
            {
                if (prop.Name != "sign")
                {
                    Object objValue = prop.GetValue(BDModel, null);
                    if (prop.Name == "body" && objValue != "")
                    {
                        dic.Add(prop.Name, objValue.ToString());
                    }
                    else
                    {
                        dic.Add(prop.Name, objValue.ToString());
                    }
                }
            }
            string[] keysArr = dic.Keys.ToArray();
            Array.Sort(keysArr);

            string toSendUrl = "";
            ArrayList arr = new ArrayList();
            // Pairs are joined in sorted key order without URL encoding, and then the '&'
            // characters at both ends are trimmed.
            foreach (string str in keysArr)
            {
                var strValue = dic[str];
                arr.Add(str + "=" + strValue);
            }
            foreach (string item in arr)
            {
                toSendUrl = toSendUrl + "&" + item;
            }
            toSendUrl = toSendUrl.Trim("&".ToArray());
            // This assignment replaces the joined pairs, so the sign below is computed from this
            // fixed string and not from the model's current fields.
            toSendUrl = "body={category_id:'179'}&cmd=common.businesscategories&encrypt=&fields=a|b&secret=YOUR_SECRET&source=YOUR_SOURCE_ID&ticket=A83D4246-9CB6-C6B9-75FB-988BBDC356F6&timestamp=1484220256&version=3";
            System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(toSendUrl, "MD5");
            string temp = System.BitConverter.ToString(get_md5.ComputeHash(Encoding.UTF8.GetBytes(toSendUrl))).Replace("-", "").ToUpper();
            // The sign comes from CommonFunction.ToMD5; the FormsAuthentication hash and the hex
            // digest computed just above are not stored.
            string sign = CommonFunction.ToMD5(toSendUrl);
            BDModel.sign = sign;
            dic.Add("sign", BDModel.sign);
            CommonFunction.BD_Post(baseUrl, dic);

            // The model is serialized to JSON, '/' is escaped as "\/", and the text goes through
            // chinaToUnicode; the UTF-8 round trip that follows leaves the string unchanged.
            string jsonStr2 = JsonConvert.SerializeObject(BDModel);
            jsonStr2 = jsonStr2.Replace(@"/", @"\/");
            jsonStr2 = CommonFunction.chinaToUnicode(jsonStr2);
            var bytes = UTF8Encoding.UTF8.GetBytes(jsonStr2);
            jsonStr2 = UTF8Encoding.UTF8.GetString(bytes);
            return CommonFunction.HttpPost(baseUrl, jsonStr2);
        }
        public string QueryShopType2()
        {
            // Follows QueryShopType but uses a live timestamp and ticket and signs the model's own
            // fields.
            string strIMEI = "", source = ""; ;
            MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
            BD_CommonModel BDModel = new BD_CommonModel() { cmd = "common.businesscategories" };
            BDModel.body = "{category_id:'179'}";

            DateTime nowTime = DateTime.Now;
            BDModel.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            string ticketHas = BitConverter.ToString(get_md5.ComputeHash(Encoding.UTF8.GetBytes(nowTime.ToString("yyyyMMddHHmmss")))).Replace("-", "").ToUpper();
            BDModel.ticket = ticketHas.Substring(0, 8) + "-" + ticketHas.Substring(8, 4) + "-" + ticketHas.Substring(12, 4) + "-" + ticketHas.Substring(16, 4) + "-" + ticketHas.Substring(20, ticketHas.Length - 20);
            string signParam = "";
            string fielName = Application.StartupPath + @"\CommonApi.ini";
            string baseUrl = IniFileHelper.GetLocalSysParam("BD", "BaseURL", string.Empty, fielName);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //反射model的所有属性
            Type objType = BDModel.GetType();
            foreach (PropertyInfo prop in objType.GetProperties())
            {
                if (prop.Name != "sign")
                {
                    Object objValue = prop.GetValue(BDModel, null);
                    if (prop.Name == "body" && objValue != "")
                    {
                        dic.Add(prop.Name, objValue.ToString());
                    }
                    else
                    {
                        dic.Add(prop.Name, objValue.ToString());
                    }
                }
            }
            string[] keysArr = dic.Keys.ToArray();
            Array.Sort(keysArr);

            foreach (string str in keysArr)
            {
                var strValue = dic[str];
                string keyName = HttpUtility.UrlEncode(str.ToString(), Encoding.UTF8);
                // Each value is JSON-encoded, passed through chinaToUnicode and stripped of all
                // double quotes, so a string value "abc" enters the signed text as abc; both
                // branches below do the same.
                strValue = CommonFunction.chinaToUnicode(AppSetting.ObjectToJsonString(strValue));
                if (str == "body")
                {
                    signParam += "&" + keyName + "=" + strValue.ToString().Replace(@"""", ""); ;
                }
                else
                {
                    signParam += "&" + keyName + "=" + strValue.ToString().Replace(@"""", "");
                }
            }
            // Trims the leading '&'. CommonFunction.ToMD5 then produces the sign that goes into
            // dic, and the local hex digest in aa is not used for it.
            signParam = signParam.Trim("&".ToArray());
            Byte[] pwdByt = get_md5.ComputeHash(Encoding.UTF8.GetBytes(signParam));
            var aa = BitConverter.ToString(pwdByt).Replace("-", "");
            BDModel.sign = CommonFunction.ToMD5(signParam);
            dic.Add("sign", BDModel.sign);
            CommonFunction.BD_Post(baseUrl, dic);

            string jsonStr2 = JsonConvert.SerializeObject(BDModel);
            jsonStr2 = jsonStr2.Replace(@"/", @"\/");
            jsonStr2 = CommonFunction.chinaToUnicode(jsonStr2);
            var bytes = UTF8Encoding.UTF8.GetBytes(jsonStr2);
            jsonStr2 = UTF8Encoding.UTF8.GetString(bytes);
            return CommonFunction.HttpPost(baseUrl, jsonStr2);
        }
        public string Queryiplist()
        {
            // Requests the platform's IP list with a fixed envelope copied from a Sing model into
            // BD_CommonModel2, whose timestamp and version are strings.
            string strIMEI = "", source = ""; ;
            MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
            Sing headmodel = new Sing();
            headmodel.body = "[]";
            headmodel.cmd = "common.iplist";
            headmodel.source = "YOUR_SOURCE_ID";
            headmodel.ticket = "A83D4246-9CB6-C6B9-75FB-988BBDC356F6";
            headmodel.timestamp = "1484220256";
            headmodel.version = "2.0";
            headmodel.fields = "";

            BD_CommonModel2 BDModel = new BD_CommonModel2();

            BDModel.body = headmodel.body;
            BDModel.cmd = headmodel.cmd;
            BDModel.source = headmodel.source;
            BDModel.ticket = headmodel.ticket;
            BDModel.timestamp = headmodel.timestamp;
            BDModel.version = headmodel.version;
            BDModel.fields = headmodel.fields;

            string signParam = "";
            string fielName = Application.StartupPath + @"\CommonApi.ini";
            string baseUrl = IniFileHelper.GetLocalSysParam("BD", "BaseURL", string.Empty, fielName);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //反射model的所有属性
            Type objType = BDModel.GetType();
            foreach (PropertyInfo prop in objType.GetProperties())
            {
                if (prop.Name != "sign")
                {
                    Object objValue = prop.GetValue(BDModel, null);
                    if (prop.Name == "body")
                    {
                        dic.Add(prop.Name, objValue.ToString());
                    }
                    else
                    {
                        dic.Add(prop.Name, objValue.ToString());
                    }
                }
            }
            string[] keysArr = dic.Keys.ToArray();
            Array.Sort(keysArr);


            var aaa = AppSetting.ObjectToJson(headmodel);

            string oooo2 = "{'body':'[]','cmd':'common.iplist','fields':'','source':'YOUR_SOURCE_ID','ticket':'A83D4246-9CB6-C6B9-75FB-988BBDC356F6','timestamp':'1484220256','version':'2.0'}";
            string pp = "{\"body\":{\"data\":\"\",\"errno\":20114,\"error\":\"sign not match\"},\"cmd\":\"resp.common.iplist\",\"source\":\"YOUR_SOURCE_ID\",\"ticket\":\"9C2CDE53-5B8E-20DF-DB76-C108718F2B41\",\"timestamp\":1484202147,\"version\":\"2.0\"}";

            pp = "{\"body\":{\"data\":\"\",\"errno\":20114,\"error\":\"sign not match\"},\"cmd\":\"resp.common.iplist\",\"source\":\"YOUR_SOURCE_ID\",\"ticket\":\"9C2CDE53-5B8E-20DF-DB76-C108718F2B41\",\"timestamp\":1484202147,\"version\":\"2.0\"}";
            var bb = BitConverter.ToString(get_md5.ComputeHash(Encoding.UTF8.GetBytes(pp))).Replace("-", "");
            // The sign is taken from the fixed text in pp, not from dic or the model's fields.
            string sign = CommonFunction.ToMD5(pp);

            BDModel.sign = sign;
            dic.Add("sign", BDModel.sign);

            // Only the serialized BDModel is sent, through HttpPost, after the same slash escaping
            // and chinaToUnicode step as QueryShopType; dic is not sent.
            string jsonStr2 = JsonConvert.SerializeObject(BDModel);
            jsonStr2 = jsonStr2.Replace(@"/", @"\/");
            jsonStr2 = CommonFunction.chinaToUnicode(jsonStr2);
            var bytes = UTF8Encoding.UTF8.GetBytes(jsonStr2);
            jsonStr2 = UTF8Encoding.UTF8.GetString(bytes);
            return CommonFunction.HttpPost(baseUrl, jsonStr2);
        }
        /// <summary>
        /// Computes the signature for any envelope object and rebuilds dic as the fields to send:
        /// every public property except sign as text, with body as JSON, followed by the sign
        /// itself. Keys are sorted, joined as key=value with '&amp;' and no URL encoding, and
        /// MD5-hashed over UTF-8. The uppercase hex digest is both added to dic and returned.
        /// </summary>
        public string CalcSign(object model, ref Dictionary<string, string> dic)
        {

            MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
            // The dictionary is replaced, not appended to, so anything the caller put in it
            // beforehand is discarded.
            dic = new Dictionary<string, string>();
            //反射model的所有属性
            foreach (PropertyInfo prop in model.GetType().GetProperties())
            {
                if (prop.Name != "sign")
                {
                    Object objValue = prop.GetValue(model, null);
                    // Body must not be null, because ToString is called on it. An empty string
                    // body is sent as "[]"; anything else is JSON-serialized, passed through
                    // chinaToUnicode, and has every "AvailableTimesTest" replaced by "*".
                    if (prop.Name == "body")
                    {
                        if (objValue.ToString() == "")
                        {
                            dic.Add(prop.Name, "[]");
                        }
                        else
                        {
                            dic.Add(prop.Name, CommonFunction.chinaToUnicode(JsonConvert.SerializeObject(objValue))
                                 .Replace("AvailableTimesTest", "*"));

                        }
                    }
                    else
                    {
                        // Other properties use plain ToString, so a null property value throws
                        // NullReferenceException here.
                        dic.Add(prop.Name, objValue.ToString());
                    }
                }
            }
            string[] keysArr = dic.Keys.ToArray();
            // The default string sort puts lowercase property names in alphabetical order, e.g.
            // body, cmd, secret, source, ticket, timestamp; the signed text follows that order.
            Array.Sort(keysArr);
            string signParam = "";
            foreach (string str in keysArr)
            {
                var strValue = dic[str];
                // For cmd "order.get" the string grows like "&body=...&cmd=order.get&...", with
                // raw values, so an '&' or '=' inside a value is hashed as it is.
                signParam += "&" + str + "=" + strValue;
            }
            // Trim removes the leading '&' and would also remove a trailing one if the last value
            // ended with '&'.
            signParam = signParam.Trim("&".ToArray());
            Byte[] pwdByt = get_md5.ComputeHash(Encoding.UTF8.GetBytes(signParam));
            // BitConverter.ToString gives uppercase hex pairs separated by dashes; removing the
            // dashes leaves a 32-character digest.
            var sign = BitConverter.ToString(pwdByt).Replace("-", "");
            // The sign is added after hashing, so it never takes part in its own input.
            dic.Add("sign", sign);

            return sign;
        }
        /// <summary>
        /// 获取流水号
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string GetTicket(DateTime dt)
        {
            // The ticket is the MD5 of the local time at one-second resolution ("yyyyMMddHHmmss"),
            // so it depends only on that second, and equal inputs give equal tickets.
            MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
            string ticketHas = BitConverter.ToString(get_md5.ComputeHash(Encoding.UTF8.GetBytes(dt.ToString("yyyyMMddHHmmss")))).Replace("-", "").ToUpper();
            // The 32 hex characters are split 8-4-4-4-12 and joined with dashes, giving a
            // GUID-shaped 36-character string; the last part is 32 - 20 = 12 characters.
            return ticketHas.Substring(0, 8) + "-" + ticketHas.Substring(8, 4) + "-" + ticketHas.Substring(12, 4) + "-" + ticketHas.Substring(16, 4) + "-" + ticketHas.Substring(20, ticketHas.Length - 20);
        }

        /// <summary>
        /// 时间戳转换为时间字符串
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private string ConvertUnikTimeToDateTime(string timeStamp)
        {
            // TimeZone.ToLocalTime treats the unspecified-kind epoch as UTC, so startTime is the
            // epoch in the machine's local zone, and the result is local time.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10,000,000, the number of ticks per
            // second: "60" becomes 600000000 ticks, one minute after the local epoch. An empty or
            // null input gives "0000000", which parses as 0 and yields the epoch itself. Non-digit
            // input throws FormatException, and a 13-digit value overflows long.Parse.
            long ticks = long.Parse(timeStamp + "0000000");
            TimeSpan span = new TimeSpan(ticks);
            return startTime.Add(span).ToString("yyyy-MM-dd HH:mm:ss");
        }

        #region 返回方法
        /// <summary>
        /// Builds the reply envelope for an order push: command "resp.order.create" and errno 0
        /// with "success", signed by CalcSign and serialized to a UTF-8 stream. Any exception
        /// yields an empty stream instead.
        /// </summary>
        public Stream ReturnResult()
        {
            try
            {
                BD_CommonModel request = new BD_CommonModel();
                DateTime nowTime = DateTime.Now;
                request.cmd = "resp.order.create";
                // data.order_id is a new random GUID on each call, not the id of the pushed order.
                request.body = new BDResponseBody()
                {
                    errno = 0,
                    error = "success",
                    data = new { order_id = Guid.NewGuid().ToString() }
                };
                request.timestamp = Convert.ToInt64(nowTime.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
                // Here the ticket is a fresh random GUID in upper case, not the time-derived value
                // GetTicket gives outgoing requests.
                request.ticket = Guid.NewGuid().ToString().ToUpper();
                request.source = source;
                request.secret = secret;
                request.encrypt = "";
                request.version = 3;
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The sign is set on the model after signing, so it appears in the serialized
                // reply without having been part of its own input.
                var sign = CalcSign(request, ref dic);
                request.sign = sign;
                // Every backslash is removed from the JSON, so escape sequences such as \" inside
                // string values lose their escape.
                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request).Replace(@"\", "")));
                return ms;
            }
            catch (Exception)
            {
                return new MemoryStream(Encoding.UTF8.GetBytes(""));
            }
        }
        #endregion

        /// <summary>
        /// 确定订单
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        public string ConfirmOrder(string orderno)
        {
            // Confirms an order and maps the platform's reply to "OK" when errno equals "0" and
            // "Faile" otherwise. There is no try block, so a null or unparsable response throws to
            // the caller.
            var CommonModel = new BD_CommonModel();
            CommonModel.body = new BD_ConfirmOrderModel
            {
                order_id = orderno
            };
            CommonModel.cmd = CommonFunction.GetIniFileValue("BD", "Confirm", "order.confirm");
            DateTime dt = DateTime.Now;
            CommonModel.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            CommonModel.ticket = GetTicket(dt);
            CommonModel.source = source;
            CommonModel.secret = secret;
            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            var dicList = new Dictionary<string, string>();
            CalcSign(CommonModel, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);
            var model = JsonConvert.DeserializeObject<BD_CommonModel>(text);
            // model.body is re-serialized and parsed again to read typed errno and error fields
            // from the untyped body.
            var body = JsonConvert.DeserializeObject<BD_ResponseModel>(JsonConvert.SerializeObject(model.body));
            if (body.errno.Equals("0"))
            {
                return "OK";
            }
            else
            {
                return "Faile";
            }
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        public string CancelOrder(string orderno, string reason)
        {
            // Cancels an order with the given reason and cancel type "1"; the reply is handled as
            // in ConfirmOrder.
            var CommonModel = new BD_CommonModel();
            CommonModel.body = new BD_CancelOrderModel
            {
                order_id = orderno,
                reason = reason,
                type = "1"
            };
            CommonModel.cmd = CommonFunction.GetIniFileValue("BD", "Cancel", "order.cancel"); ;
            DateTime dt = DateTime.Now;
            CommonModel.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            CommonModel.ticket = GetTicket(dt);
            CommonModel.source = source;
            CommonModel.secret = secret;
            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            var dicList = new Dictionary<string, string>();
            CalcSign(CommonModel, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);
            var model = JsonConvert.DeserializeObject<BD_CommonModel>(text);
            var body = JsonConvert.DeserializeObject<BD_ResponseModel>(JsonConvert.SerializeObject(model.body));
            if (body.errno.Equals("0"))
            {
                return "OK";
            }
            else
            {
                return "Faile";
            }
        }
    }

}
