/*
 * Receives new-order, refund and partial-refund pushes from two feeds, tagged "MT" and "CD" in
 * this code. It flattens each payload into SQL parameters and writes it through stored procedures
 * and inline SQL. A new-order push is checked for duplicates first. It then goes to the input
 * procedure, then to automatic acceptance (ZiDongReciveOrder), then to the settlement writer with
 * status 8, and finally to the invoice save when flagged, in that order. Refund pushes insert or
 * update a waimai_order_refund row and append a waimai_order_refund_log row; agreed refunds also
 * copy the status 8 settlement rows as status 9. The push handlers catch and log their own
 * exceptions and return nothing, so a caller cannot tell success from failure.
 */
using log4net;
using EVMETOR.Core.Data;
using EVMETOR.DeliveryService.Expand;
using EVMETOR.DeliveryService.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace EVMETOR.DeliveryService.Services
{
    /// <summary>
    /// 美团服务类
    /// </summary>
    public class MeiTuanServices
    {
        /// <summary>
        /// Fallback database helper built in the constructor. The refund handlers,
        /// UpdateMtOrderStatus and GetCdBunessType use it directly; the push handlers use it only
        /// when their caller passes a null helper.
        /// </summary>
        IDatabaseHelper _dataHelper;
        /// <summary>
        /// Each instance creates its own MsSqlHelper from AppSetting.ConnectionString, so two
        /// instances do not share this helper.
        /// </summary>
        public MeiTuanServices()
        {
            _dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
        }
        /// <summary>
        /// 订单推送回调
        /// </summary>
        public void OrderPushCallback(string args, IDatabaseHelper dataHelper)
        {
            // Flow for an "MT" push: URL-decode and parse, validate, build the line-item string
            // and the box-fee and discount totals, and skip the order if it is a duplicate.
            // Otherwise it calls pr_mtorder_input, then auto-acceptance, then settlement, then the
            // invoice save. Any exception, including a parse failure or a null collection, goes to
            // the catch below and is only logged.
            try
            {
                // A null helper falls back to the instance helper, so callers that have no
                // transaction or connection of their own can pass null.
                if (dataHelper == null)
                {
                    dataHelper = _dataHelper;
                }
                LogHelper.Info("接收订单请求信息：" + args, "MT");
                // The payload arrives URL-encoded, so it is decoded before CreateOrderModel parses
                // it; an unparseable string yields null and is rejected on the next check.
                var orderModel = CommonFunction.CreateOrderModel(HttpUtility.UrlDecode(args));

                if (orderModel == null)
                {
                    throw new Exception("json字符串解析失败");
                }
                // The order is rejected unless order.detail holds at least one entry. The line
                // items below are read from order.dishes, so dishes must also be non-null or the
                // loop throws into the catch.
                if (orderModel.order == null || orderModel.order.detail == null || orderModel.order.detail.Length == 0)
                {
                    throw new Exception("没有点菜明细！");
                }
                //1.声明点餐明细变量
                string itemDetail = string.Empty;
                decimal decYH = 0;//优惠金额
                decimal decCH = 0;//餐盒
                string descript = string.Empty;
                // Each dish becomes one record "code,price,quantity,spec,properties,name", and the
                // records are joined with "|". For example, two dishes give
                // "A1,12.5,2,L,hot;mild,Noodles|B2,3,1,,,Rice|" before the trailing "|" is
                // trimmed. The procedure splits on these two separators, so they must not appear
                // inside a field.
                foreach (var item in orderModel.order.dishes)
                {
                    // Commas inside the property text would add extra fields to the record, so
                    // they are turned into ";". For example, "hot,mild" becomes "hot;mild". A null
                    // food_property throws here.
                    item.food_property = item.food_property.Replace(",", ";");
                    // Box charges accumulate across all dishes. For example, 2 boxes at 1.5 plus 1
                    // box at 2 give decCH = 5.
                    decCH += item.box_num * item.box_price;
                    itemDetail += item.app_food_code.Replace("|", "") + "," +
                        item.price.ToString() + "," +
                        item.quantity.ToString() + "," +
                        item.spec.ToString() + "," +
                        item.food_property + "," +
                        item.food_name + "|";
                }
                // Removes the "|" left after the last record. An empty dish list leaves itemDetail
                // as an empty string.
                itemDetail = itemDetail.TrimEnd("|".ToArray());
                //描述
                if (orderModel.order.Extrases != null && orderModel.order.Extrases.Count() > 0)
                {
                    // Every extra adds its reduce_fee to the discount total. Only extras with a
                    // remark also add "remark:fee;" to the description. For example, fees of 5 and
                    // 3 with one remark give decYH = 8 and descript "remark:5;".
                    foreach (var o in orderModel.order.Extrases)
                    {
                        //求联合优惠金额
                        decYH += o.reduce_fee;
                        if (!string.IsNullOrEmpty(o.remark))
                        {
                            descript += o.remark + ":" + o.reduce_fee.ToString() + ";";
                        }
                    }

                }
                // The duplicate check matches orderno with a ch_paymode starting with "M". A
                // repeated push of the same order is only logged and does not run the input
                // procedure, acceptance, settlement or invoice steps.
                if (!CheckOrderExits(orderModel.order.orderId, "M", dataHelper))
                {

                    //由于合规性要求不再展示收餐人的真实手机号和列表页的地址信息。取而代之的是号码保护中间号和一个假收餐地址。骑手送餐到达时，需要拨打中间号，由平台的智能中间号系统转接给收餐人的真实电话（前期，录音和通话情况智能公关系统直接同步美团和饿了么的后台，未来后续和客户系统进行操作平台对接）
                    if (!string.IsNullOrEmpty(orderModel.order.caution) && orderModel.order.caution.LastIndexOf("收餐人隐私号") != -1)
                    {
                        // Everything from the last occurrence of the privacy-number marker to the
                        // end is cut away; only the text before it is kept as the memo. For
                        // example, "no spice" followed by the marker and a number keeps just "no
                        // spice".
                        var phoneStr = orderModel.order.caution.Substring(orderModel.order.caution.LastIndexOf("收餐人隐私号"));
                        orderModel.order.caution = orderModel.order.caution.Substring(0, orderModel.order.caution.Length - phoneStr.Length);
                    }
                    //美团当recipientAddress超过45位的时候，加在后面，处理方法如下：操作地址为30，去掉地址头也就是加在后面的被@#分割包括@#的头
                    orderModel.order.recipientAddress = SubstringAdress(orderModel.order.recipientAddress);

                    // Input procedure call. The address is blank for pickType 1. Order time is
                    // ctime converted from Unix seconds. Dining time uses deliveryTime, or ctime
                    // when deliveryTime is 0. decYH is passed as -|total|, so the procedure always
                    // receives a non-positive discount; for example, a total of 8 is sent as -8.
                    var dbResult = dataHelper.ExecuteQueryAsDataTable("pr_mtorder_input ", CommandType.StoredProcedure,
                                  new SqlParameter("@ch_branchno", orderModel.order.ePoiId),
                                  new SqlParameter("@orderno", orderModel.order.orderId),
                                  new SqlParameter("@ch_memberno", ""),
                                  new SqlParameter("@shipping_fee", orderModel.order.shippingFee),
                                  new SqlParameter("@totalmoney", orderModel.order.total),
                                  new SqlParameter("@name", orderModel.order.recipientName),
                                  new SqlParameter("@phone", orderModel.order.recipientPhone),
                                  new SqlParameter("@address", orderModel.order.pickType == 1 ? "" : orderModel.order.recipientAddress),//0:配送，1：自取
                                  new SqlParameter("@memo", orderModel.order.caution),
                                  new SqlParameter("@noteMemo", ""),
                                  new SqlParameter("@orderTime", ConvertUnikTimeToDateTime(orderModel.order.ctime.ToString())),
                                  new SqlParameter("@diningtime", orderModel.order.deliveryTime == 0 ? ConvertUnikTimeToDateTime(orderModel.order.ctime.ToString()) : ConvertUnikTimeToDateTime(orderModel.order.deliveryTime.ToString())),
                                  new SqlParameter("@pay_type", orderModel.order.payType),
                                  new SqlParameter("@itemDetail", itemDetail),
                                  new SqlParameter("@decCH", decCH),
                                  new SqlParameter("@decYH", -Math.Abs(decYH)),
                                  new SqlParameter("@descript", descript),
                                  new SqlParameter("@daySeq", orderModel.order.daySeq),
                                  new SqlParameter("@orderType", orderModel.order.pickType));
                    // The procedure's result table is serialized into the log. The later steps run
                    // whatever the table contains, because the result is not inspected.
                    LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果:{2}", orderModel.ePoiId, orderModel.order.orderId,
                       Newtonsoft.Json.JsonConvert.SerializeObject(dbResult)), "MT");
                    //订单自动接单
                    ZiDongReciveOrder(orderModel.order.orderId, orderModel.order.ePoiId, "MT", dataHelper);
                    //保存订单结算
                    MtSaveOrderSettlement(orderModel, orderModel.order.orderId, 8, dataHelper);
                    //保存发票订单数据
                    if ((orderModel.order.hasInvoiced == 1))
                    {
                        // The invoice row is saved only when hasInvoiced is 1. InvoiceType becomes
                        // "1" when a taxpayer id is present and "0" otherwise. Is_MakeInvoice
                        // starts as "N".
                        CommonFunction.SaveTakeAwayInvoice(new EVMETOR.DeliveryService.Models.TakeAwayInvoiceModel()
                        {
                            OrderId = orderModel.order.orderId,
                            BusinessType = "MT",
                            InvoiceType = string.IsNullOrEmpty(orderModel.order.taxpayerId) ? "0" : "1",
                            LocalBranchNo = orderModel.ePoiId,
                            InvoiceEin = orderModel.order.taxpayerId,
                            InvoiceTitle = orderModel.order.invoiceTitle,
                            Is_MakeInvoice = "N"

                        }, dataHelper);
                    }

                }
                else
                {
                    // Duplicate pushes end here with a log line and no database writes.
                    LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果：订单重复推送", orderModel.ePoiId, orderModel.order.orderId), "MT");
                }
            }
            catch (Exception exc)
            {
                // Failures are logged under the "MT" category and swallowed. A push that fails
                // after the input procedure has run keeps the rows already written.
                LogHelper.Error(exc, "MT");
            }
        }
        /// <summary>
        /// 餐道订单推送回调
        /// </summary>
        /// <param name="args"></param>
        /// <param name="dataHelper"></param>
        public void CDOrderPushCallback(string args, IDatabaseHelper dataHelper)
        {
            // Flow for a "CD" push: the same stages as OrderPushCallback, adapted to a JSON
            // envelope whose data carries products, discounts and a fromType. fromType decides
            // whether the order is stored under the "M"/"MT" tags or the "EL"/"ELM" tags. The
            // input procedure is tried up to three times before the later steps run.
            try
            {
                if (dataHelper == null)
                {
                    dataHelper = _dataHelper;
                }
                LogHelper.Info("接收订单请求信息：" + args, "MT");
                // Unlike the "MT" path, this payload is parsed as plain JSON without URL-decoding.
                var orderModel = Newtonsoft.Json.JsonConvert.DeserializeObject<CanDaoPushData<CanDaoOrderDataModel>>(args);

                if (orderModel == null)
                {
                    throw new Exception("json字符串解析失败");
                }
                // At least one product is required. A null envelope or data object is rejected
                // here with an exception that is then logged.
                if (orderModel.data == null || orderModel.data.products == null || orderModel.data.products.Count == 0)
                {
                    throw new Exception("没有点菜明细！");
                }
                //1.声明点餐明细变量
                string itemDetail = string.Empty;
                decimal decYH = 0;//优惠金额
                decimal decCH = 0;//餐盒
                string descript = string.Empty;//描述信息
                decimal canJunNum = 0;//餐道就餐人数
                // A people count of 0 or 99 is stored as 0; any other value passes through
                // unchanged.
                if (orderModel.data.peopleNum == 0 || orderModel.data.peopleNum == 99)
                {
                    canJunNum = 0;
                }
                else
                {
                    canJunNum = orderModel.data.peopleNum;
                }
                // Records use the same six-field "code,price,quantity,spec,properties,name" layout
                // as the "MT" path. Which variant is written depends on whether the product has
                // skus, combos, or neither; skus win when both are present.
                foreach (var item in orderModel.data.products)
                {
                    // Property names are joined with a trailing ";" each. For example,
                    // ["hot","large"] gives "hot;large;". No properties leaves the field empty.
                    string food_property = "";
                    if (item.propertys != null && item.propertys.Count > 0)
                    {
                        item.propertys.ForEach(m =>
                        {
                            food_property += m.name + ";";
                        });

                    }
                    // Missing combo and sku lists are replaced with empty lists so that the Count
                    // checks below cannot throw.
                    if (item.combos==null) 
                    {
                        item.combos = new List<Combos>();
                    }
                    if (item.skus==null) 
                    {
                        item.skus = new List<Sku>();
                    }
                    
                    // This per-item box sum is overwritten later by the order's mealFee, so only
                    // mealFee reaches the procedure and settlement.
                    decCH += item.boxNum * item.boxPrice;
                    // A product with skus yields one record per sku, with the sku name in the spec
                    // field.
                    if (item.skus.Count>0) 
                    {
                        decimal skusPrice = item.price;
                        item.skus.ForEach(sku =>
                        {

                            // skusPrice is a running total that starts at the item price. For
                            // example, item price 10 with sku prices "2" and "3" gives records
                            // priced 12 and then 15. A null or empty sku price counts as 0.
                            skusPrice += Convert.ToDecimal(string.IsNullOrEmpty(sku.price)?"0":sku.price);
                            itemDetail += item.pid.ToString().Replace("|", "") + "," +
                            skusPrice.ToString() + "," +
                            item.num.ToString()+ "," +
                            sku.name.ToString() + "," +
                            food_property + "," +
                            item.name + "|";

                        });
                    }
                    else if (item.combos.Count>0) 
                    {   
                      // A combo product yields a single record priced at the item price plus
                      // addPrice×num for each combo part, with an empty spec field. For example,
                      // price 20 with parts (2×1) and (3×2) gives 28.
                      decimal combosPrice = item.price;                  
                       item.combos.ForEach(comb =>{
                       combosPrice =combosPrice+(comb.addPrice*comb.num);
                       });
                       itemDetail +=item.pid.ToString().Replace("|", "") + "," +
                            combosPrice.ToString() + "," +
                            item.num.ToString() + "," +
                            ","+
                            food_property + "," +
                            item.name + "|";
                    }
                    else 
                    {
                        // A product with neither skus nor combos yields one record at its own
                        // price with an empty spec field.
                        itemDetail += item.pid.ToString().Replace("|", "") + "," +
                              item.price.ToString() + "," +
                              item.num.ToString() + "," +
                              "," +
                              food_property + "," +
                              item.name + "|";
                    }
                }
                itemDetail = itemDetail.TrimEnd("|".ToArray());
                //获取描述
                if (orderModel.data.discounts != null && orderModel.data.discounts.Count() > 0)
                {
                    // As on the "MT" path, every discount price adds to decYH, and only discounts
                    // with content text add "content:price;" to the description.
                    foreach (var o in orderModel.data.discounts)
                    {
                        //求联合优惠金额
                        decYH += o.price;
                        if (!string.IsNullOrEmpty(o.content))
                        {
                            descript += o.content + ":" + o.price.ToString() + ";";
                        }
                    }

                }
                // The box fee sent onward is the order-level mealFee, not the per-item sum built
                // above.
                decCH = orderModel.data.mealFee;//从订单取

                string databaseType = "M";
                string businessType = "MT";

                // fromType "ELE" or "EB", in any case, switches the duplicate-check prefix to "EL"
                // and the business type to "ELM". Anything else stays "M"/"MT". A null fromType
                // throws and the push is only logged.
                if (orderModel.data.fromType.ToUpper()=="ELE"||orderModel.data.fromType.ToUpper() =="EB") 
                {
                    databaseType = "EL";
                    businessType = "ELM";
                }

                // The duplicate check uses the prefix chosen above, so the same order id can be
                // checked under "M" or "EL" depending on fromType.
                if (!CheckOrderExits(orderModel.data.orderId.ToString(), databaseType, dataHelper))
                {


                    // For non-"EL" orders the note is rebuilt from pieces cut out of userNote. If
                    // a marker is absent, its piece stays empty, so the rebuilt note can be
                    // shorter than the original or empty.
                    if (!string.IsNullOrEmpty(orderModel.data.userNote)&&databaseType!="EL")
                    {
                        //收餐人隐私号 餐道从意见获取 用意见判断是否有号码
                        string userNote = orderModel.data.userNote;
                        string temp = "";
                        string temp2 = "";
                        string temp3 = "";
                        //是否有环保单等
                        if (userNote.Contains("备份隐私号"))
                        {
                            var phoneStr = userNote.Substring(userNote.LastIndexOf("备份隐私号"));
                            // temp holds the text before the last backup-number marker. When that
                            // marker is absent, temp stays empty and the two tag checks below find
                            // nothing.
                            temp = userNote.Substring(0, userNote.Length - phoneStr.Length);
                        }
                        //获取环保单字段
                        if (temp.Contains("环保单"))
                        {
                            // Keeps everything in temp from the last occurrence of the first tag
                            // onward.
                            temp2 = temp.Substring(temp.LastIndexOf("环保单"));
                        }
                        //获取顾客需要字段
                        if (temp.Contains("顾客需要"))
                        {
                            // If the second tag is also present, its slice replaces the one taken
                            // from the first tag.
                            temp2 = temp.Substring(temp.LastIndexOf("顾客需要"));
                        }
                        //去除收餐人隐私号
                        if (userNote.Contains("收餐人隐私号"))
                        {
                            var phoneStr = userNote.Substring(userNote.LastIndexOf("收餐人隐私号"));
                            // temp3 holds the text before the last privacy-number marker. It stays
                            // empty when the marker is missing.
                            temp3 = userNote.Substring(0, userNote.Length - phoneStr.Length);
                        }
                        // The final note is the text before the privacy marker followed by the tag
                        // slice.
                        orderModel.data.userNote =temp3+temp2;
                    }
                    // "EL" orders get the last six characters of extOrderId between "#" marks
                    // ahead of the note. For example, extOrderId "1234567890" with note "x" gives
                    // "#567890#x"; an id of six characters or fewer is used whole.
                    if (databaseType == "EL" && !string.IsNullOrEmpty(orderModel.data.extOrderId))
                    {
                        //ele 才有实际订单ID
                        if (orderModel.data.extOrderId.Length > 6)
                        {
                            orderModel.data.userNote = "#" + orderModel.data.extOrderId.Substring(orderModel.data.extOrderId.Length - 6) + "#" + orderModel.data.userNote;
                        }
                        else
                        {
                            orderModel.data.userNote = "#" + orderModel.data.extOrderId + "#" + orderModel.data.userNote;
                        }
                    }
                    // The flags are checked in order, and a later match overrides an earlier one.
                    // For example, orderType "1" gives 0, "12" gives 1 and "24" gives 2. A string
                    // with none of the three digits stays 0, and a null orderType throws.
                    int residenceFlag = 0;
                    if (orderModel.data.orderType.Contains("1"))
                    {
                        residenceFlag = 0;
                    }
                    if (orderModel.data.orderType.Contains("2"))
                    {
                        residenceFlag = 1;//自取
                    }
                    if (orderModel.data.orderType.Contains("4"))
                    {
                        residenceFlag = 2;//桌边自取
                    }
                    // The address is shortened with the same 30-character rule as the "MT" path.
                    // It is then sent only when residenceFlag is not 1.
                    orderModel.data.address = SubstringAdress(orderModel.data.address);
                    try
                    {
                        // Writes a readable rendering of the procedure call to the log. Any
                        // failure while building or writing it is ignored so that it cannot block
                        // the insert.
                        LogHelper.Info($@"pr_cdorder_input 
                                                   @ch_branchno='{orderModel.data.storeId}',
                                                   @orderno='{orderModel.data.orderId.ToString()}',
                                                   @ch_memberno='{""}',
                                                   @shipping_fee={orderModel.data.deliveryFee},
                                                   @totalmoney={orderModel.data.price},
                                                   @name='{orderModel.data.name}',
                                                   @phone='{orderModel.data.phone}',
                                                   @address='{(residenceFlag == 1 ? "" : orderModel.data.address)}',
                                                   @memo='{orderModel.data.userNote}',
                                                   @noteMemo='{""}',
                                                   @orderTime='{orderModel.data.orderTime}',
                                                   @diningtime='{orderModel.data.sendTime}',
                                                   @pay_type='{orderModel.data.payType}',
                                                   @itemDetail='{itemDetail }',
                                                   @decCH='{decCH }',
                                                   @decYH='{-Math.Abs(decYH) }',
                                                   @descript='{descript }',
                                                   @daySeq='{(orderModel.data.thirdSn == null ? orderModel.data.sn : orderModel.data.thirdSn)}',
                                                   @orderType='{residenceFlag}',
                                                   @bunessType='{businessType}',
                                                   @canJunNum={canJunNum}
                                                   ", "MT");
                    }
                    catch 
                    {
                    }
                    // The call is wrapped in a delegate so that the retries below can repeat it.
                    // Each invocation constructs a fresh set of SqlParameter objects.
                    Func<DataTable> executeInput = () => dataHelper.ExecuteQueryAsDataTable("pr_cdorder_input ", CommandType.StoredProcedure,
                                new SqlParameter("@ch_branchno", orderModel.data.storeId),
                                new SqlParameter("@orderno", orderModel.data.orderId.ToString()),
                                new SqlParameter("@ch_memberno", ""),
                                new SqlParameter("@shipping_fee", orderModel.data.deliveryFee),
                                new SqlParameter("@totalmoney", orderModel.data.price),
                                new SqlParameter("@name", orderModel.data.name),
                                new SqlParameter("@phone", orderModel.data.phone),
                                new SqlParameter("@address", residenceFlag == 1 ? "" : orderModel.data.address),//0:配送，1：自取
                                new SqlParameter("@memo", orderModel.data.userNote),
                                new SqlParameter("@noteMemo", ""),
                                new SqlParameter("@orderTime", orderModel.data.orderTime),
                                new SqlParameter("@diningtime", orderModel.data.sendTime),
                                new SqlParameter("@pay_type", orderModel.data.payType),
                                new SqlParameter("@itemDetail", itemDetail),
                                new SqlParameter("@decCH", decCH),
                                new SqlParameter("@decYH", -Math.Abs(decYH)),
                                new SqlParameter("@descript", descript),
                                new SqlParameter("@daySeq", (orderModel.data.thirdSn == null ? orderModel.data.sn : orderModel.data.thirdSn)),
                                new SqlParameter("@orderType", residenceFlag),
                                new SqlParameter("@bunessType", businessType),
                                new SqlParameter("@canJunNum", canJunNum)
                                );
                    // The input procedure is attempted up to three times. Only an exception on the
                    // third attempt escapes to the outer catch, and in that case acceptance,
                    // settlement and the invoice save are skipped.
                    try
                    {
                        var dbResult = executeInput();
                        LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果:{2}", orderModel.data.storeId, orderModel.data.orderId,
                           Newtonsoft.Json.JsonConvert.SerializeObject(dbResult)), "MT");
                    }
                    catch
                    {
                        try
                        {
                            LogHelper.Info(string.Format("门店：{0},订单ID：{1}第二次执行存储过程结果:{2}", orderModel.data.storeId, orderModel.data.orderId, ""), "MT");
                            var dbResult = executeInput();
                            LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果:{2}", orderModel.data.storeId, orderModel.data.orderId,
                               Newtonsoft.Json.JsonConvert.SerializeObject(dbResult)), "MT");
                        }
                        catch
                        {
                            LogHelper.Info(string.Format("门店：{0},订单ID：{1}第三次执行存储过程结果:{2}", orderModel.data.storeId, orderModel.data.orderId, ""), "MT");
                            // The third attempt has no catch of its own.
                            var dbResult = executeInput();
                            LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果:{2}", orderModel.data.storeId, orderModel.data.orderId,
                               Newtonsoft.Json.JsonConvert.SerializeObject(dbResult)), "MT");
                        }
                    }
                    //订单自动接单
                    ZiDongReciveOrder(orderModel.data.orderId.ToString(), orderModel.data.storeId, "CD", dataHelper);
                    //保存订单结算
                    CDSaveOrderSettlement(orderModel.data, orderModel.data.orderId.ToString(), 8, dataHelper,businessType,decCH, orderModel.data.sendTime);
                    //保存发票订单数据
                    if (orderModel.data.isInvoice)
                    {
                        // The invoice row is saved only when isInvoice is true. InvoiceType is "1"
                        // only for invoiceType "2", and missing tax number or title become empty
                        // strings. The branch number comes from the envelope's storeId rather than
                        // data.storeId.
                        CommonFunction.SaveTakeAwayInvoice(new EVMETOR.DeliveryService.Models.TakeAwayInvoiceModel()
                        {
                            OrderId = orderModel.data.orderId.ToString(),
                            BusinessType = businessType,
                            InvoiceType = (string.IsNullOrEmpty(orderModel.data.invoiceType) ? "0" : orderModel.data.invoiceType) == "2" ? "1" : "0",
                            LocalBranchNo = orderModel.storeId,
                            InvoiceEin = string.IsNullOrEmpty(orderModel.data.taxNo) ? "" : orderModel.data.taxNo,
                            InvoiceTitle = string.IsNullOrEmpty(orderModel.data.invoice) ? "" : orderModel.data.invoice,
                            Is_MakeInvoice = "N"

                        }, dataHelper);
                    }

                }
                else
                {
                    // A duplicate push is logged with the envelope's storeId and nothing is
                    // written.
                    LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果：订单重复推送", orderModel.storeId, orderModel.data.orderId), "MT");
                }
            }
            catch (Exception exc)
            {
                // Failures are logged under the "MT" category and swallowed, as in
                // OrderPushCallback.
                LogHelper.Error(exc, "MT");
            }
        }

        /// <summary>
        /// 订单退单推送回调
        /// </summary>
        /// <param name="request"></param>
        /// <param name="dataHelper"></param>
        public void OrderRefundCallback(string request, IDatabaseHelper dataHelper)
        {
            // rs and result are filled for logging only; the method returns nothing. The branch
            // lookup and refund SQL run on the instance helper, and the dataHelper argument is
            // used only by the settlement copy on "agree".
            WebResponseModel rs = new WebResponseModel();
            string result = string.Empty;
            try
            {
                LogHelper.Info("请求信息：" + request, "MT");
                // The request is URL-decoded before it is parsed into the refund model. A null
                // RefundOrder or notifyType throws at the first comparison below.
                var order = ExpandJson.ToObject<MTReturnOrderModel>(HttpUtility.UrlDecode(request));
                string branchNo = "";
                // Maps the platform store id to the local branch number. When no mapping exists,
                // branchNo stays empty and the refund rows are written with an empty branch.
                var coo = _dataHelper.ExecuteQueryAsSingle("select branchno from [dbo].[selrofen_bt_branch_online_relation] where online_branchno=@online_branchno", CommandType.Text,
                    new DbParameter[] { new SqlParameter("@online_branchno", (object)order.ePoiId ?? "") });
                if (coo != null) 
                {
                    branchNo = coo.ToString();
                }
                string updateSql = string.Empty;
                // "apply" inserts a status 1 refund row only when no status 1 row exists yet. An
                // existing row is left unchanged.
                if (order.RefundOrder.notifyType.Equals("apply"))
                {
                    updateSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT' and RefundStatus=1) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'MT','','',GETDATE(),1,0,@reason)    
                                         end ; ";
                }
                else if (order.RefundOrder.notifyType.Equals("agree"))
                {
                    // "agree" inserts a status 3 row or updates the existing row to status 3 with
                    // an agree time. The settlement copy to status 9 runs before this SQL is
                    // executed, so it happens even if the refund write later fails.
                    updateSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT' ) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'MT','','',GETDATE(),3,0,@reason)    
                                         end  else begin  update  waimai_order_refund set RefundAgreeTime=GETDATE(),RefundStatus=3 where  OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT' end ;";
                    //订单结算
                    MtSaveOrderSettlement(null, order.RefundOrder.orderId, 9, dataHelper);
                }
                else if (order.RefundOrder.notifyType.Equals("reject"))
                {
                    // "reject" inserts or updates the row to status 5 with a reject time.
                    updateSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT') 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'MT','','',GETDATE(),5,0,@reason)    
                                         end  else begin  update  waimai_order_refund set RegectRefundTime=GETDATE(),RefundStatus=5 where  OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT'  end;";
                }
                else if (order.RefundOrder.notifyType.Equals("cancelRefund"))
                {
                    // "cancelRefund" inserts or updates the row to status 6 with a user-cancel
                    // time. Any other notifyType leaves updateSql empty apart from the log insert
                    // below.
                    updateSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT') 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'MT','','',GETDATE(),6,0,@reason)    
                                         end  else begin  update  waimai_order_refund set UserCancelRefundTime=GETDATE(),RefundStatus=6 where  OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT' end;";
                }
                // A log row is appended for every push, whatever its notifyType, with the
                // notifyType stored as OperCode.
                updateSql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'MT',@operCode,GETDATE(),'')";


                // The whole batch runs as one command, and a positive affected-row count is
                // treated as success.
                if (_dataHelper.ExecuteNonQuery(updateSql, CommandType.Text, new DbParameter[]
                    {
                        new SqlParameter("@orderId", (object)order.RefundOrder.orderId ?? ""),
                        new SqlParameter("@branchNo", branchNo),
                        new SqlParameter("@reason", (object)order.RefundOrder.reason ?? ""),
                        new SqlParameter("@operCode", (object)order.RefundOrder.notifyType ?? "")
                    }) > 0)
                {
                    rs.Sucess = true;
                }
                else
                {
                    rs.Sucess = false;
                    rs.Message = "数据库执行异常";
                }
                // The response JSON is built and logged; it is not returned to the caller.
                result = AppSetting.ObjectToJsonString(rs);
                LogHelper.Info("返回结果：" + result, "MT");

            }
            catch (Exception e)
            {
                // On failure the message and inner-exception message are joined with "--" into the
                // response model, which is then discarded along with the error.
                LogHelper.Error(e, "MT");
                rs.Sucess = false;
                rs.Message = e.Message + "--" + (e.InnerException == null ? "" : e.InnerException.Message);
                result = AppSetting.ObjectToJsonString(rs);
            }
        }
        /// <summary>
        /// 餐道退单推送回调
        /// </summary>
        /// <param name="request"></param>
        /// <param name="dataHelper"></param>
        public void CDOrderRefundCallback(string request, IDatabaseHelper dataHelper)
        {
            // Same shape as OrderRefundCallback, but status codes replace notifyType words. The
            // business type comes from the stored bill prefix through GetCdBunessType, so refunds
            // of "ELM" orders are recorded under "ELM".
            WebResponseModel rs = new WebResponseModel();
            string result = string.Empty;
            try
            {
                LogHelper.Info("请求信息：" + request, "MT");
                // The payload is parsed without URL-decoding, matching CDOrderPushCallback.
                var order = ExpandJson.ToObject<CanDaoPushData<CanDaoPushRefund>>(request);
                string branchNo = "";
                // Store ids are looked up in the "cd" relation table rather than the online one
                // used by the "MT" refund path.
                var coo = _dataHelper.ExecuteQueryAsSingle("select branchno from [dbo].[selrofen_bt_branch_cd_relation] where online_branchno=@online_branchno", CommandType.Text,
                    new DbParameter[] { new SqlParameter("@online_branchno", (object)order.data.storeId ?? "") });
                if (coo != null)
                {
                    branchNo = coo.ToString();
                }

                var temp = _dataHelper.ExecuteQueryAsSingle("select branchno from [dbo].[selrofen_bt_branch_cd_relation] where online_branchno=@online_branchno", CommandType.Text,
                    new DbParameter[] { new SqlParameter("@online_branchno", (object)order.data.storeId ?? "") });
                //餐道退单查询业务类型
                string bunessType = GetCdBunessType(order.data.orderId.ToString());
                // Status codes map to refund states as follows: "1" to 1, "3"/"5"/"10" to 3, "4"
                // to 5 and "2" to 6. Other codes write only the log row.
                string updateSql = string.Empty;

                // Status "1" inserts a pending row when none exists. Otherwise it sets
                // RefundStatus 0 and clears ApplyType on every refund row with this OrderId,
                // whatever branch or business type the row has.
                if (order.data.status.ToString().Equals("1"))
                {
                    updateSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType and RefundStatus=1) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,@businessType,'','',GETDATE(),1,0,@reason)    
                                         end  else  begin  update waimai_order_refund set RefundStatus=0,ApplyType='' where OrderId=@orderId  end; ";
                }
                else if (order.data.status.ToString().Equals("3") || order.data.status.ToString().Equals("5") || order.data.status.ToString().Equals("10"))
                {
                    // Agreement statuses also copy the settlement rows to status 9 before the SQL
                    // runs, with no delivery time or box fee passed.
                    updateSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType ) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,@businessType,'','',GETDATE(),3,0,@reason)    
                                         end  else begin  update  waimai_order_refund set RefundAgreeTime=GETDATE(),RefundStatus=3,ApplyType='' where  OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType end ;";
                    CDSaveOrderSettlement(null, order.data.orderId.ToString(), 9, dataHelper, bunessType, 0, "");
                }
                else if (order.data.status.ToString().Equals("4"))
                {
                    // Status "4" records a rejection, as status 5 with a reject time.
                    updateSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,@businessType,'','',GETDATE(),5,0,@reason)    
                                         end  else begin  update  waimai_order_refund set RegectRefundTime=GETDATE(),RefundStatus=5,ApplyType='' where  OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType  end;";
                }
                else if (order.data.status.ToString().Equals("2"))
                {
                    // Status "2" records a user cancellation, as status 6.
                    updateSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,@businessType,'','',GETDATE(),6,0,@reason)    
                                         end  else begin  update  waimai_order_refund set UserCancelRefundTime=GETDATE(),RefundStatus=6,ApplyType='' where  OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType end;";
                }
                // The log row always carries "CD" as its business type, while the refund row uses
                // the looked-up type.
                updateSql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'CD',@operCode,GETDATE(),'')";


                // A positive affected-row count counts as success, as in OrderRefundCallback.
                if (_dataHelper.ExecuteNonQuery(updateSql, CommandType.Text, new DbParameter[]
                    {
                        new SqlParameter("@orderId", order.data.orderId.ToString()),
                        new SqlParameter("@branchNo", branchNo),
                        new SqlParameter("@businessType", bunessType),
                        new SqlParameter("@reason", (object)order.data.refundReason ?? ""),
                        new SqlParameter("@operCode", order.data.status.ToString())
                    }) > 0)
                {
                    rs.Sucess = true;
                }
                else
                {
                    rs.Sucess = false;
                    rs.Message = "数据库执行异常";
                }
                result = AppSetting.ObjectToJsonString(rs);
                LogHelper.Info("返回结果：" + result, "MT");
            }
            catch (Exception e)
            {
                LogHelper.Error(e, "MT");
                rs.Sucess = false;
                rs.Message = e.Message + "--" + (e.InnerException == null ? "" : e.InnerException.Message);
                result = AppSetting.ObjectToJsonString(rs);
            }
        }
        /// <summary>
        /// 部分退单推送回调
        /// </summary>
        public void OrderPartRefundCallback(string request, IDatabaseHelper dataHelper)
        {

            // Handles a partial-refund push by flattening the refunded foods into the same
            // six-field record string. It then calls pr_mtorder_partRefund once with the refund
            // total, reason and current time. A null order after parsing skips the call but still
            // logs success.
            try
            {
                // The request is URL-decoded and parsed. A null food list throws inside ForEach
                // and is only logged.
                var order = ExpandJson.ToObject<MTPartReturnOrderModel>(HttpUtility.UrlDecode(request));
                if (order != null)
                {
                    //1.声明点餐明细变量
                    decimal decCH = 0;//餐盒
                    string itemDetail = string.Empty;
                    // The quantity slot of each record carries box_num, and the property slot is
                    // left empty. For example, code A1 at 12 with 2 boxes of spec L named Noodles
                    // gives "A1,12,2,L,,Noodles". decCH sums box_num×box_price over the refunded
                    // foods.
                    order.food.ForEach(item =>
                    {
                        decCH += Convert.ToDecimal(item.box_num) * item.box_price;
                        itemDetail += item.app_food_code + "," +
                            item.food_price.ToString() + "," +
                            item.box_num.ToString() + "," +
                            item.spec.ToString() + "," +
                            "," +
                            item.food_name + "|";
                    });
                    itemDetail = itemDetail.TrimEnd("|".ToArray());
                    //status有：apply  申请中  part 已部分退款 all 已全部退款 agree 已同意 reject 已拒绝
                    //status: apply  申请中 part 已部分退款 all 已全部退款 agree 已同意 reject 已拒绝
                    string refundStatus = "1";
                    // notifyType is compared in lower case: "part" maps to 1, "agree" to 3 and
                    // "reject" to 5, and any other value keeps the default "1".
                    switch (order.notifyType.ToLower())
                    {
                        case "part": refundStatus = "1"; break;
                        case "agree": refundStatus = "3"; break;
                        case "reject": refundStatus = "5"; break;
                        default:break;
                    }
                    // orderno is trimmed before the call. The product name parameter is shortened
                    // to a fixed name when AppSetting.ProductName contains it, and is otherwise
                    // passed as configured.
                    var dbResult = _dataHelper.ExecuteQueryAsDataTable("pr_mtorder_partRefund ", CommandType.StoredProcedure,
                                  new SqlParameter("@ch_branchno", order.shopId),
                                  new SqlParameter("@orderno", order.orderId.Trim()),
                                  new SqlParameter("@totalmoney", order.money),
                                  new SqlParameter("@memo", order.reason),
                                  new SqlParameter("@orderTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                  new SqlParameter("@itemDetail", itemDetail),
                                  new SqlParameter("@decCH", decCH),
                                  new SqlParameter("@productName", AppSetting.ProductName.Contains("星食客") ? "星食客" : AppSetting.ProductName),
                                  new SqlParameter("@refundStatus", refundStatus));
                    LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果:{2}", order.shopId, order.orderId,
                       Newtonsoft.Json.JsonConvert.SerializeObject(dbResult)), "MT");
                }
                // This success line is logged even when the payload parsed to null and nothing was
                // written.
                LogHelper.Info("返回结果：成功", "MT");

            }
            catch (Exception e)
            {
                LogHelper.Error(e, "MT");
            }
        }
        /// <summary>
        /// 餐道部分退单推送回调
        /// </summary>
        public void CDOrderPartRefundCallback(string request, IDatabaseHelper dataHelper)
        {

            // The "CD" partial-refund path builds records from orderRefundProducts and calls
            // pr_cdorder_partRefund, which additionally takes the business type looked up from the
            // stored bill prefix. decCH is never added to here, so the procedure receives 0.
            try
            {
                var order = ExpandJson.ToObject<CanDaoPushData<CanDaoPushRefund>>(request);
                if (order != null)
                {
                    //1.声明点餐明细变量
                    string itemDetail = string.Empty;
                    decimal decCH = 0;
                    order.data.orderRefundProducts.ForEach(item =>
                    {
                        // When skuId equals pid, the product has no separate sku. The id is
                        // cleared so that the spec slot stays empty; for example, pid "P1" with
                        // skuId "P1" gives "P1,price,num,,,name".
                        if (item.pid == item.skuId)
                        { item.skuId = ""; }
                        itemDetail += item.pid + "," +
                            item.price.ToString() + "," +
                            item.num.ToString() + "," +
                            item.skuId + "," +
                            "," +
                            item.pname + "|";
                    });
                    itemDetail = itemDetail.TrimEnd("|".ToArray());
                    //status有：apply  申请中  part 已部分退款 all 已全部退款 agree 已同意 reject 已拒绝
                    //status: apply  申请中 part 已部分退款 all 已全部退款 agree 已同意 reject 已拒绝
                    //pr_cdorder_partRefund
                    string refundStatus = "1";
                    // Status "1" maps to 1, "3" to 3, and both "4" and "2" map to 5. Other codes
                    // keep the default "1".
                    switch (order.data.status.ToString())
                    {
                        case "1": refundStatus = "1"; break;
                        case "3": refundStatus = "3"; break;
                        case "4": refundStatus = "5"; break;
                        case "2": refundStatus = "5"; break;
                        default: break;
                    }

                    // The business type is read from the stored order so that "ELM" orders keep
                    // their tag on the partial refund.
                    var bunessType = GetCdBunessType(order.data.orderId.ToString());
                    var dbResult = _dataHelper.ExecuteQueryAsDataTable("pr_cdorder_partRefund ", CommandType.StoredProcedure,
                                  new SqlParameter("@ch_branchno", order.data.storeId),
                                  new SqlParameter("@orderno", order.data.orderId.ToString().Trim()),
                                  new SqlParameter("@totalmoney", order.data.refundPrice),
                                  new SqlParameter("@memo", order.data.refundReason),
                                  new SqlParameter("@orderTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                  new SqlParameter("@itemDetail", itemDetail),
                                  new SqlParameter("@decCH", decCH),
                                  new SqlParameter("@productName", AppSetting.ProductName.Contains("星食客") ? "星食客" : AppSetting.ProductName),
                                  new SqlParameter("@refundStatus", refundStatus), 
                                  new SqlParameter("@bunessType", bunessType));
                    LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果:{2}", order.data.storeId, order.data.orderId,
                       Newtonsoft.Json.JsonConvert.SerializeObject(dbResult)), "MT");
                }

                LogHelper.Info("返回结果：成功", "MT");

            }
            catch (Exception e)
            {
                LogHelper.Error(e, "MT");
            }
        }
        /// <summary>
        /// 执行订单状态
        /// </summary>
        /// <param name="orderId"></param>
        public void UpdateMtOrderStatus(string orderId)
        {
            // Marks every row in the same flow as any row whose orderno matches and whose
            // ch_billno starts with "MT": isConfirm becomes 'Y', ch_state '9' and int_tsCount 0.
            // This query always uses the cyhq_ table, whatever AppSetting.DbType is.
            try
            {
                ////执行接单
                string updateSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',ch_state='9',int_tsCount= 0  WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'MT')";
                _dataHelper.ExecuteNonQuery(updateSql, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", (object)orderId ?? "") });
            }
            catch (Exception ex)
            {
                // Unlike the push handlers, this method lets the database exception reach its
                // caller.
                throw;
            }

        }
        /// <summary>
        /// 判断订单是否已存在
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="orderType"></param>
        /// <param name="_dataHelper"></param>
        /// <returns></returns>
        public bool CheckOrderExits(string orderNo, string orderType, IDatabaseHelper _dataHelper)
        {
            // Returns true when at least one stored order row has this orderno and a ch_paymode
            // starting with orderType. A query error is logged and reported as false, so the
            // caller treats the order as new.
            try
            {
                // The prefix match is a LIKE on orderType plus '%'. For example, "M" matches both
                // "M..." and "MT..." paymodes, and an empty orderType matches any paymode.
                string sql = @"SELECT DISTINCT orderno FROM dbo.cyhq_u_tmp_orderdish_qu(nolock) WHERE orderNo=@orderNo and ch_paymode like @orderType + '%' ";
                // A DbType other than "1" switches the table name to the selrofen_ variant.
                if (AppSetting.DbType != null && AppSetting.DbType != "1") 
                {
                    sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                DataTable dt = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, new DbParameter[]
                {
                    new SqlParameter("@orderNo", (object)orderNo ?? ""),
                    new SqlParameter("@orderType", (object)orderType ?? "")
                });
                // A null table and an empty table both mean "not found".
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
                return false;
            }
        }
        /// <summary>
        /// 餐道取消订单无责退单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="_dataHelper"></param>
        public void CDCancelOrderZiDonAgree(string orderNo,string branchNo,string bunessType,IDatabaseHelper _dataHelper)
        {
            // Records a no-fault refund after an order cancellation. It inserts a status 3 refund
            // row with a fixed reason, or moves an existing row to status 3, and then copies the
            // settlement rows to status 9. No refund log row is written here, and errors are only
            // logged.
            try
            { 
                string updateSql = string.Empty;            
                    // Unlike the push-driven refund SQL, this update leaves ApplyType unchanged.
                    updateSql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType ) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,@businessType,'','',GETDATE(),3,0,'取消订单无责同意退单')    
                                         end  else begin  update  waimai_order_refund set RefundAgreeTime=GETDATE(),RefundStatus=3 where  OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType end ;";               
                _dataHelper.ExecuteNonQuery(updateSql, CommandType.Text, new DbParameter[]
                {
                    new SqlParameter("@orderId", (object)orderNo ?? ""),
                    new SqlParameter("@branchNo", (object)branchNo ?? ""),
                    new SqlParameter("@businessType", (object)bunessType ?? "")
                });
                // The settlement copy runs after the refund row write in the same call, with no
                // box fee or delivery time.
                CDSaveOrderSettlement(null, orderNo, 9, _dataHelper, bunessType, 0, "");
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
            }
        }
        #region 私有方法
        /// <summary>
        /// 自动下单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="onlineBrandNo"></param>
        /// <param name="businessType"></param>
        private void ZiDongReciveOrder(string orderId, string onlineBrandNo, string businessType, IDatabaseHelper _dataHelper)
        {
            // Runs the optional accept procedure inside a ReadCommitted transaction from the given
            // helper. The order is accepted through the gateway only when the procedure allows it.
            // The paths for a missing procedure, a refusal and an error each roll back. A commit
            // happens only after the gateway call returns.
            DbTransaction transaction = _dataHelper.BeginTransaction(IsolationLevel.ReadCommitted);
            try
            {
                string integrationUrl = string.Empty;
                // The Is_Debug value in the EVMETOR section of the ini file picks the gateway: "0"
                // (also the default when the key is missing) selects the first URL, and any other
                // value selects the second.
                if (CommonFunction.GetIniFileValue("EVMETOR", "Is_Debug", "0").Equals("0"))
                {
                    //生产
                    integrationUrl = "http://order-gateway.example:8080/MiddleWareService/OrderOper";
                }
                else
                {
                    integrationUrl = "http://203.0.113.10:8080/MiddleWareService/OrderOper";
                }
                // The acceptance procedure is optional. When it is not installed, the transaction
                // is rolled back and nothing else is done.
                object procedureInfo = _dataHelper.ExecuteQueryAsSingle("SELECT 1 FROM sysobjects WHERE name = 'pr_wxsf_takeout_dish_write_last'", CommandType.Text);
                // The sysobjects lookup returns null when no object with this name exists. That
                // case is handled by the rollback in the final else.
                if (procedureInfo != null)
                {
                    LogHelper.Info("判断过程是否存在pr_wxsf_takeout_dish_write_last：" + procedureInfo.ToString(), "Comon");

                    if (!string.IsNullOrEmpty(procedureInfo.ToString()))
                    {
                        // The two output parameters use Size -1 so that strings of any length can
                        // come back. Their values are read after the call returns.
                        DbParameter[] dbparameter = new DbParameter[] { new SqlParameter("@orderno ", orderId),
                        new SqlParameter("@result","") { Direction = ParameterDirection.Output, Size = -1 },
                        new SqlParameter("@is_upstate","") { Direction = ParameterDirection.Output, Size = -1 }};
                        // The procedure can answer in two ways: through the output parameters, or
                        // through a first-row result table. is_upstate chooses which answer is
                        // read.
                        DataSet dataSet = _dataHelper.ExecuteQueryAsDataSet("exec pr_wxsf_takeout_dish_write_last @orderno,@result output,@is_upstate output", CommandType.Text, dbparameter);

                        LogHelper.Info("自动接单调用过程pr_wxsf_takeout_dish_write_last：" + dbparameter[1].Value.ToString() + dbparameter[2].Value.ToString(), "Comon");
                        // A DBNull output value turns into an empty string, which sends control to
                        // the result-table branch.
                        string is_upstate = dbparameter[2].Value.ToString();

                        // When is_upstate is "Y" (in any case), the output parameter result
                        // decides: "N" rolls back, and anything else accepts the order.
                        if (!string.IsNullOrEmpty(is_upstate) && is_upstate.ToUpper().Equals("Y"))
                        {
                            if (dbparameter[1].Value.ToString().ToUpper() == "N")
                            {
                                transaction.Rollback();
                                return;
                            }
                            // The gateway request is an anonymous object serialized with ToJson.
                            // It is posted once; if that call throws, the catch rolls back instead
                            // of committing.
                            string raoutparam = new { OrderId = orderId, BrandNo = onlineBrandNo, BusinessType = businessType, OperDesc = "商户自动接单", OperType = "ReceiveOrder", ScheduleType = 0 }.ToJson();
                            var result = CommonFunction.InovkeQuery(raoutparam, integrationUrl, "POST");
                            transaction.Commit();
                            LogHelper.Info("接单接口返回：" + result, "Comon");
                        }
                        else
                        {
                            // A missing result set, an empty set or an empty first table each end
                            // with a rollback and no gateway call.
                            if (dataSet == null)
                            {
                                transaction.Rollback();
                                return;
                            }
                            if (dataSet.Tables.Count == 0)
                            {
                                transaction.Rollback();
                                return;
                            }
                            if (dataSet.Tables[0].Rows.Count == 0)
                            {
                                transaction.Rollback();
                                return;
                            }
                            // Column 0 of the first row is the result flag and column 1 is the
                            // auto-accept flag. A table with fewer than two columns throws into
                            // the catch.
                            string mResult = dataSet.Tables[0].Rows[0][0].ToString();
                            string mauto = dataSet.Tables[0].Rows[0][1].ToString();
                            LogHelper.Info("自动接单调用过程(table)pr_wxsf_takeout_dish_write_last：" + Newtonsoft.Json.JsonConvert.SerializeObject(dataSet.Tables[0]), "Comon");

                            if (mResult.ToUpper() == "N")
                            {
                                transaction.Rollback();
                                return;
                            }
                            // The order is posted and committed only when the result flag is not
                            // "N" and the auto flag is "Y". Any other auto flag rolls back.
                            if (mauto.ToUpper() == "Y")
                            {
                                string raoutparam = new { OrderId = orderId, BrandNo = onlineBrandNo, BusinessType = businessType, OperDesc = "商户自动接单", OperType = "ReceiveOrder", ScheduleType = 0 }.ToJson();
                                var result = CommonFunction.InovkeQuery(raoutparam, integrationUrl, "POST");
                                transaction.Commit();
                                LogHelper.Info("接单接口返回：" + result, "Comon");
                            }
                            else
                            {
                                transaction.Rollback();
                            }
                        }
                    }
                }
                else
                {
                    transaction.Rollback();
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one from the gateway call, rolls back and is logged
                // under the "Comon" category.
                transaction.Rollback();
                LogHelper.Error(ex, "Comon");
            }
        }
        #endregion

        /// <summary>
        /// Status 8 writes one settlement row plus one activity row per platform and per merchant
        /// discount, each guarded against duplicates. Status 9 copies existing status 8 rows. Any
        /// other status does nothing. Status 8 needs a non-null model; callers passing null, as the
        /// refund paths do, must use 9.
        /// </summary>
        public void MtSaveOrderSettlement(OrderPushRequestModel mtOrderModel, string orderId, int orderStatus, IDatabaseHelper _dataHelper)
        {
            try
            {
                // Status 8 is passed by the push handler and status 9 by the refund handlers.
                switch (orderStatus)
                {
                    case 8:
                        Dictionary<string, DbParameter[]> dicComd;
                        string comdSql = string.Empty;

                        string branchNo = "";
                        // The branch is mapped through the online relation table. An unmapped
                        // store writes an empty branch number.
                        var coo = _dataHelper.ExecuteQueryAsSingle("select branchno from selrofen_bt_branch_online_relation where online_branchno = @online_branchno", CommandType.Text,
                            new DbParameter[] { new SqlParameter("@online_branchno", (object)mtOrderModel.ePoiId ?? "") });
                        if (coo != null)
                        {
                            branchNo = coo.ToString();
                        }

                        dicComd = new Dictionary<string, DbParameter[]>();
                        // The insert runs only when no settlement row exists for this order,
                        // status and "MT" type, so a repeated call does not add a second row.
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType='MT')
                                      begin   ");
                        comdSql += string.Format("INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,'MT',@platChargeFee,@merchantChargeFee,@orderIdView,'',@mobile,@contact,@dayseq)  end;    ");


                        // extras and poiReceiveDetail are JSON strings inside the order and are
                        // parsed separately here. A parse that yields null leaves the related
                        // totals at 0.
                        List<MtExtras> mtExtras = ExpandJson.ToObject<List<MtExtras>>(mtOrderModel.order.extras);
                        MtPoiReceiveDetail mtPoiReceiveDetail = ExpandJson.ToObject<MtPoiReceiveDetail>(mtOrderModel.order.poiReceiveDetail);

                        decimal platchargefee = 0;//平台承担费用
                        decimal merchantchargefee = 0;//商户承担费用
                        decimal foodShareFeeChargeByPoi = 0;//团购分担金额
                        decimal logisticsFee = 0;//配送费金额
                        decimal wmPoiReceiveCent = 0;//民团结算收入
                        // The platform and merchant shares are summed across all extras. For
                        // example, extras with mt_charge 2 and 3 give platchargefee = 5.
                        if (mtExtras != null)
                        {
                            platchargefee = mtExtras.Sum(o => o.mt_charge);//平台承担费用
                            merchantchargefee = mtExtras.Sum(o => o.poi_charge);//商户承担费用
                        }
                        // These three amounts are divided by 100 before they are stored.
                        if (mtPoiReceiveDetail != null)
                        {
                            foodShareFeeChargeByPoi = mtPoiReceiveDetail.foodShareFeeChargeByPoi / 100;//团购分担金额
                            logisticsFee = mtPoiReceiveDetail.logisticsFee / 100;//配送费金额
                            wmPoiReceiveCent = mtPoiReceiveDetail.wmPoiReceiveCent / 100;//民团结算收入
                        }



                        // The helper takes a dictionary that maps SQL text to parameters. Because
                        // each SQL text is a key, the same statement can only appear once per
                        // batch.
                        dicComd.Add(comdSql, new DbParameter[]{
                            new SqlParameter("@orderId", mtOrderModel.order.orderId),
                            new SqlParameter("@orderStatus", orderStatus),
                            new SqlParameter("@foodShareFeeChargeByPoi", foodShareFeeChargeByPoi),
                            new SqlParameter("@logisticsFee", logisticsFee),
                            new SqlParameter("@originalPrice", mtOrderModel.order.originalPrice),
                            new SqlParameter("@wmPoiReceiveCent", wmPoiReceiveCent),
                            new SqlParameter("@ch_branchNo", branchNo),
                            new SqlParameter("@platChargeFee", platchargefee),
                            new SqlParameter("@merchantChargeFee", merchantchargefee),
                            new SqlParameter("@orderIdView", mtOrderModel.order.orderIdView),
                            new SqlParameter("@mobile", mtOrderModel.order.recipientPhone),
                            new SqlParameter("@contact", mtOrderModel.order.recipientName),
                            new SqlParameter("@dayseq", mtOrderModel.order.daySeq)

                        });

                        // The dictionary is executed and then cleared so that the same key can be
                        // added again for the discount rows.
                        _dataHelper.ExecuteNonQuery(dicComd);
                        dicComd.Clear();

                        // The guard checks for a 'plat' row of this order, status and activity, so
                        // each platform discount is inserted once.
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='MT' and activeSide='plat' and feeTypeId=@feeTypeId)
                                      begin    ");
                        comdSql += string.Format("INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;   ");
                        //平台优惠
                        if (mtPoiReceiveDetail.actOrderChargeByMt != null)
                        {
                            // Each discount reuses the same SQL key, so every one is executed and
                            // cleared immediately; adding a second entry with the same key would
                            // make Dictionary.Add throw. moneyCent is divided by 100 before it is
                            // stored.
                            mtPoiReceiveDetail.actOrderChargeByMt.ForEach(item => 
                            {
                                dicComd.Add(comdSql, new DbParameter[]
                                {
                                    new SqlParameter("@orderId", mtOrderModel.order.orderId),
                                    new SqlParameter("@orderStatus", orderStatus),
                                    new SqlParameter("@comment", item.comment),
                                    new SqlParameter("@feeTypeDesc", item.feeTypeDesc),
                                    new SqlParameter("@feeTypeId", item.feeTypeId),
                                    new SqlParameter("@moneyCent", item.moneyCent /100),
                                    new SqlParameter("@ch_branchNo", branchNo),
                                    new SqlParameter("@businessType", "MT"),
                                    new SqlParameter("@activeSide", "plat"),
                                    new SqlParameter("@orderIdView", mtOrderModel.order.orderIdView)
                                });
                                _dataHelper.ExecuteNonQuery(dicComd);
                                dicComd.Clear();
                            });
                        }

                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='MT' and activeSide='merchant' and feeTypeId=@feeTypeId)
                                      begin    ");
                        comdSql += string.Format("INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;     ");
                       
                        //商家优惠
                        if (mtPoiReceiveDetail.actOrderChargeByPoi != null)
                        {
                            // Merchant discounts follow the same one-at-a-time pattern and are
                            // guarded on activeSide 'merchant' and feeTypeId.
                            mtPoiReceiveDetail.actOrderChargeByPoi.ForEach(item =>
                           {
                               dicComd.Add(comdSql, new DbParameter[]
                                {
                                    new SqlParameter("@orderId", mtOrderModel.order.orderId),
                                    new SqlParameter("@orderStatus", orderStatus),
                                    new SqlParameter("@comment", item.comment),
                                    new SqlParameter("@feeTypeDesc", item.feeTypeDesc),
                                    new SqlParameter("@feeTypeId", item.feeTypeId),
                                    new SqlParameter("@moneyCent", item.moneyCent/100),
                                    new SqlParameter("@ch_branchNo", branchNo),
                                    new SqlParameter("@businessType", "MT"),
                                    new SqlParameter("@activeSide", "merchant"),
                                    new SqlParameter("@orderIdView", mtOrderModel.order.orderIdView)

                                });

                               _dataHelper.ExecuteNonQuery(dicComd);
                               dicComd.Clear();
                           });
                        }
                        _dataHelper.ExecuteNonQuery(dicComd);
                        break;
                    case 9:
                        // This copies the status 8 rows as status 9 unless status 9 rows already
                        // exist, so repeating it adds nothing.
                        var reSql = @"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq  From cyhq_u_tmp_orderdish_qu_Settlement as m where m.orderId=@orderId and m.orderState=8  and  businessType='MT' and not exists (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=9 and businessType='MT')    ";
                        // Activity rows are copied only when no status 9 activity row exists for
                        // the order. A partial earlier copy therefore blocks any further copying.
                        reSql += @"      if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=9 and businessType='MT') begin INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) select [comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],9,businessType,activeSide,orderIdView  From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8 and  businessType='MT' end ";

                        // Both copies run in one batch. An order with no status 8 rows produces no
                        // status 9 rows.
                        _dataHelper.ExecuteNonQuery(reSql, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", (object)orderId ?? "") });
                        break;
                    default: break;
                }

            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
            }
        }

        /// <summary>
        /// The "CD" settlement mirrors MtSaveOrderSettlement, with three differences: amounts are
        /// taken as given without dividing by 100, the box fee and delivery time are stored as
        /// well, and the business type is supplied by the caller. Status 8 needs a non-null model;
        /// status 9 uses only orderId.
        /// </summary>
        public void CDSaveOrderSettlement(CanDaoOrderDataModel cdOrderModel, string orderId, int orderStatus, IDatabaseHelper _dataHelper, string bunessType, decimal canhefee, string deliverTime)
        {
            try
            {            
                // The request is logged first, with the model serialized when one is present.
                LogHelper.Info($@"结算请求：{(cdOrderModel==null?"":Newtonsoft.Json.JsonConvert.SerializeObject(cdOrderModel))},{orderId},{orderStatus.ToString()}...........{deliverTime}", "MT");
                switch (orderStatus)
                {
                    case 8:
                        Dictionary<string, DbParameter[]> dicComd;
                        string comdSql = string.Empty;

                        string branchNo = "";
                        // Store ids are mapped through the "cd" relation table. An unmapped store
                        // writes an empty branch.
                        var coo = _dataHelper.ExecuteQueryAsSingle("select branchno from selrofen_bt_branch_cd_relation where online_branchno = @online_branchno", CommandType.Text,
                            new DbParameter[] { new SqlParameter("@online_branchno", (object)cdOrderModel.storeId ?? "") });
                        if (coo != null)
                        {
                            branchNo = coo.ToString();
                        }

                        dicComd = new Dictionary<string, DbParameter[]>();
                        // The duplicate guard includes the passed business type, so the same order
                        // id could be stored once under "MT" and once under "ELM".
                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType=@businessType)
                                      begin   ");
                        comdSql += string.Format("INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq,canhefee,deliverTime) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,@businessType,@platChargeFee,@merchantChargeFee,@orderIdView,'',@mobile,@contact,@dayseq,@canhefee,@deliverTime)  end;    ");


                        //平台承担费用
                        decimal platchargefee = cdOrderModel.thirdPlatformBearPrice;
                        //商户承担费用
                        decimal merchantchargefee = cdOrderModel.merchantBearPrice;
                        //团购分担金额
                        decimal foodShareFeeChargeByPoi = cdOrderModel.commission;
                        //配送费金额
                        decimal logisticsFee = cdOrderModel.deliveryFee;
                        //民团结算收入
                        decimal wmPoiReceiveCent = cdOrderModel.merchantPrice;
                        // The view id is orderNo. dayseq is thirdSn, or sn when thirdSn is null,
                        // matching the daySeq sent to the input procedure.
                        dicComd.Add(comdSql, new DbParameter[]{
                            new SqlParameter("@orderId", cdOrderModel.orderId.ToString()),
                            new SqlParameter("@orderStatus", orderStatus),
                            new SqlParameter("@foodShareFeeChargeByPoi", foodShareFeeChargeByPoi),
                            new SqlParameter("@logisticsFee", logisticsFee),
                            new SqlParameter("@originalPrice", cdOrderModel.productPrice),
                            new SqlParameter("@wmPoiReceiveCent", wmPoiReceiveCent),
                            new SqlParameter("@ch_branchNo", branchNo),
                            new SqlParameter("@platChargeFee", platchargefee),
                            new SqlParameter("@merchantChargeFee", merchantchargefee),
                            new SqlParameter("@orderIdView", cdOrderModel.orderNo),
                            new SqlParameter("@mobile", cdOrderModel.phone),
                            new SqlParameter("@contact", cdOrderModel.name),
                            new SqlParameter("@dayseq", cdOrderModel.thirdSn==null?cdOrderModel.sn:cdOrderModel.thirdSn),
                            new SqlParameter("@canhefee", canhefee),
                            new SqlParameter("@deliverTime",deliverTime),
                            new SqlParameter("@businessType", (object)bunessType ?? ""),
                        });

                        _dataHelper.ExecuteNonQuery(dicComd);
                        dicComd.Clear();

                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus  and activeSide='plat' and feeTypeId=@feeTypeId)
                                      begin    ");
                        comdSql += string.Format("INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;   ");
                        //平台优惠
                        if (cdOrderModel.discounts != null)
                        {
                            // A discount counts as platform-funded only when thirdSubsidy is
                            // non-zero and merchantSubsidy is zero. Every other discount goes to
                            // the merchant loop below. Unlike the "MT" guard, this one does not
                            // filter on business type.
                            cdOrderModel.discounts.ForEach(item =>
                            {
                                if (item.thirdSubsidy != 0 && item.merchantSubsidy == 0)
                                 {
                                    dicComd.Add(comdSql, new DbParameter[]
                                     {
                                    new SqlParameter("@orderId", cdOrderModel.orderId.ToString()),
                                    new SqlParameter("@orderStatus", orderStatus),
                                    new SqlParameter("@comment", item.content),
                                    new SqlParameter("@feeTypeDesc", string.IsNullOrEmpty(item.title)?"":item.title),
                                    new SqlParameter("@feeTypeId", string.IsNullOrEmpty(item.thirdId)?"":item.thirdId),
                                    new SqlParameter("@moneyCent", item.price ),
                                    new SqlParameter("@ch_branchNo", branchNo),
                                    new SqlParameter("@businessType", bunessType),
                                    new SqlParameter("@activeSide", "plat"),
                                    new SqlParameter("@orderIdView", cdOrderModel.orderNo)
                                     });
                                }
                                 // The execute-and-clear runs once per discount even when nothing
                                 // was added, so the next iteration can reuse the same key.
                                 _dataHelper.ExecuteNonQuery(dicComd);
                                 dicComd.Clear();
                            });
                        }

                        comdSql = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and activeSide='merchant' and feeTypeId=@feeTypeId)
                                      begin    ");
                        comdSql += string.Format("INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;     ");
                        //商家优惠
                        if (cdOrderModel.discounts != null)
                        {
                            // Every discount not already written as 'plat' above is offered as
                            // 'merchant', once per order, status and activity.
                            cdOrderModel.discounts.ForEach(item =>
                            {
                                if (item.thirdSubsidy != 0 && item.merchantSubsidy == 0) return;
                                dicComd.Add(comdSql, new DbParameter[]
                                       {
                                    new SqlParameter("@orderId", cdOrderModel.orderId.ToString()),
                                    new SqlParameter("@orderStatus", orderStatus),
                                    new SqlParameter("@comment", item.content),
                                    new SqlParameter("@feeTypeDesc", string.IsNullOrEmpty(item.title)?"":item.title),
                                    new SqlParameter("@feeTypeId", string.IsNullOrEmpty(item.thirdId)?"":item.thirdId),
                                    new SqlParameter("@moneyCent", item.price),
                                    new SqlParameter("@ch_branchNo", branchNo),
                                    new SqlParameter("@businessType", bunessType),
                                    new SqlParameter("@activeSide", "merchant"),
                                    new SqlParameter("@orderIdView", cdOrderModel.orderNo)

                                       });

                                _dataHelper.ExecuteNonQuery(dicComd);
                                dicComd.Clear();
                            });
                        }
                        _dataHelper.ExecuteNonQuery(dicComd);
                        break;
                    case 9:
                        // Copies status 8 settlement rows as status 9, including canhefee and
                        // deliverTime. It does so only when no status 9 row exists for the order,
                        // whatever its business type.
                        var reSql = @"
                                                   INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement](
                                                               [foodShareFeeChargeByPoi],
                                                               [logisticsFee],
                                                               [orderId],
                                                               [originalPrice],
                                                               [wmPoiReceiveCent],
                                                               [ch_branchNo],
                                                               [operDate],
                                                               orderState,
                                                               businessType,
                                                               platChargeFee,
                                                               merchantChargeFee,
                                                               orderIdView,
                                                               logisticsCode,
                                                               mobile,
                                                               contact,
                                                               dayseq,
                                                               canhefee,
                                                               deliverTime) 
                                                               select 
                                                               [foodShareFeeChargeByPoi],
                                                               [logisticsFee],
                                                               [orderId],
                                                               [originalPrice],
                                                               [wmPoiReceiveCent],
                                                               [ch_branchNo],
                                                               [operDate],
                                                               9,
                                                               businessType,
                                                               platChargeFee,
                                                               merchantChargeFee,
                                                               orderIdView,
                                                               logisticsCode,
                                                               mobile,
                                                               contact,
                                                               dayseq,
                                                               canhefee,
                                                               deliverTime  
                                                               From cyhq_u_tmp_orderdish_qu_Settlement as m where 
                                                               m.orderId=@orderId and  
                                                               m.orderState=8  and  not exists (select * From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and OrderState='9')";

                        // Existing status 9 activity rows are deleted before the status 8 rows are
                        // copied again. Repeated calls therefore refresh the activity rows instead
                        // of stacking or skipping them.
                        reSql += @"      delete cyhq_u_tmp_orderdish_qu_SettlementAct where  orderId=@orderId and orderState=9   
                                                     INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],
                                                     [feeTypeDesc],
                                                     [feeTypeId],
                                                     [moneyCent],
                                                     [orderId],
                                                     [ch_branchNo],
                                                     [OperDate],
                                                     orderState,
                                                     businessType,
                                                     activeSide,
                                                     orderIdView) 
                                                     select 
                                                     [comment],
                                                     [feeTypeDesc],
                                                     [feeTypeId],
                                                     [moneyCent],
                                                     [orderId],
                                                     [ch_branchNo],
                                                     [OperDate],
                                                     9,
                                                     businessType,
                                                     activeSide,
                                                     orderIdView  
                                                     From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8  ";
                        LogHelper.Info("退单结算sql:" + reSql, "MT");
                        // The combined SQL is logged in full and then runs as one batch.
                        _dataHelper.ExecuteNonQuery(reSql, CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", (object)orderId ?? "") });
                        break;
                    default: break;
                }

            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
            }
        }

        /// <summary>
        /// 地址截取 如果超过55位，截取30位，截取原则，截取@#后面直到达到30位，截取@#之前+@#后位数
        /// </summary>
        /// <param name="adress"></param>
        /// <returns></returns>
        private string SubstringAdress(string adress)
        {
            try
            {
                // The limit is 30 characters. An empty or null address gives "", and an address of
                // 30 characters or fewer is returned unchanged.
                int length = 30;
                if (string.IsNullOrEmpty(adress))
                {
                    return "";
                }
                if (adress.Length <= length)
                {
                    return adress;
                }
                // The kept head ends at the "@" of the first "@#", and the tail starts after the
                // "#". Without "@#", IndexOf gives -1, so the head is empty and the tail loses
                // only the first character.
                var oldStr = adress.Substring(0, adress.IndexOf("@#") + 1);
                var overStr = adress.Substring(adress.IndexOf("@#") + 2);
                length = length - oldStr.Length;
                // A head of exactly 30 characters is returned with no tail.
                if (length == 0)
                {
                    return oldStr;
                }
                // A head longer than 30 characters is cut to its first 30.
                if (length < 0)
                {
                    return oldStr.Substring(0, 30);
                }


                // The tail's last (30 − head length) characters are appended. For example, "AB@#"
                // followed by 40 characters gives "AB@" plus the last 27, which is 30 in all. If
                // the tail is shorter than that, Substring throws and the catch returns the
                // address unchanged.
                return oldStr + overStr.Substring(overStr.Length - length, length);
            }
            catch (Exception ex)
            {
                // Any failure returns the original address, so callers never receive null for
                // non-null input.
                return adress;
            }
        }
        /// <summary>
        /// Converts Unix seconds into a local "yyyy-MM-dd HH:mm:ss" string, starting from
        /// 1970-01-01 shifted to the machine's local zone.
        /// </summary>
        private string ConvertUnikTimeToDateTime(string timeStamp)
        {
            DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros turns seconds into 100-nanosecond ticks. For example, "60"
            // becomes 600000000 ticks, which is 60 seconds. A non-numeric string throws.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dt.Add(toNow).ToString("yyyy-MM-dd HH:mm:ss");
        }
        /// <summary>
        /// Reports "ELM" when the stored order's ch_billno starts with "EL", and "MT" otherwise,
        /// including when the order is missing or the query fails.
        /// </summary>
        public string GetCdBunessType(string orderId)
        {
            string bunessType = "MT";
            try
            {
                // Only the first matching row is read. The table name switches to the selrofen_
                // variant when DbType is set and is not "1", the same rule as in CheckOrderExits.
                string sqlIni = @"SELECT top 1  LEFT(ch_billno,2) FROM cyhq_u_tmp_orderdish_qu WHERE orderno=@orderno";
                if (AppSetting.DbType != null && AppSetting.DbType != "1") 
                {
                    sqlIni = sqlIni.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                var inidProvider = this._dataHelper.ExecuteQueryAsSingle(sqlIni, CommandType.Text,
                    new DbParameter[] { new SqlParameter("@orderno", (object)orderId ?? "") });
                if (inidProvider != null)
                {
                    // The comparison is done in upper case, so "el" also maps to "ELM".
                    if (inidProvider.ToString().ToUpper().Equals("EL"))
                    {
                        bunessType = "ELM";
                    }
                }
            }
            catch 
            { }

            // Errors are swallowed above, so the default "MT" is returned on any failure.
            return bunessType;
        }
    }


    
}
