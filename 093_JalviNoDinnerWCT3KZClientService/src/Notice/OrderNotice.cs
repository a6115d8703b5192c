/*
 * Reports orders to the platform's settle-notice endpoint with one POST per pending notice.
 * WorkOnce takes the notices from IOrderClientService and raises each notice's attempt counter.
 * For notices of type "1" it rebuilds the bill from the local dish lines and their memos into a
 * KeZhiOrderPushBody, with amounts in cents. It then posts the notice and writes the outcome back
 * through KZOrderNoticesUpdateState: "1" on a "200" reply, "0" otherwise.
 */
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService.ServiceContainer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalviNo.Dinner.WCT3.KZClientService.Notice
{
    /// <summary>
    /// 已结帐的订单状态推送
    /// </summary>
    public class OrderNotice
    {
        /// <summary>
        /// Resolved once when the class is first used, then shared by every run.
        /// </summary>
        static IOrderClientService service = ClientServiceContainer.Instance.GetService<IOrderClientService>();

        //接口地址
        public static string URL => ClientContext.Current.KZAPIUrl3 + "kzPlatformOrder/orderManageCtrl/orderSettleNotice";

        /// <summary>
        /// 一次性工作
        /// </summary>
        public static void WorkOnce()
        {
            var notices = service.GetKZOrderNotices();

            notices.ForEach(notice =>
            {
                //更新结账通知次数
                service.KZOrderNoticesUpdateCnt(notice.int_flowID);

                // The attempt counter was raised before any work, so a notice that fails while its
                // body is built still has this attempt counted.
                KZOrderNotice result = new KZOrderNotice();
                result.fOrderNum = notice.vch_fOrderNum;
                result.fTableCode = notice.vch_fTableCode;
                result.fNoticeType = notice.vch_fOrderState;

                KeZhiOrderPushBody body = new KeZhiOrderPushBody();
                body.fOrderSubList = new List<KeZhiOrderSubItem>();
                // The external order number keeps the full bill number; the shortening below only
                // affects the local lookups.
                body.fExtOrderNumber = notice.vch_billno;
                body.fOrderNumber = notice.vch_fOrderNum;

                // A bill number longer than 14 characters loses its first four characters before
                // the queries, so an 18-character number becomes its last 14. The change is
                // written onto the notice object itself.
                if(notice.vch_billno.Length > 14)
                {
                    notice.vch_billno = notice.vch_billno.Substring(4);
                }
                // Only notice type "1" carries dish detail; other types are posted with an empty
                // fOrderSubList and no fTableInfo.
                if (result.fNoticeType == "1")
                {
                    // Looks up the bill's dish lines by the shortened bill number, the table code
                    // and the pay number.
                    var list = service.QueryBillOrderDish(notice.vch_billno, notice.vch_fTableCode, notice.vch_payno).Data as List<ReturnOrderDetailInfo>;

                    // With no dish lines the body stays empty, even for type "1".
                    if (list.Count > 0)
                    {
                        body.fTableInfo = new KeZhiTableInfo();

                        var first = list.FirstOrDefault();
                        // Memos are fetched once per bill, using the first line's bill and table
                        // numbers, and are matched to each dish line below by int_id.
                        var result2 = service.GetOrderMemo(first.ch_billno, first.ch_tableno);
                        var memos = result2.Data as List<ReturnOrderMemo>;

                        // All table details are taken from the first dish line.
                        body.fTableInfo.fTableId = first.ch_tableno.Trim();
                        body.fTableInfo.fTableName = first.ch_tablename;
                        body.fTableInfo.fTablePeopleCount = first.int_person;
                        body.fTableInfo.fOpenTableTime = first.kd_date;
                        body.fTableInfo.fBz = (first.vch_billmemo == null) ? "" : first.vch_billmemo.Trim();
                        body.fTableInfo.fOrderNumber = first.kzorderno;

                        // Money is rounded to two decimals, with halves away from zero, and then
                        // scaled to cents: a total of 3.456 becomes 3.46 and is sent as 346.
                        body.fOrderMoney = Convert.ToInt32(Math.Round(list.Sum(item => item.num_amt), 2, MidpointRounding.AwayFromZero) * 100);
                        body.fServiceFee =  (int)(Math.Round(first.fServiceFee, 2, MidpointRounding.AwayFromZero) * 100);

                        list.ForEach(p =>
                        {
                            KeZhiOrderSubItem model = new KeZhiOrderSubItem();
                            model.fOrderNumber = first.kzorderno;
                            // Each sub-item is keyed by the platform's line flow id, while fPOSId
                            // carries the local line id.
                            model.fOrderSubNum = p.kz_flowid;
                            model.fGoodsName = p.ch_dishname.Trim();
                            model.fGoodsNum = p.ch_dishno.Trim();
                            model.fPOSId = p.int_flowid.ToString();
                            model.fTicketSplitMoney = Convert.ToInt32(Math.Round(p.fTicketSplitMoney, 2, MidpointRounding.AwayFromZero) * 100);
                            model.fTicketSplitMoneyOfPos = Convert.ToInt32(Math.Round(p.fTicketSplitMoneyOfPos, 2, MidpointRounding.AwayFromZero) * 100);
                            model.fGoodsCount = p.num_num;//菜品数量

                            // Unit price in cents, rounded like the order total; fGoodsOriPrice
                            // below carries the original price the same way.
                            model.fGoodsPrice = Convert.ToInt32(Math.Round(p.num_price2, 2, MidpointRounding.AwayFromZero) * 100);
                            // This is the per-unit add-on in cents. The rounded add-on total is
                            // divided by the quantity before multiplying by 100. For example,
                            // 10.00 over 3 gives 333.33, sent as 333. A zero quantity gives 0.
                            model.fGoodsAddPrice = p.num_num == 0 ? 0 : Convert.ToInt32(Math.Round(p.num_price_add, 2, MidpointRounding.AwayFromZero) / p.num_num * 100);//菜品做法金额，口味金额
                            model.fGoodsType = 4;
                            model.fSizeName = (p.vch_spec == null) ? "" : p.vch_spec.Trim();

                            model.fGoodsCls = p.ch_typeno.Trim();//菜品分类代码
                            model.fGoodsClsName = p.vch_typename.Trim();//菜品分类名称

                            model.fCookList = new List<KeZhiCookItem>();
                            // A trimmed "Y", in either case, marks the line as a gift and is sent
                            // as "1"; any other flag gives "0".
                            model.fIsPostGift = p.ch_presentflag.Trim().ToUpper() == "Y" ? "1" : "0";
                            model.fOtherMoney = Convert.ToInt32(Math.Round(p.num_price_add_tmp, 2, MidpointRounding.AwayFromZero) * 100);  //非口味加料加价做法金额
                            model.fGoodsOriPrice = Convert.ToInt32(Math.Round(p.num_price_org, 2, MidpointRounding.AwayFromZero) * 100); //原价
                            //合并信息
                            memos
                                .Where(item => item.int_id == p.int_id)
                                .ToList()
                                .ForEach(item =>
                                {
                                    // Each matching memo becomes a cook item on this dish line;
                                    // its fOrderNumber is the dish line's platform flow id, not
                                    // the order number.
                                    KeZhiCookItem cook = new KeZhiCookItem();
                                    cook.fOrderNumber = p.kz_flowid;
                                    cook.fCookCode = item.memo_no;
                                    cook.fCookName = item.memo_name;
                                    // Convert.ToInt32 rounds the two-decimal count to a whole
                                    // number with halves going to even, so 2.5 is sent as 2 and
                                    // 3.5 as 4.
                                    cook.fCookCount = Convert.ToInt32(Math.Round(item.memo_num, 2, MidpointRounding.AwayFromZero));
                                    // Memo price in cents, rounded the same way as the dish
                                    // amounts.
                                    cook.fPrice = Convert.ToInt32(Math.Round(item.memo_price, 2, MidpointRounding.AwayFromZero) * 100);
                                    model.fCookList.Add(cook);
                                });

                            body.fOrderSubList.Add(model);
                        });

                    }
                }

                if (notices.Count > 0)
                {
                    // The body is attached to the notice before serializing, even when it is still
                    // empty.
                    result.resultBody = body;

                    string str_body = Newtonsoft.Json.JsonConvert.SerializeObject(result);
                    ClientLogger.Info(string.Format("结算订单回传--url:{0}||data:{1}", URL, str_body));

                    // One POST per notice; a failed reply here does not keep the loop from moving
                    // on to the next notice.
                    KeZhiResult ret = KZRequest.Instance.Post<KeZhiResult>(URL, str_body);

                    ClientLogger.Info(string.Format("结算订单回传result :{0}", ret == null ? "Null" : Newtonsoft.Json.JsonConvert.SerializeObject(ret)));
                    if (ret == null || ret.resultCode != "200")
                    {
                        ClientLogger.Error(string.Format("url:{0}||data:{1}", URL, str_body));
                    }
                    // The state is "1" only for a "200" reply, otherwise "0". The message is the
                    // server's resultMsg, or a fixed cannot-connect text when there is no reply or
                    // no message.
                    service.KZOrderNoticesUpdateState(notice.int_flowID, ret == null ? "0" :  ret.resultCode == "200" ? "1" : "0", ret == null || ret.resultMsg == null ? "无法连接到远程服务器" : ret.resultMsg);
                }

            });
        }
    }
}
