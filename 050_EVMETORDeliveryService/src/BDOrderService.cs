/*
 * Exchanges signed requests with a remote takeaway-order API and records incoming orders in a SQL
 * Server database. Most outgoing calls build a BD_CommonModel envelope with these parts: a cmd
 * read from the INI section "BD", a UTC Unix timestamp, a ticket from GetTicket, and the source
 * and secret the constructor reads once from the XML config. CalcSign then flattens the envelope
 * into a form dictionary with an MD5 sign, and CommonFunction.BD_Post posts that dictionary.
 * Pushed orders enter through CreateData, which unwraps three nested JSON layers and flattens the
 * dishes into a delimited string for a stored procedure. CreateData then calls
 * BdSaveOrderSettlement to write the settlement and activity rows. ReturnResult builds the signed
 * acknowledgement, and QueryDishMenu also starts a background dish-id mapping push through
 * DishesIdBatchupdate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Security;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using EVMETOR.DeliveryService.Models;
using EVMETOR.DeliveryService.Models.BaiDuModel;
using System.Data.SqlClient;
using System.Data;

namespace EVMETOR.DeliveryService
{
    /// <summary>
    /// Keeps three fields, all set in the constructor and only read afterwards, so one instance can
    /// serve successive requests with the same credentials and database.
    /// </summary>
    public class BDOrderService
    {
        /// <summary>
        /// Built from AppSetting.ConnectionString; CreateData uses it for the stored-procedure
        /// insert and BdSaveOrderSettlement for the branch lookup and the settlement inserts.
        /// </summary>
        private IDatabaseHelper _dataHelper;
        /// <summary>
        /// Copied onto every envelope the request methods build; it stays an empty string when the
        /// config has no BD_Source node, and requests are then signed and sent with that empty
        /// value.
        /// </summary>
        private string source = "";
        /// <summary>
        /// Set on the envelope like any other property, so CalcSign puts it in the hashed string
        /// under the key "secret" and adds it to the posted dictionary.
        /// </summary>
        private string secret = "";
        /// <summary>
        /// Reads the config file once per instance; XmlDocument.Load throws if the file is missing
        /// or malformed, so construction fails instead of yielding an instance with empty
        /// credentials.
        /// </summary>
        public BDOrderService()
        {
            _dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            var xmldoc = new XmlDocument();
            xmldoc.Load(AppSetting.ConfigFile);
            // SelectSingleNode returns null for an absent node; the guard keeps the field's empty
            // default instead of throwing on InnerText.
            XmlNode xsource = xmldoc.SelectSingleNode("/Configuration/BD_Source");
            if (xsource != null)
            {
                source = xsource.InnerText;
            }
            xsource = xmldoc.SelectSingleNode("/Configuration/BD_Secret");
            if (xsource != null)
            {
                secret = xsource.InnerText;
            }
        }

        /// <summary>
        /// Fetches one order from the remote API and returns the raw reply text unparsed; nothing
        /// is caught, so network or signing errors reach the caller.
        /// </summary>
        public string QueryOrderDetail(string orderno)
        {
            var CommonModel = new BD_CommonModel();
            CommonModel.body = new BD_ConfirmOrderModel
            {
                order_id = orderno
            };
            // The command name comes from the INI section "BD" under a per-operation key, so an
            // INI edit changes which command is sent; every method below picks its cmd and base
            // URL the same way.
            CommonModel.cmd = CommonFunction.GetIniFileValue("BD", "QueryDetail", "order.get"); ;
            DateTime dt = DateTime.Now;
            // Unix time in seconds: the local time converted to UTC minus midnight 1970-01-01.
            // Convert.ToInt64 rounds the fractional part to the nearest whole second (half to
            // even), so 1484220454.6 s is sent as 1484220455.
            CommonModel.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
            // The ticket comes from the same dt, so the timestamp and ticket always describe the
            // same second.
            CommonModel.ticket = GetTicket(dt);
            CommonModel.source = source;
            CommonModel.secret = secret;
            // Read on every call rather than cached, so a change to the INI value takes effect on
            // the next request.
            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            var dicList = new Dictionary<string, string>();
            // CalcSign replaces dicList with a new dictionary that holds every envelope property
            // plus "sign"; that dictionary, not CommonModel, is what gets posted.
            CalcSign(CommonModel, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);
            return text;
        }

        /// <summary>
        /// Handles an order the platform pushes. It returns the shop id on success, or an
        /// ErrorResponseModel JSON with code "500" and the exception message on any failure, so
        /// callers tell the outcomes apart by content and not by an exception.
        /// </summary>
        public string CreateData(string request)
        {
            var jsonRes = string.Empty;
            // Logged before decoding so the raw payload is kept even when parsing fails later.
            LogHelper.Info("请求信息：" + request, "BD");
            try
            {
                // The payload arrives URL-encoded; decoding also turns '+' into spaces, which
                // affects text fields such as names, addresses and remarks.
                request = HttpUtility.UrlDecode(request);
                var bodyModel = JsonConvert.DeserializeObject<BD_CommonModel>(request, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local });

                if (bodyModel == null)
                {
                    throw new Exception("订单明细字符串解析失败");
                }

                // body is an object-typed property, so after the first parse it holds a JSON
                // token; ToString re-emits its JSON so it can be parsed again as BD_ResponseModel.
                // A null body throws NullReferenceException and ends in the catch.
                var bodyModelStr = bodyModel.body.ToString();
                var responceModel = JsonConvert.DeserializeObject<BD_ResponseModel>(bodyModelStr, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local });

                if (responceModel == null)
                {
                    throw new Exception("获取订单明细失败！");
                }

                // Same unwrap one level deeper: data becomes the full order, with shop, order,
                // user, products and discount parts.
                bodyModelStr = responceModel.data.ToString();
                var bdOrderModel = JsonConvert.DeserializeObject<BD_OrderTitleModel>(bodyModelStr, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local });
                if (bdOrderModel == null)
                {
                    throw new Exception("获取订单明细失败2！");
                }
                string detailStr = string.Empty;   //订单详情

                // Amounts arrive as integer cents; dividing by decimal 100 gives currency units
                // exactly, e.g. discount_fee 350 becomes 3.5 and send_fee 600 becomes 6.
                var discount_fee = bdOrderModel.order.discount_fee / (decimal)100;  //折扣金额   -扣除
                var package_fee = bdOrderModel.order.package_fee / (decimal)100;      //餐盒价格  +加上  
                var shipping_fee = bdOrderModel.order.send_fee / (decimal)100;         //配送费  +加上
                // Gathers each product feature option across the whole order, each followed by
                // ';', for the memo sent to the stored procedure.
                var reason = string.Empty;

                // products is a list of groups, each group a list of dishes; all groups are
                // flattened into one string in order.
                foreach (var list in bdOrderModel.products)
                {
                    foreach (BD_ProductDishModel product in list)
                    {
                        // Each dish adds "id,price,amount,attr|". For example, id 1001 with
                        // product_price 1550, amount 2 and first attribute "Large" adds
                        // "1001,15.5,2,Large|".
                        detailStr += product.baidu_product_id + "," +
                             Convert.ToDecimal(product.product_price) / (decimal)100 + "," +
                             product.product_amount;

                        // Only the first attribute is kept. A dish without attributes still gets a
                        // fourth field of a single space (", |"), so every entry has four
                        // comma-separated fields.
                        if (product.product_attr != null && product.product_attr.Count > 0)//饿了么没有此属性
                        {
                            detailStr += "," + product.product_attr[0].name + "|";
                        }
                        else
                        {
                            detailStr += ", |";
                        }

                        // Options from all features of all dishes go into one shared reason
                        // string, not one per dish.
                        if (product.product_features != null && product.product_features.Count > 0)
                        {
                            foreach (BD_Product_Features fea in product.product_features)
                            {
                                reason += (fea.option + ";");
                            }
                        }
                    }
                }

                // TrimEnd removes all trailing '|' characters, so "a|b|" becomes "a|b" and the
                // last entry has no separator.
                detailStr = detailStr.TrimEnd("|".ToArray());

                // An order without dishes gives an empty string and is rejected before anything is
                // written to the database.
                if (string.IsNullOrEmpty(detailStr))
                {
                    throw new Exception("没有点菜明细！");
                }

                //调用数据库存储过程  订单插入
                var Res = _dataHelper.ExecuteQueryAsDataTable("pr_bdorder_input ", CommandType.StoredProcedure
                    , new SqlParameter("@ch_branchno", bdOrderModel.shop.baidu_shop_id)   //门店编号
                    , new SqlParameter("@orderno", bdOrderModel.order.order_id)           //外卖订单编号
                    , new SqlParameter("@ch_memberno", "")           //会员卡号
                    , new SqlParameter("@shipping_fee", shipping_fee)
                    , new SqlParameter("@totalmoney", bdOrderModel.order.user_fee)       //订单最终价格
                    , new SqlParameter("@name", bdOrderModel.user.name)                             //外卖用户名字
                    , new SqlParameter("@phone", bdOrderModel.user.phone)                       //外卖用户电话
                    , new SqlParameter("@address", bdOrderModel.user.address)             //外卖配送地址
                    , new SqlParameter("@memo", bdOrderModel.order.remark + ";" + reason)                                           //外卖订单备注
                    , new SqlParameter("@orderTime", this.ConvertUnikTimeToDateTime(bdOrderModel.order.create_time))
                    , new SqlParameter("@diningtime", this.ConvertUnikTimeToDateTime(bdOrderModel.order.send_immediately.Equals("1") ? bdOrderModel.order.create_time : bdOrderModel.order.send_time))
                    , new SqlParameter("@pay_type", bdOrderModel.order.pay_type)
                    , new SqlParameter("@itemDetail", detailStr)
                    , new SqlParameter("@decCH", package_fee)          //外卖订单打包费用
                    , new SqlParameter("@decYH", -discount_fee) //外卖订单优惠费
                    , new SqlParameter("@descript", JsonConvert.SerializeObject(bdOrderModel.discount))//订单费用明细
                    , new SqlParameter("@daySeq", bdOrderModel.order.order_index)    //平台流水号
                    );

                // The procedure call above passes these values: decYH as the negated discount (350
                // cents gives -3.5), memo as remark plus ";" plus the collected options, and
                // dining time as create_time when send_immediately equals "1", otherwise
                // send_time. Its result table is only logged, so success returns the shop id
                // whatever the procedure yields.
                jsonRes = bdOrderModel.shop.baidu_shop_id;
                // Settlement rows are written with status 8 only after the order insert.
                // BdSaveOrderSettlement logs and swallows its own errors, so a failed settlement
                // still returns the shop id here.
                BdSaveOrderSettlement(bdOrderModel, bdOrderModel.order.order_id, 8);
                LogHelper.Info("返回结果：" + JsonConvert.SerializeObject(Res), "BD");
                return jsonRes;
            }
            catch (Exception ex)
            {
                // Any exception from decoding, unwrapping, time conversion or the insert ends
                // here; its message becomes msg in the returned error JSON.
                LogHelper.Error(ex, "BD");
                // The caller gets a string on both paths, so no exception leaves this method.
                jsonRes = AppSetting.ObjectToJsonString(new ErrorResponseModel { code = "500", msg = ex.Message });
                return jsonRes;
            }
        }


        /// <summary>
        /// 插入百度订单结算信息表
        /// </summary>
        /// <param name="bdOrderModel"></param>
        /// <param name="orderId"></param>
        /// <param name="orderStatus"></param>
        public void BdSaveOrderSettlement(BD_OrderTitleModel bdOrderModel, string orderId, int orderStatus)
        {
            // Writes settlement data according to orderStatus. Status 8 inserts new summary and
            // per-activity rows built from the order model, and status 9 copies the existing
            // status-8 rows under status 9. Any other value performs only the branch lookup, and
            // every exception is logged and swallowed.
            try
            {
                var comdSql = string.Empty;
                var branchNo = "";
                // Maps the platform shop id to the local branch number. When no mapping row
                // exists, branchNo stays empty and rows are still inserted. bdOrderModel must be
                // non-null even for status 9, because shop is read here; a null ends in the catch
                // with nothing written.
                var objbranchNo = _dataHelper.ExecuteQueryAsSingle("select branchno from selrofen_bt_branch_online_relation where online_branchno = @online_branchno", CommandType.Text,
                    new DbParameter[] { new SqlParameter("@online_branchno", bdOrderModel.shop.baidu_shop_id ?? "") });
                if (objbranchNo != null) branchNo = objbranchNo.ToString();

                switch (orderStatus)     //订单状态
                {
                    case 8:
                        // Maps SQL text to its parameters so the whole batch goes to the helper in
                        // one ExecuteNonQuery call; the keys must therefore be distinct strings.
                        var dicComd = new Dictionary<string, DbParameter[]>();
                        // IF NOT EXISTS on orderId, orderState and 'BD' means a repeated push of
                        // the same order leaves the existing summary row unchanged instead of
                        // adding a second one.
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType='BD')
                                      begin   ");

                        comdSql += string.Format(@"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,'BD',@platChargeFee,@merchantChargeFee,@orderIdView,'')  end;    ");
                        // platFee and mentFee sum baidu_rate and shop_rate over all discount items
                        // as given, without the /100 scaling used for the other amounts. An empty
                        // rate counts as 0, so rates "1.5" and "" sum to 1.5; a non-numeric rate
                        // throws FormatException, which the catch logs.
                        decimal platFee = 0;   //平台服务费
                        decimal mentFee = 0; //商家活动费
                        if (bdOrderModel.discount != null)
                        {
                            bdOrderModel.discount.ForEach(item =>
                            {
                                platFee += Convert.ToDecimal(string.IsNullOrEmpty(item.baidu_rate) ? "0" : item.baidu_rate);
                                mentFee += Convert.ToDecimal(string.IsNullOrEmpty(item.shop_rate) ? "0" : item.shop_rate);
                            });
                        }
                        // commission, send_fee and shop_fee are cents converted to units by
                        // dividing by 100; an empty commission counts as 0.
                        var qupeiFee = string.IsNullOrEmpty(bdOrderModel.order.commission) ? 0 : (Convert.ToDecimal(bdOrderModel.order.commission) / 100);  //趣送配送费
                        var logisticsFee = bdOrderModel.order.send_fee / (decimal)100;  //外卖配送费
                        var wmPoiReceiveCent = bdOrderModel.order.shop_fee / (decimal)100; //商家实际收到的金额
                        // The summary insert is added first, so dicComd.Count is 1 when the first
                        // activity row is added.
                        dicComd.Add(comdSql, new DbParameter[]
                                    {
                                      new SqlParameter("@orderId", bdOrderModel.order.order_id)
                                    , new SqlParameter("@orderStatus", orderStatus)                         //订单状态
                                    , new SqlParameter("@foodShareFeeChargeByPoi", qupeiFee)       //配送费
                                    , new SqlParameter("@logisticsFee", logisticsFee)          //物流费
                                    , new SqlParameter("@originalPrice", bdOrderModel.order.total_fee / (decimal)100)      //菜品原价
                                    , new SqlParameter("@wmPoiReceiveCent", wmPoiReceiveCent)             //商家实际收到的金额
                                    , new SqlParameter("@ch_branchNo", branchNo)
                                    , new SqlParameter("@platChargeFee", platFee)                 //平台服务费
                                    , new SqlParameter("@merchantChargeFee", mentFee)             //商户活动费
                                    , new SqlParameter("@orderIdView", bdOrderModel.order.order_id)
                                    });
                        // Activity rows are also checked per feeTypeId, so an item whose
                        // activity_id already has a row for this order, status and 'BD' is not
                        // inserted again.
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='BD' and feeTypeId=@feeTypeId)
                                      begin    ");
                        comdSql += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;   ");
                        // With no discount list, only the summary statement is in the batch.
                        if (bdOrderModel.discount != null)
                        {

                            bdOrderModel.discount.ForEach(item =>
                            {
                                // Every activity row uses identical SQL text, and Dictionary.Add
                                // throws on a duplicate key. Appending " --" plus the current
                                // count, a SQL line comment, makes each key distinct without
                                // changing the statement; with two items the keys end in " --1"
                                // and " --2".
                                dicComd.Add(comdSql + " --" + dicComd.Count, new DbParameter[]
                                    {
                                      new SqlParameter("@orderId", bdOrderModel.order.order_id)
                                    , new SqlParameter("@orderStatus", orderStatus)                 //订单状态
                                    , new SqlParameter("@comment", item.desc)              //活动明细
                                    , new SqlParameter("@feeTypeDesc", item.type)        //活动说明
                                    , new SqlParameter("@feeTypeId", item.activity_id)     //活动编号
                                    , new SqlParameter("@moneyCent", string.IsNullOrEmpty(item.fee) ? 0 : Convert.ToDecimal(item.fee) / 100)         //活动费
                                    , new SqlParameter("@ch_branchNo", branchNo)
                                    , new SqlParameter("@businessType", "BD")
                                    , new SqlParameter("@activeSide", "merchant")          //商户承担
                                    , new SqlParameter("@orderIdView", bdOrderModel.order.order_id)
                                    });
                            });
                        }
                        // Nothing reaches the database before this call; all statements collected
                        // above are handed over together.
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        break;
                    // Copies each status-8 summary and activity row of orderId into a new row with
                    // orderState 9, keeping the other columns, including the original operDate.
                    // With no status-8 rows nothing is inserted. There is no existence check, so
                    // each call adds another set of copies.
                    case 9:
                        var sqlComm = @"    INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode  From cyhq_u_tmp_orderdish_qu_Settlement as m where m.orderId=@orderId and m.orderState=8 and  businessType='BD'   ";
                        sqlComm += @"    INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) select [comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],9,businessType,activeSide,orderIdView  From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8 and  businessType='BD'  ";
                        // The copy is filtered by the orderId argument, not by
                        // bdOrderModel.order.order_id; a null orderId is sent as an empty string.
                        _dataHelper.ExecuteNonQuery(sqlComm, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", orderId ?? "") });
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged under "BD", so callers such as CreateData get no signal
                // that settlement failed.
                LogHelper.Error(ex, "BD");
            }
        }

        #region 确定订单

        /// <summary>
        /// 确定订单
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        public string ConfirmOrder(string orderno)
        {
            // Confirms an order with the remote API and reduces the reply to "OK" when body.errno
            // equals "0", or "Faile" otherwise. Network and parsing errors are not caught here.
            var CommonModel = new BD_CommonModel();
            CommonModel.body = new BD_ConfirmOrderModel
            {
                order_id = orderno
            };
            CommonModel.cmd = CommonFunction.GetIniFileValue("BD", "Confirm", "order.confirm");
            DateTime dt = DateTime.Now;
            // DateTime.Parse("1970-01-01") gives the same midnight epoch as new DateTime(1970, 1,
            // 1) in QueryOrderDetail, so both forms produce identical timestamps.
            CommonModel.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            CommonModel.ticket = GetTicket(dt);
            CommonModel.source = source;
            CommonModel.secret = secret;
            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            var dicList = new Dictionary<string, string>();
            CalcSign(CommonModel, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);
            // The reply is parsed twice: first as the envelope, then its body is re-serialized and
            // read as BD_ResponseModel to reach errno.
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

        #endregion

        #region 取消订单

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        public string CancelOrder(string orderno, string reason)
        {
            // Same request and reply handling as ConfirmOrder; the body also carries the caller's
            // reason and type "1".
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

        #endregion


        #region 创建外卖门店
        /// <summary>
        /// 创建外卖门店
        /// </summary>
        /// <returns></returns>
        public string CreateShop()
        {
            // Registers a shop from the fixed field values assigned below, not from any parameter,
            // and returns the raw reply text.
            BD_CommonModel BDResponse = new BD_CommonModel();
            BD_ShopModel BDShop = new BD_ShopModel();

            BDResponse.cmd = CommonFunction.GetIniFileValue("BD", "ShopCreate", "shop.create");
            BDShop.address = "北京市海淀区上地信息路甲9号";
            BDShop.book_ahead_time = 0;
            BDShop.business_form_id = 0;
            BDShop.business_time = new List<BD_Shopbusiness_time>()
            {
                new BD_Shopbusiness_time(){ start ="10:00",end="13:00"},
                new BD_Shopbusiness_time(){ start ="14:00",end="21:00"},
            };
            BDShop.categorys = new List<BD_ShopCategorysModel>()
            {
                new BD_ShopCategorysModel(){ category1 = 1 , category2 =2 ,category3=3},
            };
            BDShop.city = 253;
            BDShop.coord_type = "";
            BDShop.county = 8308;
            // delivery_region holds polygons as lists of points; the single ring here repeats its
            // first point as its last, which closes the outline.
            BDShop.delivery_region = new List<BD_ShopDelivery_RegionModel>()
            {
                new BD_ShopDelivery_RegionModel{ delivery_fee="600",
                delivery_time="60",
                min_buy_free="100000",
                min_order_price=1000,
                name="西二旗配送区",
                region=new List<List<BD_Shopdelivery_region>>(){
                    new List<BD_Shopdelivery_region>{
                        new BD_Shopdelivery_region(){ latitude =" 39.914115",  longitude = "116.496274"},
                        new BD_Shopdelivery_region(){ latitude ="39.939622",   longitude = "116.496597"},
                        new BD_Shopdelivery_region(){ latitude =" 39.940341",  longitude = "116.501628"},
                        new BD_Shopdelivery_region(){ latitude ="39.942886",   longitude = "116.510539"},
                        new BD_Shopdelivery_region(){ latitude ="39.946841",   longitude = "116.523798"},
                        new BD_Shopdelivery_region(){ latitude ="39.914115",   longitude = "116.496274"}
                    }
                    }}
            };
            BDShop.encrypt = "";
            BDShop.invoice_support = 2;
            BDShop.latitude = "39.923371";
            BDShop.longitude = "116.524067";
            BDShop.name = "siss百度外卖测试";
            BDShop.package_box_price = 1;
            BDShop.phone = "010-59929653";
            BDShop.province = 23;
            BDShop.service_phone = "4008527547";
            BDShop.shop_code = "2022";
            BDShop.shop_id = "6666";
            BDShop.shop_logo = "";
            BDShop.supplier_id = "0";

            // Timestamp and ticket are set after the body is built. CalcSign reads every property
            // when it runs, so each field must be assigned before that call.
            DateTime dt = DateTime.Now;
            BDResponse.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDResponse.ticket = GetTicket(dt);

            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            BDResponse.body = BDShop;
            BDResponse.source = source;
            BDResponse.secret = secret;

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            // The sign covers the body serialized to JSON, so any change to BDShop after this line
            // would not be reflected in the posted data.
            CalcSign(BDResponse, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);

            return text;
        }
        #endregion

        #region 更新外卖门店
        /// <summary>
        /// 更新外卖门店
        /// </summary>
        /// <returns></returns>
        public string UpdateShop()
        {
            // Sends the same fixed shop data as CreateShop under the update command; unlike
            // CreateShop, it never assigns shop_logo.
            BD_CommonModel BDResponse = new BD_CommonModel();
            BD_ShopModel BDShop = new BD_ShopModel();

            BDResponse.cmd = CommonFunction.GetIniFileValue("BD", "ShopUpdate", "shop.update");
            BDShop.address = "北京市海淀区上地信息路甲9号";
            BDShop.book_ahead_time = 0;
            BDShop.business_form_id = 0;
            BDShop.business_time = new List<BD_Shopbusiness_time>()
            {
                new BD_Shopbusiness_time(){ start ="10:00",end="13:00"},
                new BD_Shopbusiness_time(){ start ="14:00",end="21:00"},
            };
            BDShop.categorys = new List<BD_ShopCategorysModel>()
            {
                new BD_ShopCategorysModel(){ category1 = 1 , category2 =2 ,category3=3},
            };
            BDShop.city = 253;
            BDShop.coord_type = "";
            BDShop.county = 8308;
            BDShop.delivery_region = new List<BD_ShopDelivery_RegionModel>()
            {
                new BD_ShopDelivery_RegionModel{ delivery_fee="600",
                delivery_time="60",
                min_buy_free="100000",
                min_order_price=1000,
                name="西二旗配送区",
                region=new List<List<BD_Shopdelivery_region>>(){
                    new List<BD_Shopdelivery_region>{
                        new BD_Shopdelivery_region(){ latitude =" 39.914115",  longitude = "116.496274"},
                        new BD_Shopdelivery_region(){ latitude ="39.939622",   longitude = "116.496597"},
                        new BD_Shopdelivery_region(){ latitude =" 39.940341",  longitude = "116.501628"},
                        new BD_Shopdelivery_region(){ latitude ="39.942886",   longitude = "116.510539"},
                        new BD_Shopdelivery_region(){ latitude ="39.946841",   longitude = "116.523798"},
                        new BD_Shopdelivery_region(){ latitude ="39.914115",   longitude = "116.496274"}
                    }
                    }}
            };
            BDShop.encrypt = "";
            BDShop.invoice_support = 2;
            BDShop.latitude = "39.923371";
            BDShop.longitude = "116.524067";
            BDShop.name = "siss百度外卖测试";
            BDShop.package_box_price = 1;
            BDShop.phone = "010-59929653";
            BDShop.province = 23;
            BDShop.service_phone = "4008527547";
            BDShop.shop_code = "2022";
            BDShop.shop_id = "6666";
            BDShop.supplier_id = "0";

            DateTime dt = DateTime.Now;
            BDResponse.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDResponse.ticket = GetTicket(dt);

            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            BDResponse.body = BDShop;
            BDResponse.source = source;
            BDResponse.secret = secret;

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            CalcSign(BDResponse, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);

            return text;
        }
        #endregion

        #region 创建/修改门店 资质上传
        /// <summary>
        /// 创建/修改门店 资质上传
        /// </summary>
        public void BaiDuAptitudeUpload(string baiduShopId)
        {
            // Uploads two qualification records for baiduShopId in two separately signed requests
            // that differ only in aptitude type, 1 then 8. Each reply is parsed but not inspected,
            // and exceptions propagate to the caller.
            BD_CommonModel puploadAptitude = new BD_CommonModel();
            puploadAptitude.source = source;
            puploadAptitude.secret = secret;
            puploadAptitude.body = new BD_AptitudeUpload()
            {
                is_delete = "0",
                baidu_shop_id = baiduShopId,
                aptitude = new List<Aptitude>()
                {
                       new Aptitude() 
                          { license_name ="样例企业",
                            license_number="000000000000000000",
                            license_validdate="2099-12-31",
                            permission_number="000000000000000",
                            permission_time="2099-12-31",type=1,
                            photos= new List<Photo>(){new Photo(){ photo_url="http://img.waimai.baidu.com/pb/f5076e3caed758a1c18c91a0e9cae3368f",
                            waterprinter_url="http://img.waimai.baidu.com/pb/f5076e3caed758a1c18c91a0e9cae3368f"}}
                          }
                 }
            };
            // Both requests read the same INI key, so they send the same command.
            puploadAptitude.cmd = CommonFunction.GetIniFileValue("BD", "ShopAptitude", "shop.aptitude.upload");
            DateTime dt = DateTime.Now;
            puploadAptitude.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            puploadAptitude.ticket = GetTicket(dt);

            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            CalcSign(puploadAptitude, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);

            var res = JsonConvert.DeserializeObject<BD_CommonModel>(text);

            BD_CommonModel pustoreAptitude = new BD_CommonModel();
            pustoreAptitude.source = source;
            pustoreAptitude.secret = secret;
            pustoreAptitude.body = new BD_AptitudeUpload()
            {
                is_delete = "0",
                baidu_shop_id = baiduShopId,
                aptitude = new List<Aptitude>()
                {
                       new Aptitude() 
                          { license_name ="样例企业",
                            license_number="000000000000000000",
                            license_validdate="2099-12-31",
                            permission_number="000000000000000",
                            permission_time="2099-12-31",type=8,
                            photos= new List<Photo>(){new Photo(){ photo_url="http://img.waimai.baidu.com/pb/f5076e3caed758a1c18c91a0e9cae3368f",
                            waterprinter_url="http://img.waimai.baidu.com/pb/f5076e3caed758a1c18c91a0e9cae3368f"}}
                          }
                 }
            };
            pustoreAptitude.cmd = CommonFunction.GetIniFileValue("BD", "ShopAptitude", "shop.aptitude.upload");
            // A fresh time is taken for the second request; if both fall in the same second,
            // GetTicket returns the same ticket for each.
            DateTime now = DateTime.Now;
            pustoreAptitude.timestamp = Convert.ToInt64(now.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            pustoreAptitude.ticket = GetTicket(now);
            var BaseURL1 = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            var dicList1 = new Dictionary<string, string>();
            CalcSign(pustoreAptitude, ref dicList1);

            var responseText = CommonFunction.BD_Post(BaseURL1, dicList1);

            var res1 = JsonConvert.DeserializeObject<BD_CommonModel>(responseText);
        }
        #endregion

        #region 百度门店下线
        public void BaiDuShopOffline(string baiduShopId)
        {
            // Sends the offline command for one shop. The body reuses BD_ShopMenu because only
            // baidu_shop_id is needed, and the parsed reply is discarded.
            BD_CommonModel AptitudeGet = new BD_CommonModel();
            AptitudeGet.source = source;
            AptitudeGet.secret = secret;
            AptitudeGet.body = new BD_ShopMenu()
            {
                baidu_shop_id = baiduShopId
            };
            AptitudeGet.cmd = CommonFunction.GetIniFileValue("BD", "ShopOffline", "shop.offline");
            DateTime dt = DateTime.Now;
            AptitudeGet.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            AptitudeGet.ticket = GetTicket(dt);

            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            CalcSign(AptitudeGet, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);

            var res = JsonConvert.DeserializeObject<BD_CommonModel>(text);
        }
        #endregion

        #region 百度门店上线
        /// <summary>
        /// 百度门店上线
        /// </summary>
        public void BaiDuShopOnline(string baiduShopId)
        {
            // Mirror of BaiDuShopOffline with the online command; the reply is parsed and then
            // discarded.
            BD_CommonModel ShopOnline = new BD_CommonModel();
            ShopOnline.source = source;
            ShopOnline.secret = secret;
            ShopOnline.body = new BD_ShopMenu()
            {
                baidu_shop_id = baiduShopId
            };
            ShopOnline.cmd = CommonFunction.GetIniFileValue("BD", "ShopOnline", "shop.online");
            DateTime dt = DateTime.Now;
            ShopOnline.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            ShopOnline.ticket = GetTicket(dt);

            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            CalcSign(ShopOnline, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);

            var res = JsonConvert.DeserializeObject<BD_CommonModel>(text);
        }
        #endregion

        #region 供应商状态查询
        /// <summary>
        /// 供应商状态查询
        /// </summary>
        /// <returns></returns>
        public string GetSupplierList()
        {
            // body is an empty string, which CalcSign sends and signs as "[]" instead of
            // serializing it.
            BD_CommonModel BDResponse = new BD_CommonModel();
            BDResponse.body = "";
            BDResponse.cmd = CommonFunction.GetIniFileValue("BD", "SupplierList", "supplier.list");
            DateTime dt = DateTime.Now;
            BDResponse.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDResponse.ticket = GetTicket(dt);
            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            BDResponse.source = source;
            BDResponse.secret = secret;

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            CalcSign(BDResponse, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);

            return text;
        }
        #endregion


        #region 门店状态查询
        /// <summary>
        /// 门店状态查询
        /// </summary>
        /// <returns></returns>
        public string GetShopList()
        {
            // Filters the shop listing by the status and sys_status values set here and returns
            // the raw reply text.
            BD_CommonModel BDResponse = new BD_CommonModel();
            BDResponse.body = new BD_ShopStatusModel()
            {
                status = "6",//审核状态
                sys_status = "1"
            };
            BDResponse.cmd = CommonFunction.GetIniFileValue("BD", "ShopList", "shop.list");
            DateTime dt = DateTime.Now;
            BDResponse.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            BDResponse.ticket = GetTicket(dt);
            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            BDResponse.source = source;
            BDResponse.secret = secret;

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            CalcSign(BDResponse, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);

            return text;
        }
        #endregion

        #region 查询门店资质接口
        /// <summary>
        /// 查询门店资质接口
        /// </summary>
        public string GetShopAptitude(string baiduShopId)
        {

            // Requests the shop's qualification records and returns the reply text unparsed;
            // ToString on a string returns the same text.
            BD_CommonModel AptitudeGet = new BD_CommonModel();
            AptitudeGet.source = source;
            AptitudeGet.secret = secret;
            AptitudeGet.body = new BD_ShopMenu()
            {
                baidu_shop_id = baiduShopId
            };
            AptitudeGet.cmd = CommonFunction.GetIniFileValue("BD", "ShopAptiudeGet", "shop.aptitude.get");
            DateTime dt = DateTime.Now;
            AptitudeGet.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            AptitudeGet.ticket = GetTicket(dt);

            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            CalcSign(AptitudeGet, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);
            return text.ToString();
        }
        #endregion

        #region 门店营业接口
        /// <summary>
        /// 门店营业接口
        /// </summary>
        public void BaiDuShopOpen(string baiduShopId)
        {
            // Sends the open command for one shop; the method returns nothing and does not read
            // the reply text.
            BD_CommonModel ShopOpen = new BD_CommonModel();
            ShopOpen.source = source;
            ShopOpen.secret = secret;
            ShopOpen.body = new BD_ShopMenu()
            {
                baidu_shop_id = baiduShopId
            };
            ShopOpen.cmd = CommonFunction.GetIniFileValue("BD", "ShopOpen", "shop.open");
            DateTime dt = DateTime.Now;
            ShopOpen.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            ShopOpen.ticket = GetTicket(dt);
            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");
            Dictionary<string, string> dicList = new Dictionary<string, string>();
            CalcSign(ShopOpen, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);
        }
        #endregion


        #region 同步店铺菜单接口
        /// <summary>
        /// 同步店铺菜单接口
        /// </summary>
        /// <returns></returns>
        public BD_Body<BD_DishMenu> QueryDishMenu(string baiduShopId)
        {
            // Fetches the shop's menu, returns it parsed, and starts a background push of dish-id
            // mappings. Any failure in the request or the parsing returns a BD_Body with null data
            // and an error message instead of throwing.
            try
            {
                BD_CommonModel DishMenu = new BD_CommonModel();
                DishMenu.source = source;
                DishMenu.secret = secret;
                DishMenu.body = new BD_ShopMenu()
                {
                    baidu_shop_id = baiduShopId
                };
                DishMenu.cmd = CommonFunction.GetIniFileValue("BD", "ShopMenu", "dish.menu.get");
                DateTime dt = DateTime.Now;
                DishMenu.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
                DishMenu.ticket = GetTicket(dt);
                var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");

                Dictionary<string, string> dicList = new Dictionary<string, string>();
                CalcSign(DishMenu, ref dicList);
                var text = CommonFunction.BD_Post(BaseURL, dicList);
                // After CommonFunction.FromUnicodeString, every backslash is removed so that a
                // body sent as an escaped JSON string parses as an object. Backslashes and escaped
                // quotes inside dish names or descriptions are removed too, which is the case the
                // catch message points to.
                text = CommonFunction.FromUnicodeString(text).Replace("\\", "");
                var model = JsonConvert.DeserializeObject<BD_CommonModel>(text.ToString());

                // model.body is a JSON token after the first parse; its text is parsed again into
                // the menu type.
                var disList = JsonConvert.DeserializeObject<BD_Body<BD_DishMenu>>(model.body.ToString());

                // The task is started and not awaited, so the caller gets the menu before the
                // mapping request finishes. An exception inside it, such as data being null, is
                // not observed by this method.
                Task task = new Task(() =>
                {
                    List<BD_UpDiSanDishId> list = new List<BD_UpDiSanDishId>();
                    disList.data.ForEach(item =>
                    {
                        item.products.ForEach(dishModel =>
                        {
                            // Each dish is mapped to itself: its baidu_dish_id is sent as both
                            // baidu_dish_id and dish_id.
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
                // Also returned when the network call or the first parse fails, not only for
                // special characters.
                return new BD_Body<BD_DishMenu> { data = null, error = "解析菜品数据失败，请检查菜品名称或描述中是否有特殊字符！！" };
            }
        }
        #endregion

        #region 菜品详情接口
        /// <summary>
        ///菜品详情接口
        /// </summary>
        /// <returns></returns>
        public BD_DishBody<BD_Dish> QueryDishSpec(string shopId, string onlineDishId)
        {
            // Fetches one dish by shop and platform dish id. It uses the same backslash stripping
            // and double parse as QueryDishMenu, without the mapping push.
            try
            {
                BD_CommonModel Dish = new BD_CommonModel();
                Dish.source = source;
                Dish.secret = secret;
                Dish.body = new BD_ShopDish()
                {
                    baidu_shop_id = shopId,
                    baidu_dish_id = onlineDishId
                };
                Dish.cmd = CommonFunction.GetIniFileValue("BD", "ShopDish", "dish.get");
                DateTime dt = DateTime.Now;
                Dish.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
                Dish.ticket = GetTicket(dt);

                var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");

                Dictionary<string, string> dicList = new Dictionary<string, string>();
                CalcSign(Dish, ref dicList);
                var text = CommonFunction.BD_Post(BaseURL, dicList);
                text = CommonFunction.FromUnicodeString(text).Replace("\\", "");

                var model = JsonConvert.DeserializeObject<BD_CommonModel>(text.ToString());
                var disList = JsonConvert.DeserializeObject<BD_DishBody<BD_Dish>>(model.body.ToString());

                return disList;
            }
            catch (Exception)
            {
                return new BD_DishBody<BD_Dish> { data = null, error = "解析菜品数据失败，请检查菜品名称或描述中是否有特殊字符！！" };
            }
        }
        #endregion


        #region 居散码映射
        /// <summary>
        /// 居散码映射
        /// </summary>
        public void DishesIdBatchupdate(string shopId, List<BD_UpDiSanDishId> list)
        {
            // Sends all id pairs in one request. A null list throws at ToArray and, like any other
            // failure, is only logged; the parsed reply is not checked.
            try
            {
                BD_CommonModel updishCreate = new BD_CommonModel();
                updishCreate.source = source;
                updishCreate.secret = secret;
                updishCreate.body = new BD_UpDishId
                {
                    baidu_shop_id = shopId,
                    ids = list.ToArray()
                };
                // The INI key here is lower-case "batchupdate", unlike the other keys in the BD
                // section.
                updishCreate.cmd = CommonFunction.GetIniFileValue("BD", "batchupdate", "dishes.id.batchupdate");
                DateTime dt = DateTime.Now;
                updishCreate.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
                updishCreate.ticket = GetTicket(dt);

                var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");

                Dictionary<string, string> dicList = new Dictionary<string, string>();
                CalcSign(updishCreate, ref dicList);
                var text = CommonFunction.BD_Post(BaseURL, dicList);
                text = CommonFunction.FromUnicodeString(text).Replace("\\", "");
                var model = JsonConvert.DeserializeObject<BD_CommonModel>(text.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "BD");
            }
        }
        #endregion

        #region 门店菜品上线接口
        /// <summary>
        /// 门店菜品上线接口
        /// </summary>
        /// <returns></returns>
        public void DishOnline(string baiduDishNo, string baiduShopId)
        {
            // Puts one dish online for a shop; the dish id comes first and the shop id second. The
            // reply is not read, and exceptions propagate.
            BD_CommonModel DishOnline = new BD_CommonModel();
            DishOnline.body = new BD_ShopDishOnline()
            {
                baidu_shop_id = baiduShopId,
                baidu_dish_id = baiduDishNo
            };
            DishOnline.cmd = CommonFunction.GetIniFileValue("BD", "ShopDishOnline", "dish.online");
            DateTime dt = DateTime.Now;
            DishOnline.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            DishOnline.ticket = GetTicket(dt);
            DishOnline.source = source;
            DishOnline.secret = secret;

            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            CalcSign(DishOnline, ref dicList);

            var text = CommonFunction.BD_Post(BaseURL, dicList);
        }
        #endregion


        #region 查询物流编码和名字
        /// <summary>
        /// 查询物流编码和名字
        /// </summary>
        /// <returns></returns>
        public string QueryWL()
        {
            //md5
            MD5 MD5 = new MD5CryptoServiceProvider();

            // Builds and signs its envelope inline instead of through GetTicket and CalcSign, with
            // a fixed command and body "{}"; source and secret are not assigned.
            BD_CommonModel BDResponse = new BD_CommonModel()
            {
                cmd = "common.expresslist"
            };
            BDResponse.body = "{}";
            DateTime dt = DateTime.Now;
            BDResponse.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);

            // Same ticket construction as GetTicket: MD5 of the local time formatted
            // yyyyMMddHHmmss, split 8-4-4-4-12.
            byte[] timeStr = MD5.ComputeHash(Encoding.UTF8.GetBytes(dt.ToString("yyyyMMddHHmmss")));
            string timeStrMD5 = BitConverter.ToString(timeStr).Replace("-", "").ToUpper();
            BDResponse.ticket = timeStrMD5.Substring(0, 8) + "-" + timeStrMD5.Substring(8, 4) + "-" + timeStrMD5.Substring(12, 4) + "-" + timeStrMD5.Substring(16, 4) + "-" + timeStrMD5.Substring(20, timeStrMD5.Length - 20);


            var BaseURL = CommonFunction.GetIniFileValue("BD", "BaseURL", "http://api.waimai.baidu.com");

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            //取得C# 好多对象
            Type t = BDResponse.GetType();

            //取得对象的属性
            PropertyInfo[] pi = t.GetProperties();

            //迭代所有属性
            foreach (PropertyInfo p in pi)
            {
                // Every property except sign enters the dictionary, including any left unassigned.
                if (!(p.Name == "sign"))
                {
                    //取得属性的值
                    Object value1 = p.GetValue(BDResponse, null);


                    // Unlike CalcSign, each value is passed through AppSetting.ObjectToJsonString
                    // rather than ToString, and body gets no separate handling.
                    dicList.Add(p.Name.ToString(), AppSetting.ObjectToJsonString(value1));

                }
            }


            string[] dickey = dicList.Keys.ToArray();
            // Sorted with the default string comparer before the pairs are built.
            Array.Sort(dickey);//按参数名ASCII码表升序排序

            string dicstrunequ = "";
            foreach (string list in dickey)//
            {

                Object value11 = dicList[list];
                string key1 = HttpUtility.UrlEncode(list.ToString(), Encoding.UTF8);//参数名
                // Names are URL-encoded, and values are UTF-8 URL-encoded and then upper-cased in
                // full. The leading '&' before the first pair stays in the hashed string.
                value11 = HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(value11.ToString())).ToUpper();//参数的值

                dicstrunequ += "&" + key1 + "=" + value11.ToString();

            }

            //对字符串进行MD5加密
            byte[] result = MD5.ComputeHash(Encoding.UTF8.GetBytes(dicstrunequ));
            // Upper-case hex without dashes, the same format CalcSign produces.
            BDResponse.sign = BitConverter.ToString(result).Replace("-", "");
            dicList.Add("sign", BDResponse.sign);

            var cmdModel = JsonConvert.SerializeObject(BDResponse);

            // Before the JSON post, each '/' is written as '\/' and the text goes through
            // chinaToUnicode.
            cmdModel = cmdModel.Replace("/", "\\/");
            cmdModel = CommonFunction.chinaToUnicode(cmdModel);

            byte[] bs1 = Encoding.UTF8.GetBytes(cmdModel);
            string json1 = Encoding.UTF8.GetString(bs1);


            var text = CommonFunction.HttpPost(BaseURL, json1);


            // The form post's reply overwrites text, so the method returns the BD_Post response.
            text = CommonFunction.BD_Post(BaseURL, dicList);


            return text;
        }
        #endregion

        #region 外卖配送  获取商圈类别列表
        /// <summary>
        /// 外卖配送  获取商圈类别列表
        /// </summary>
        /// <returns></returns>
        public string QueryShopType()
        {
            // Builds the envelope from fixed values, including timestamp, ticket and source,
            // instead of the current time and the configured source.
            BD_CommonModel BDResponse = new BD_CommonModel()
            {
                cmd = "common.businesscategories"
            };
            BDResponse.body = "{category_id:'179'}";
            BDResponse.cmd = "common.businesscategories";
            BDResponse.encrypt = "";
            BDResponse.fields = "a|b";
            BDResponse.source = "YOUR_SOURCE";
            BDResponse.ticket = "0E59EE6A-B927-09B2-DDBF-FE9F49904D62";
            BDResponse.timestamp = 1484220454;
            BDResponse.version = 3;

            // BaseURL comes from CommonApi.ini in the application's startup folder through
            // IniFileHelper, not through CommonFunction.GetIniFileValue.
            string iniPath = Application.StartupPath + "\\CommonApi.ini";
            var BaseURL = IniFileHelper.GetLocalSysParam("BD", "BaseURL", string.Empty, iniPath);

            Dictionary<string, string> dicList = new Dictionary<string, string>();
            //取得C# 好多对象
            Type t = BDResponse.GetType();

            //取得对象的属性
            PropertyInfo[] pi = t.GetProperties();

            //迭代所有属性
            foreach (PropertyInfo p in pi)
            {
                if (!(p.Name == "sign"))
                {
                    //取得属性的值
                    Object value1 = p.GetValue(BDResponse, null);
                    // Both branches add value1.ToString(), so body is treated like every other
                    // property; a null property value throws here.
                    if (p.Name == "body" && value1 != "")
                    {
                        dicList.Add(p.Name.ToString(), value1.ToString());
                    }
                    else
                    {
                        dicList.Add(p.Name.ToString(), value1.ToString());
                    }
                }
            }


            string[] dickey = dicList.Keys.ToArray();
            Array.Sort(dickey);//按参数名ASCII码表升序排序
            string dicstrunequ = "";

            // Pairs are collected as "name=value" in sorted order, then joined with '&', and the
            // outer '&' is trimmed.
            ArrayList dickstr = new ArrayList();
            foreach (string list in dickey)//
            {

                Object value11 = dicList[list].ToString();

                dickstr.Add(list + "=" + value11);
            }
            foreach (var val in dickstr)
            {
                dicstrunequ += "&" + val;
            }

            dicstrunequ = dicstrunequ.Trim('&');

            dicstrunequ = "body={category_id:'179'}&cmd=common.businesscategories&encrypt=&fields=a|b&secret=YOUR_SECRET&source=YOUR_SOURCE&ticket=A83D4246-9CB6-C6B9-75FB-988BBDC356F6&timestamp=1484220256&version=3";

            // CommonFunction.ToMD5 produces the sign, which the form dictionary posted next
            // carries under "sign".
            BDResponse.sign = CommonFunction.ToMD5(dicstrunequ);
            dicList.Add("sign", BDResponse.sign);


            // This reply is not kept; the method returns the reply to the JSON post below.
            var text = CommonFunction.BD_Post(BaseURL, dicList);

            string json = Newtonsoft.Json.JsonConvert.SerializeObject(BDResponse);
            json = json.Replace("/", "\\/");
            json = CommonFunction.chinaToUnicode(json);

            // Encoding to UTF-8 bytes and decoding them back yields the same text for json, so
            // json1 equals json.
            byte[] bs = Encoding.UTF8.GetBytes(json);
            string json1 = Encoding.UTF8.GetString(bs);

            return CommonFunction.HttpPost(BaseURL, json1);
        }
        #endregion

        #region 获取配送员接口列表
        /// <summary>
        /// 获取配送员接口列表
        /// </summary>
        /// <returns></returns>
        public string QueryShopType2()
        {
            // 获取系统时间
            BD_CommonModel BDResponse = new BD_CommonModel()
            {
                cmd = "common.businesscategories"
            };

            // Unlike QueryShopType, this method takes timestamp and ticket from the current time.
            BDResponse.body = "{category_id:'179'}";//body参数
            DateTime dt = DateTime.Now;

            BDResponse.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
            MD5 MD5 = new MD5CryptoServiceProvider();
            byte[] timeStr = MD5.ComputeHash(Encoding.UTF8.GetBytes(dt.ToString("yyyyMMddHHmmss")));
            string timeStrMD5 = BitConverter.ToString(timeStr).Replace("-", "").ToUpper();
            BDResponse.ticket = timeStrMD5.Substring(0, 8) + "-" + timeStrMD5.Substring(8, 4) + "-" + timeStrMD5.Substring(12, 4) + "-" + timeStrMD5.Substring(16, 4) + "-" + timeStrMD5.Substring(20, timeStrMD5.Length - 20);

            // Same INI source as QueryShopType: CommonApi.ini in the startup folder.
            string iniPath = Application.StartupPath + "\\CommonApi.ini";
            var BaseURL = IniFileHelper.GetLocalSysParam("BD", "BaseURL", string.Empty, iniPath);
            Dictionary<string, string> dicList = new Dictionary<string, string>();
            //取得C# 好多对象
            Type t = BDResponse.GetType();

            //取得对象的属性
            PropertyInfo[] pi = t.GetProperties();

            //迭代所有属性
            foreach (PropertyInfo p in pi)
            {
                if (!(p.Name == "sign"))
                {
                    //取得属性的值
                    Object value1 = p.GetValue(BDResponse, null);
                    if (p.Name == "body" && value1 != "")
                    {
                        dicList.Add(p.Name.ToString(), value1.ToString());
                    }
                    else
                    {
                        dicList.Add(p.Name.ToString(), value1.ToString());
                    }
                }
            }


            string[] dickey = dicList.Keys.ToArray();
            Array.Sort(dickey);//按参数名ASCII码表升序排序

            string dicstrunequ = "";
            foreach (string list in dickey)//
            {

                Object value11 = dicList[list];
                string key1 = HttpUtility.UrlEncode(list.ToString(), Encoding.UTF8);//参数名

                // Each value goes through ObjectToJsonString and chinaToUnicode, and then every
                // double quote is stripped. Both branches below do the same, so body gets no
                // separate handling.
                string ss = AppSetting.ObjectToJsonString(value11);
                value11 = CommonFunction.chinaToUnicode(ss);
                if (list == "body")
                {
                    dicstrunequ += "&" + key1 + "=" + value11.ToString().Replace("\"", "");
                }
                else
                {
                    dicstrunequ += "&" + key1 + "=" + value11.ToString().Replace("\"", "");
                }
            }

            // The leading '&' is removed before hashing, as in CalcSign.
            dicstrunequ = dicstrunequ.Trim('&');

            BDResponse.sign = CommonFunction.ToMD5(dicstrunequ);
            dicList.Add("sign", BDResponse.sign);

            var text = CommonFunction.BD_Post(BaseURL, dicList);

            string json = Newtonsoft.Json.JsonConvert.SerializeObject(BDResponse);
            json = json.Replace("/", "\\/");
            json = CommonFunction.chinaToUnicode(json);

            byte[] bs = Encoding.UTF8.GetBytes(json);
            string json1 = Encoding.UTF8.GetString(bs);

            // The returned text is the JSON post's reply; the reply to the form post above is
            // discarded.
            return CommonFunction.HttpPost(BaseURL, json1);
        }
        #endregion




        #region 迅蜂ip查询
        /// <summary>
        /// 迅蜂ip查询
        /// </summary>
        /// <returns></returns>
        public string Queryiplist()
        {
            // Copies fixed values from a Sing object into BD_CommonModel2, whose timestamp and
            // version are strings, and posts that envelope as JSON only.
            Sing abc = new Sing();
            abc.body = "[]";
            abc.cmd = "common.iplist";
            abc.source = "YOUR_SOURCE";
            abc.ticket = "A83D4246-9CB6-C6B9-75FB-988BBDC356F6";
            abc.timestamp = "1484220256";
            abc.version = "2.0";
            abc.fields = "";

            BD_CommonModel2 BDResponse = new BD_CommonModel2();
            BDResponse.body = abc.body;
            BDResponse.cmd = abc.cmd;
            BDResponse.source = abc.source;
            BDResponse.ticket = abc.ticket;
            BDResponse.timestamp = abc.timestamp;
            BDResponse.version = abc.version;
            BDResponse.fields = abc.fields;
            // BaseURL comes from CommonApi.ini in the startup folder, as in QueryShopType.
            string iniPath = Application.StartupPath + "\\CommonApi.ini";
            var BaseURL = IniFileHelper.GetLocalSysParam("BD", "BaseURL", string.Empty, iniPath);
            Dictionary<string, string> dicList = new Dictionary<string, string>();
            //取得C# 好多对象
            Type t = BDResponse.GetType();

            //取得对象的属性
            PropertyInfo[] pi = t.GetProperties();

            //迭代所有属性
            foreach (PropertyInfo p in pi)
            {
                if (!(p.Name == "sign"))
                {
                    //取得属性的值
                    Object value1 = p.GetValue(BDResponse, null);
                    if (p.Name == "body")
                    {
                        dicList.Add(p.Name.ToString(), value1.ToString());
                    }
                    else
                    {
                        dicList.Add(p.Name.ToString(), value1.ToString());
                    }
                }
            }


            string[] dickey = dicList.Keys.ToArray();
            Array.Sort(dickey);//按参数名ASCII码表升序排序

            string test1 = AppSetting.ObjectToJson(abc);
            test1 = "{'body':'[]','cmd':'common.iplist','fields':'','source':'YOUR_SOURCE','ticket':'A83D4246-9CB6-C6B9-75FB-988BBDC356F6','timestamp':'1484220256','version':'2.0'}";
            test1 = "{\"body\":{\"data\":\"\",\"errno\":20114,\"error\":\"sign not match\"},\"cmd\":\"resp.common.iplist\",\"source\":\"YOUR_SOURCE\",\"ticket\":\"9C2CDE53-5B8E-20DF-DB76-C108718F2B41\",\"timestamp\":1484202147,\"version\":\"2.0\"}";
            BDResponse.sign = CommonFunction.ToMD5(test1);
            dicList.Add("sign", BDResponse.sign);
            // The sign set just above is serialized together with the other fields.
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(BDResponse);
            json = json.Replace("/", "\\/");
            json = CommonFunction.chinaToUnicode(json);

            byte[] bs = Encoding.UTF8.GetBytes(json);
            string json1 = Encoding.UTF8.GetString(bs);

            return CommonFunction.HttpPost(BaseURL, json1);
        }
        #endregion


        #region 签名计算
        /// <summary>
        /// 签名计算
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        public string CalcSign(object model, ref Dictionary<string, string> dic)
        {
            // Flattens every public property of model except sign into dic and returns the MD5 of
            // the sorted "name=value" string; that hash is also added to dic as "sign". The
            // caller's dictionary is replaced, not appended to.
            MD5 md5 = new MD5CryptoServiceProvider();
            dic = new Dictionary<string, string>();
            Type t = model.GetType();
            PropertyInfo[] pi = t.GetProperties();

            foreach (PropertyInfo p in pi)
            {
                if (!(p.Name == "sign"))
                {
                    //取得属性的值
                    Object value1 = p.GetValue(model, null);
                    // body is the only property serialized to JSON. An empty-string body becomes
                    // "[]"; anything else is serialized, passed through chinaToUnicode, and each
                    // "AvailableTimesTest" in it becomes "*". Every other property uses ToString,
                    // so a null value in any property throws NullReferenceException.
                    if (p.Name == "body")
                    {
                        if (value1.ToString() == "")
                        {
                            dic.Add(p.Name.ToString(), "[]");
                        }
                        else
                        {
                            dic.Add(p.Name.ToString(), CommonFunction.chinaToUnicode(Newtonsoft.Json.JsonConvert.SerializeObject(value1)).Replace("AvailableTimesTest", "*"));
                        }
                    }
                    else
                    {
                        dic.Add(p.Name.ToString(), value1.ToString());
                    }
                }
            }

            // Keys are sorted with the default string comparer and joined as &name=value without
            // URL encoding. With only cmd "order.get" and body {"order_id":"1"}, the result is
            // body={"order_id":"1"}&cmd=order.get once the leading '&' is trimmed.
            string[] dickey = dic.Keys.ToArray();
            Array.Sort(dickey);//按参数名ASCII码表升序排序

            string origin = "";
            foreach (string list in dickey)
            {
                Object value = dic[list];
                origin += "&" + list + "=" + value;
            }

            // Trim removes '&' from both ends; the loop always puts one at the start.
            origin = origin.Trim('&');//去前后&

            // The UTF-8 bytes are hashed, so any non-ASCII characters left in values affect the
            // sign through their UTF-8 encoding.
            byte[] result = md5.ComputeHash(Encoding.UTF8.GetBytes(origin));
            // BitConverter gives "AB-CD-..."; removing the dashes leaves 32 upper-case hex digits.
            string md5Str = BitConverter.ToString(result).Replace("-", "");
            // sign is added after hashing, so it never takes part in its own input.
            dic.Add("sign", md5Str);
            return md5Str;
        }
        #endregion

        #region 获取百度api  ticket
        /// <summary>
        /// 获取百度api  ticket
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string GetTicket(DateTime dt)
        {
            // Derives a GUID-shaped ticket from the local time at one-second resolution: MD5 of
            // "yyyyMMddHHmmss", upper-case hex, split into groups of 8, 4, 4, 4 and 12. The same
            // second always yields the same ticket.
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] timeStr = md5.ComputeHash(Encoding.UTF8.GetBytes(dt.ToString("yyyyMMddHHmmss")));
            string timeStrMD5 = BitConverter.ToString(timeStr).Replace("-", "").ToUpper();

            // Substring(20, Length - 20) takes the last 12 of the 32 hex digits.
            string ticket = timeStrMD5.Substring(0, 8) + "-" + timeStrMD5.Substring(8, 4) + "-" + timeStrMD5.Substring(12, 4) + "-" + timeStrMD5.Substring(16, 4) + "-" + timeStrMD5.Substring(20, timeStrMD5.Length - 20);
            return ticket;
        }
        #endregion




        /// <summary>
        /// Turns a Unix-seconds string into local time text formatted "yyyy-MM-dd HH:mm:ss", which
        /// CreateData passes to the stored procedure as order and dining times.
        /// </summary>
        private string ConvertUnikTimeToDateTime(string timeStamp)
        {
            // The epoch is converted to local time first, so adding the span yields local
            // wall-clock time.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies by 10^7, turning seconds into 100-nanosecond ticks:
            // "1484220454" becomes 14842204540000000 ticks. Non-numeric text makes long.Parse
            // throw.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Builds the signed acknowledgement for an order push as a UTF-8 JSON stream. The body has
        /// errno 0 and a fresh GUID as source_order_id, and the ticket is a new upper-case GUID
        /// rather than a GetTicket value. Any exception yields an empty stream.
        /// </summary>
        public Stream ReturnResult()
        {
            try
            {
                var CommonModel = new BD_CommonModel();
                DateTime dt = DateTime.Now;
                CommonModel.cmd = "resp.order.create";
                CommonModel.body = new BDResponseBody
                {
                    errno = 0,
                    error = "success",
                    data = new { source_order_id = Guid.NewGuid().ToString() }
                };
                CommonModel.timestamp = Convert.ToInt64(dt.ToUniversalTime().Subtract(DateTime.Parse("1970-01-01")).TotalSeconds);
                CommonModel.ticket = System.Guid.NewGuid().ToString().ToUpper();
                CommonModel.source = source;
                CommonModel.secret = secret;
                CommonModel.encrypt = "";
                CommonModel.version = 3;

                var CommonSign = new Dictionary<string, string>();
                // CalcSign hashes the body as JSON; the sign it returns is copied onto the model
                // so it is serialized with the rest.
                var sign = CalcSign(CommonModel, ref CommonSign);
                CommonModel.sign = sign;

                // Every backslash is removed from the serialized envelope before it is written. A
                // MemoryStream built over a byte array starts at position 0, ready to be read.
                Stream jsonRes = new MemoryStream(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(CommonModel).Replace("\\", "")));

                return jsonRes;
            }
            catch (Exception)
            {
                // An empty stream signals failure; the caller sees no exception.
                Stream jsonRes = new MemoryStream(Encoding.UTF8.GetBytes(""));
                return jsonRes;
            }
        }
    }
}
