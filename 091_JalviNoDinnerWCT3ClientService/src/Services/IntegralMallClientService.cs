/*
 * Sends points-mall orders to the database through stored procedures on the connection from the
 * base class, and reads them back. CreateOrderNoPay pushes a one-item order in a single procedure
 * call, while SaveNewOrder writes a master row, then one detail row per item, then calls a third
 * procedure with the order number. The two write methods read a code and a message from the rows
 * returned, and a code of "N" becomes a failed APIResult. Any exception is logged and returned as
 * a failure with its message. When the IsDebug app setting is "1", the write methods first log
 * readable EXEC text, but the database only ever receives the parameter objects.
 */
using JalviNo.Dinner.WCT3.KZClientService.Common;
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using Dapper;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.SocketMiddleware.Interface;

namespace JalviNo.Dinner.WCT3.ClientService.Services
{
    /// <summary>
    /// 积分商城
    /// </summary>
    public class IntegralMallClientService : BaseService, IIntegralMallClientService
    {
        /// <summary>
        /// 创建订单非配送员派送
        /// </summary>
        /// <param name="pushWxSimOrder">订单金额大于0</param>
        /// <returns></returns>
        public APIResult CreateOrderNoPay(WxSimMiddleOrder pushWxSimOrder)
        {
            try
            {
                // The null-conditional keeps a missing IsDebug key from throwing, and any value
                // other than "1" skips the log text below.
                string IsDebug = System.Configuration.ConfigurationManager.AppSettings["IsDebug"]?.ToString();
                if (IsDebug == "1")
                {
                    // This string is only written to the log; the procedure call below takes its
                    // values from the parameter object, not from this text.
                    ClientLogger.Info(string.Format(@"EXEC dbo.pr_wct_push_wx_sim_order
              @order_sn='{0}', --订单编号
    @memberNo='{1}',--会员编号
    @customer_name='{2}',--下单人姓名
    @customer_tel='{3}',--下单人电话
    @shipping_user='{4}',--收货人名称
    @province='{5}',--省，
    @city='{6}',--市，
    @district='{7}',--区
    @address='{8}',--地址
    @payment_method='{9}',--支付方式：1现金，2余额(储值卡)，3网银，4支付宝，5微信,6积分,7思迅pay
    @order_money='{10}',--订单金额
    @district_money='{11}',--优惠金额
    @shipping_money='{12}',--运费金额
    @payment_money='{13}',--支付金额
    @order_point='{14}',--支付积分
    @created='{15}',--下单时间
    @pay_time='{16}',--支付时间
    @spu_id='{17}',--商品编号、礼品编号
    @sku_id='{18}',
    @product_cnt='{19}',--购买商品数量
    @product_price='{20}',--购买商品单价
    @product_point='{21}',--商品分摊积分
    @product_snapshot='{22}',--商品快照
    @remark='{23}',
    @out_tradeno='{24}'", pushWxSimOrder.order_sn, pushWxSimOrder.member_no
                    , pushWxSimOrder.customer_name, pushWxSimOrder.customer_tel, pushWxSimOrder.shipping_user
                    , pushWxSimOrder.province, pushWxSimOrder.city, pushWxSimOrder.district
                    , pushWxSimOrder.address, pushWxSimOrder.payment_method, pushWxSimOrder.order_money
                    , pushWxSimOrder.district_money, pushWxSimOrder.shipping_money
                    , pushWxSimOrder.payment_money, pushWxSimOrder.order_point, pushWxSimOrder.created
                    , pushWxSimOrder.pay_time, pushWxSimOrder.spu_id, pushWxSimOrder.sku_id
                    , pushWxSimOrder.product_cnt, pushWxSimOrder.product_price, pushWxSimOrder.product_point
                    , pushWxSimOrder.product_snapshot, pushWxSimOrder.remark, pushWxSimOrder.out_trade_no));
                }
                // Parameter names must match the procedure's own, so member_no goes in as
                // @memberNo and out_trade_no as @out_tradeno; renaming either side breaks the
                // call.
                var pa = new DynamicParameters();

                pa.Add("@order_sn", pushWxSimOrder.order_sn);
                pa.Add("@memberNo", pushWxSimOrder.member_no);
                pa.Add("@customer_name", pushWxSimOrder.customer_name);
                pa.Add("@customer_tel", pushWxSimOrder.customer_tel);
                pa.Add("@shipping_user", pushWxSimOrder.shipping_user);
                pa.Add("@province", pushWxSimOrder.province);
                pa.Add("@city", pushWxSimOrder.city);
                pa.Add("@district", pushWxSimOrder.district);
                pa.Add("@address", pushWxSimOrder.address);
                pa.Add("@payment_method", pushWxSimOrder.payment_method);//支付方式：1现金，2余额(储值卡)，3网银，4支付宝，5微信,6积分,7思迅pay
                pa.Add("@order_money", pushWxSimOrder.order_money);
                pa.Add("@district_money", pushWxSimOrder.district_money);
                pa.Add("@shipping_money", pushWxSimOrder.shipping_money);
                pa.Add("@payment_money", pushWxSimOrder.payment_money);
                pa.Add("@order_point", pushWxSimOrder.order_point);
                pa.Add("@created", pushWxSimOrder.created);
                pa.Add("@pay_time", pushWxSimOrder.pay_time);
                pa.Add("@spu_id", pushWxSimOrder.spu_id);
                pa.Add("@sku_id", pushWxSimOrder.sku_id);
                pa.Add("@product_cnt", pushWxSimOrder.product_cnt);
                pa.Add("@product_price", pushWxSimOrder.product_price);
                pa.Add("@product_point", pushWxSimOrder.product_point);
                pa.Add("@product_snapshot", pushWxSimOrder.product_snapshot);
                pa.Add("@remark", pushWxSimOrder.remark);
                pa.Add("@out_tradeno", pushWxSimOrder.out_trade_no);
                // Both values start empty, so if the procedure returns no row, retcode stays ""
                // and the method reports success.
                string retcode = "";
                string retmess = "";
                using (var reader = Conn.ExecuteReader($"pr_wct_push_wx_sim_order", pa, null, null, CommandType.StoredProcedure))
                {
                // Each row overwrites the pair, so only the last row's first two columns count.
                // GetString expects both to be string columns, so a null or non-string value
                // throws and ends in the catch block.
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();
                }
                ClientLogger.Info($"pr_wct_push_wx_sim_order retcode:{retcode}" + " retmess:" + retmess + "");
                // Only the exact value "N" counts as failure; any other code, including an empty
                // one, gives State true with no message or data.
                if (retcode == "N")
                {
                    // The failure result carries the code in Data as well as the message in Msg.
                    return new APIResult { State = false, Msg = retmess, Data = retcode };
                }
                else
                {
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                // Errors from the connection, the reader or the order's properties end here, so
                // the caller gets State false with the exception text instead of an exception.
                ClientLogger.Error("pr_wct_push_wx_sim_order", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 查询订单明细
        /// </summary>
        /// <param name="order_sn"></param>
        /// <returns></returns>
        public APIResult GetOrderDetail(string order_sn)
        {
            try
            {
                var pa = new DynamicParameters();
                pa.Add("order_sn", order_sn);
                // FirstOrDefault keeps only the first row mapped to WxSimMiddleOrder, so Data is
                // null when no order matches, and State is still true.
                var data = Conn.Query<WxSimMiddleOrder>($"pr_wct_query_wx_sim_order", pa, null, true, null, CommandType.StoredProcedure).FirstOrDefault();
                return new APIResult { State = true, Data = data };
            }
            catch (Exception ex)
            {
                // Errors are logged with an empty message, so only the exception itself identifies
                // the source in the log.
                ClientLogger.Error("", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 查询用户的订单列表
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="begindata">查询开始时间</param>
        /// <param name="enddata">查询结束时间</param>
        /// <returns></returns>


        public APIResult GetOrders(string userid,DateTime? begindata,DateTime? enddata)
        {
            try
            {
                var pa = new DynamicParameters();
                pa.Add("userid", userid);
                // Null dates reach the procedure as database nulls; how an open range is treated
                // is decided there.
                pa.Add("begindata",begindata);
                pa.Add("enddata",enddata);
                // @franchiseesNo, taken from FracnchNo, is added only when Iscyms3 is set on the
                // current ClientContext; otherwise the procedure runs without it.
                if (ClientContext.Current.Iscyms3)
                {
                    pa.Add("@franchiseesNo", ClientContext.Current.FracnchNo);
                }
                // With buffered set to true, all mapped rows are read before returning, and Data
                // holds every one of them, which may be an empty sequence.
                var data = Conn.Query<WxSimMiddleOrder>($"pr_wct_query_wx_sim_orderList", pa, null, true, null, CommandType.StoredProcedure);
                return new APIResult { State = true, Data = data };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }


        /// <summary>
        /// 提交新订单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public APIResult SaveNewOrder(JFSCNewMiddleOrder order)
        {
            try
            {
                string IsDebug = ConfigurationManager.AppSettings["IsDebug"].ToStr("");
                if (IsDebug == "1")
                {
                    // The whole order is logged as JSON before the readable EXEC text.
                    ClientLogger.Info("orderJson:" + JsonConvert.SerializeObject(order));
                    // This text is for the log only; fixed values appear as written, with
                    // province, city and district empty and both times as getdate().
                    string txt = string.Format(@"EXEC dbo.pr_wct_push_wx_sim_order_master @order_sn = '{0}', -- varchar(50)
                            @memberNo = '{1}', -- varchar(20)
                            @customer_name = '{2}', -- varchar(50)
                            @customer_tel = '{3}', -- varchar(18)
                            @shipping_user = '{4}', -- varchar(50)
                            @ispickedup = '{5}', -- varchar(2)
                            @pickedupno = '{6}', -- varchar(50)
                            @province = '', -- varchar(10)
                            @city = '', -- varchar(18)
                            @district = '', -- varchar(18)
                            @address = '{7}', -- varchar(1000)
                            @payment_method = {8}, -- int
                            @order_money = 0, -- decimal
                            @district_money = 0, -- decimal
                            @shipping_money = {9}, -- decimal
                            @payment_money = {10}, -- decimal
                            @order_point = {11}, -- decimal
                            @created = getdate(), -- datetime
                            @pay_time = getdate(), -- datetime
                            @remark = '{12}', -- varchar(500)
                            @out_tradeno = '{13}', -- varchar(50)
                            @shipping_tel = '{14}', -- varchar(18)
                            @branchno = '{15}' -- varchar(4)
                        ", order.master.order_sn, order.master.memberno, order.master.customer_name
                        , order.master.customer_tel, order.address.ReceiptName, order.master.ispickedup == true ? "Y" : "N"
                        , order.master.picking_no, order.address.ReceiptName + "," + order.address.ReceiptPhone + "," + order.address.ReceiptAddress
                        , order.master.payment_method, order.master.shipping_money, order.master.payment_money
                        , order.master.order_point, order.master.remark, order.master.out_trade_no, order.address.ReceiptPhone, order.master.pickedup_branchno
                        );
                    ClientLogger.Info(txt);
                }
                var pa = new DynamicParameters();
                // The master row reads from both order.master and order.address, so a null in
                // either throws, and the call ends in the catch block.
                pa.Add("@order_sn", order.master.order_sn);
                pa.Add("@memberNo", order.master.memberno);
                pa.Add("@customer_name", order.master.customer_name);
                pa.Add("@customer_tel", order.master.customer_tel);
                pa.Add("@shipping_user", order.address.ReceiptName);
                // Only a value of true gives "Y"; anything else, including null if the property is
                // nullable, gives "N".
                pa.Add("@ispickedup", order.master.ispickedup == true ? "Y" : "N");
                pa.Add("@pickedupno", order.master.picking_no);
                // Province, city and district are sent empty, and order and discount money are
                // sent as zero. The receiver's phone goes separately in @shipping_tel.
                pa.Add("@province", "");
                pa.Add("@city", "");
                pa.Add("@district", "");
                pa.Add("@shipping_tel", order.address.ReceiptPhone);
                pa.Add("@address", order.address.ReceiptAddress);
                pa.Add("@payment_method", order.master.payment_method);
                pa.Add("@order_money", 0);
                pa.Add("@district_money", 0);
                pa.Add("@shipping_money", order.master.shipping_money);
                pa.Add("@payment_money", order.master.payment_money);
                pa.Add("@order_point", order.master.order_point);
                // Created and pay time both take the local clock at this call, not any time
                // carried by the order.
                pa.Add("@created", DateTime.Now);
                pa.Add("@pay_time", DateTime.Now);
                pa.Add("@remark", order.master.remark);
                pa.Add("@out_tradeno", order.master.out_trade_no);
                pa.Add("@branchno", order.master.pickedup_branchno);
                // Execute discards any rows the procedure returns, so the master call can only
                // fail by throwing.
                Conn.Execute($"pr_wct_push_wx_sim_order_master", pa, null, null, CommandType.StoredProcedure);
                // Makes one detail call per item in list order, each linked to the master by
                // order_sn. An empty list writes no details, and a null list throws.
                order.details.ForEach(p =>
                {
                    if (IsDebug == "1")
                    {
                    string txt = string.Format(@"EXEC dbo.pr_wct_push_wx_sim_order_detail @order_sn = '{0}', -- varchar(50)
                                    @created = getdate(), -- datetime
                                    @spu_id = '{1}', -- varchar(30)
                                    @sku_id = '', -- varchar(30)
                                    @product_cnt = {2}, -- int
                                    @product_price = {3}, -- decimal
                                    @product_point = {4}, -- decimal
                                    @product_snapshot = '{5}' -- varchar(5000)
                                ", order.master.order_sn, p.spucode, p.product_cnt, p.product_price, p.product_point, p.product_snapshot);
                        ClientLogger.Info(txt);
                    }
                    var data = new DynamicParameters();
                    data.Add("@order_sn", order.master.order_sn);
                    // Each detail gets its own DateTime.Now, so detail times can differ slightly
                    // from the master's.
                    data.Add("@created", DateTime.Now);
                    // The item's spucode is sent as spu_id, and sku_id is always empty.
                    data.Add("@spu_id", p.spucode);
                    data.Add("@sku_id", "");
                    data.Add("@product_cnt", p.product_cnt);
                    data.Add("@product_price", p.product_price);
                    data.Add("@product_point", p.product_point);
                    data.Add("@product_snapshot", p.product_snapshot);
                    Conn.Execute($"pr_wct_push_wx_sim_order_detail", data, null, null, CommandType.StoredProcedure);
                 });
                // This call runs only after the master and every detail have been written;
                // opertype is passed as the string "0".
                var pa2 = new DynamicParameters();
                pa2.Add("@order_sn", order.master.order_sn);
                pa2.Add("@opertype", "0");
                string retcode = "";
                string retmess = "";
                using (var reader = Conn.ExecuteReader($"pr_wct_push_wx_sim_order_prod", pa2, null, null, CommandType.StoredProcedure))
                {
                // The same reading rule as in CreateOrderNoPay applies: the last row's first two
                // string columns decide the outcome, and no row means success.
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();
                }
                ClientLogger.Info($"pr_wct_push_wx_sim_order_prod retcode '{order.master.order_sn}','0' retcode:{retcode}" + " retmess:" + retmess + "");
                if (retcode == "N")
                {
                    // On "N" the full order is logged as JSON together with the message, and only
                    // the message is returned, with no code in Data.
                    ClientLogger.Info("SaveNewOrder:" + JsonConvert.SerializeObject(order)+"MSG:"+ retmess);
                    return new APIResult { State = false, Msg = retmess };
                }
                else
                {
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                // The order is logged as JSON before the error, so the log shows what was being
                // saved when any of the three steps threw.
                ClientLogger.Info("SaveNewOrder:" + JsonConvert.SerializeObject(order));
                ClientLogger.Error("SaveNewOrder", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }
    }
}
