/*
 * Builds the row list that describes one dine-in bill, looked up by bill number and table, and
 * returns it in an APIResult. The steps run in order: confirm the bill has dishes, optionally read
 * table-opening data, load the temporary order, apply either member discounts or marketing
 * discounts, convert it to a master order and run the checkout calculation. It then emits a
 * promotion row and one row per dish, merging refund rows into their parent dishes at checkout. At
 * checkout it also adds summary rows and saves a task file holding the discounted order and the
 * _CurUseVipDishTicketModel field, which is cleared at the start of each call. Any failure returns
 * State false with a single "N" row or the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using JalviNo.Dinner.WCT3.ClientService.Services;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using EVMETOR.Middleware;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using System.Data;
using EVMETOR.Core.Utils;
using EVMETOR.Client.Common.KitchenPrintClass;
using EVMETOR.Core;
using EVMETOR.Client.Common.Business;
using Newtonsoft.Json;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Models.BaseData;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : BaseService, IOrderClientService
    {
        /// <summary>
        /// 根据单号和类型获取订单信息
        /// </summary>
        /// <param name="billno">单号</param>
        /// <param name="kind">操作类型</param>
        /// <param name="tableno">桌台号</param>
        /// <param name="member">会员信息</param>
        public APIResult ReturnOrder(string billno, string kind, string tableno, MemberInfo member, string tableMemo = "", bool isShowYH = false, string dinner_first_payno = "")
        {
            // The stopwatch is stopped, logged and restarted after each stage, so each logged time
            // covers only the stage since the previous restart, not the whole call.
            System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
            stopw.Start();
            // This per-instance field is written into the checkout task file near the end of this
            // method; clearing it here means only a value set during this call can reach that
            // file.
            this._CurUseVipDishTicketModel = null;
            Logger.WriteWCT3Log(string.Format("[#003]OrderClientServiceForWCT--ReturnOrder: 查询线下订单billno:{0}  kind:{1} tableno:{2} member:{3} isShowYH（结账时为true）:{4} payNo: {5}", billno, kind, tableno, member == null ? "无" : member.memberNo, isShowYH, dinner_first_payno));
            if (member != null)
            {
                Logger.WriteWCT3Log(string.Format("[#004]OrderClientServiceForWCT--ReturnOrder: member json--{0}", JsonConvert.SerializeObject(member)));
            }
            // The result starts as failed and is switched to true only after every stage has
            // finished, so any early return or caught exception leaves it false.
            APIResult result = new APIResult()
            {
                State = false
            };
            var opermodel = GetWct3Operator();
            string nowTime;
            // Default time used as kd_date on header rows (ch_type "1"); the self-service branch
            // below replaces it with the table's opening time.
            nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            stopw.Stop();
            Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-001 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
            stopw.Restart();
            // The helper is used only for the two direct SQL queries below and is disposed when
            // the using block ends, after the result is built.
            using (PGSqlHelper helper = new PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                // The required-dish list is loaded once per call and checked against every dish
                // row later; a null list simply marks no dish as required.
                var must_list = CommonService.GetWct3MustDishList(ClientContext.Current.BranchNo);
                stopw.Stop();
                Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-002-1 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                stopw.Restart();
                // The `as` cast yields null if Data is not a ClientConfigModel; the ShopMode
                // checks below read this object directly.
                var sysConfig = GetConfig().Data as ClientConfigModel;
                stopw.Stop();
                Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-002-2 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                Logger.WriteWCT3Log("ReturnOrder GetConfig:" + JsonConvert.SerializeObject(sysConfig));
                stopw.Restart();
                // Rows collected for the response; on each early failure it holds exactly one "N"
                // row built from the same template.
                List<ReturnOrderDetailInfo> list = new List<ReturnOrderDetailInfo>();
                try
                {
                    // Existence check only: the query returns the constant 1 when at least one
                    // dish row exists for the bill.
                    string sql = @"SELECT 1 FROM selrofen_u_tmp_orderdish where ch_billno = @billno";

                    // ExecuteQueryAsSingle is converted with ToStr and an empty default, so "no
                    // row" becomes an empty string and fails this check; a null billno is sent as
                    // an empty string instead of DBNull.
                    if (string.IsNullOrEmpty(ObjectExtension.ToStr(helper.ExecuteQueryAsSingle(sql, CommandType.Text, new Npgsql.NpgsqlParameter("@billno", billno ?? "")), "")))
                    {
                        result.State = false;
                        result.Msg = "未找到需要结账的账单，请确认是否已经结账!";
                        // Failure row template: issuccess "N", ch_type "1", all amounts zero and
                        // the message copied into ret_message, so the caller can read the error
                        // from the row list as well as from Msg.
                        list.Add(new ReturnOrderDetailInfo
                        {
                            ch_billno = billno,
                            issuccess = "N",
                            ret_message = result.Msg,
                            ch_tableno = tableno,
                            num_num = 0, //沽清数量,暂时为0
                            num_price = 0, //价格
                            num_price_add = 0, //做法加价
                            int_discount = 0, //折扣
                            num_amt = 0, //总价
                            num_amt_org = 0, //原价金额
                            dishmemo = "", //备注
                            int_person = 0, //人数
                            vch_billmemo = "", //账单备注
                            ch_type = "1", //1为开台信息,2为点菜信息
                            kd_date = nowTime, //开单时间
                            ch_dishno = "",
                            ch_dishname = "", //菜品名称
                            ch_seriesno = "",
                            vch_seriesname = "", //菜品系列
                            vch_spec = "", //规格名称
                            ch_typeno = "",
                            vch_typename = "", //菜品类型
                        });
                        result.Data = list;
                        return result;
                    }

                    // Defaults used by every success row: one guest and no bill memo, unless the
                    // self-service mode branch below reads real values from the table record.
                    int int_person = 1;
                    string vch_billmemo = string.Empty;
                    //自助正餐增加返回开台人数和备注参数 2018-08-29
                    if (sysConfig.ShopMode == "1" && sysConfig.ScanCodePayWay == "2")
                    {
                        // Only this mode combination (ShopMode "1" with ScanCodePayWay "2") reads
                        // the opening record; bill and table must both match, and only the first
                        // match is used.
                        sql = @"  Select  int_person, vch_memo, dt_operdate
	                                            from selrofen_u_tmp_table 
	                                            where ch_billno = @billno AND ch_tableno = @tableno limit 1";

                        // Null billno or tableno are passed as empty strings, which will normally
                        // find no row and take the failure path below.
                        var temp_tbl = helper.ExecuteQueryAsDataTable(sql, CommandType.Text, new Npgsql.NpgsqlParameter("@billno", billno ?? ""), new Npgsql.NpgsqlParameter("@tableno", tableno ?? ""));

                        // A missing opening record is treated as fatal in this mode, even though
                        // the bill has dishes.
                        if (temp_tbl == null || temp_tbl.Rows.Count == 0)
                        {
                            result.State = false;
                            result.Msg = "未找到开台信息!";
                            list.Add(new ReturnOrderDetailInfo
                            {
                                ch_billno = billno,
                                issuccess = "N",
                                ret_message = "错误：" + result.Msg,
                                ch_tableno = tableno,
                                num_num = 0, //沽清数量,暂时为0
                                num_price = 0, //价格
                                num_price_add = 0, //做法加价
                                int_discount = 0, //折扣
                                num_amt = 0, //总价
                                num_amt_org = 0, //原价金额
                                dishmemo = "", //备注
                                int_person = 0, //人数
                                vch_billmemo = "", //账单备注
                                ch_type = "1", //1为开台信息,2为点菜信息
                                kd_date = nowTime, //开单时间
                                ch_dishno = "",
                                ch_dishname = "", //菜品名称
                                ch_seriesno = "",
                                vch_seriesname = "", //菜品系列
                                vch_spec = "", //规格名称
                                ch_typeno = "",
                                vch_typename = "", //菜品类型
                            });
                            result.Data = list;
                            return result;
                        }

                        // TryInt converts the stored guest count, and the memo becomes
                        // vch_billmemo on every dish row.
                        int_person = temp_tbl.Rows[0]["int_person"].TryInt();
                        vch_billmemo = temp_tbl.Rows[0]["vch_memo"].ToStr();
                        // kd_date for header rows becomes the table's opening time rather than the
                        // call time; an unparsable value throws here and ends in the outer catch
                        // with State false.
                        nowTime = DateTime.Parse(temp_tbl.Rows[0]["dt_operdate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                        Logger.WriteWCT3Log("ReturnOrder 开单时间：" + nowTime);
                    }
                    stopw.Stop();
                    Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-003 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                    stopw.Restart();
                    // The table model carries the call's time and tableMemo; dinner_first_payno is
                    // passed through unchanged to the temp-order lookup.
                    OrderTempMasterModel ordertmp = GetOrderTempMasterByBillNo_WCT3(new DiningTableModel
                    {
                        Tableno = tableno,
                        Billno = billno,
                        Opertime = DateTime.Now,
                        Memo = tableMemo
                    }, dinner_first_payno);
                    stopw.Stop();
                    Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-004 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                    stopw.Restart();
                    // A null temp order means no dish data could be assembled, so the call fails
                    // before any discount or checkout work.
                    if (ordertmp == null)
                    {
                        result.State = false;
                        result.Msg = "未找到相应的订单点菜信息!";
                        list.Add(new ReturnOrderDetailInfo
                        {
                            ch_billno = billno,
                            issuccess = "N",
                            ret_message = "错误：" + result.Msg,
                            ch_tableno = tableno,
                            num_num = 0, //沽清数量,暂时为0
                            num_price = 0, //价格
                            num_price_add = 0, //做法加价
                            int_discount = 0, //折扣
                            num_amt = 0, //总价
                            num_amt_org = 0, //原价金额
                            dishmemo = "", //备注
                            int_person = 0, //人数
                            vch_billmemo = "", //账单备注
                            ch_type = "1", //1为开台信息,2为点菜信息
                            kd_date = nowTime, //开单时间
                            ch_dishno = "",
                            ch_dishname = "", //菜品名称
                            ch_seriesno = "",
                            vch_seriesname = "", //菜品系列
                            vch_spec = "", //规格名称
                            ch_typeno = "",
                            vch_typename = "", //菜品类型
                        });
                        result.Data = list;
                        return result;
                    }
                    // Stamps the current operator on the temp order before discounts are
                    // calculated.
                    ordertmp.OperID = opermodel.VchOperID;
                    //2020-01-14 start
                    //初始化会员信息以便计算会员折扣
                    VipMemberModel member_info = null;
                    
                    //2019-01-17 start
                    //基础数据
                    CheckoutMasterModel checkout = new CheckoutMasterModel()
                    {
                        OperID = opermodel.VchOperID,
                        DtOperdate = DateTime.Now,
                        Discount = 0,
                        Present = 0,
                        PayDiscount = 0,
                        State = "Y",
                        Computer = Computer.Instance.ComputerName,
                        PosNo = ClientConfig.Current.PosNo,
                        Gift = 0,
                        Giftflag = "N",
                        Upflag = "N",
                        DtDate = ClientConfig.Current.CurrentSettime,
                        IsExitChcekout = false
                    };
                    
                    // Members are looked up only when a non-empty member number is given; the
                    // first record from GetMultMember is used, and an empty or null list leaves
                    // member_info null so the non-member discount path runs.
                    if (member != null && !string.IsNullOrEmpty(member.memberNo))
                    {
                        var members = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress).GetMultMember(member.memberNo, ClientConfig.Current.OwnerBranch.ChBranchno, true);

                        if (members != null && members.Count > 0)
                        {
                            member_info = members[0];
                        }
                    }

                    stopw.Stop();
                    Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-005 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                    stopw.Restart();
                    // Member discounts and marketing discounts are mutually exclusive here: a
                    // resolved member takes this branch, everyone else goes to
                    // InitUseMarketingDisProject.
                    if (member_info !=null)
                    {
                        string vch_memo1 = string.Empty;
                        // ordertmp is passed by ref, so the call may replace the instance used
                        // from here on; the memo text returned in vch_memo1 is not used.
                        this.CalcMemberDiscount(member_info, ref ordertmp,ref vch_memo1);
                        //为明细赋会员号码
                        ordertmp.Tables.ToList().ForEach(t => {
                            t.OrderDishes.ToList().ForEach(d => {
                                d.VchMemberno = member_info.Memberno;
                            });
                        });
                        stopw.Stop();
                        Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-006-1 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                        stopw.Restart();
                    }
                    else
                    {
                        // Non-member path: marketing discount projects are applied to the temp
                        // order, using the checkout record and operator id built above.
                        this.InitUseMarketingDisProject(ordertmp, checkout, opermodel.VchOperID);
                        stopw.Stop();
                        Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-006-2 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                        stopw.Restart();
                    }
                    
                    //2020-01-14 end
                    var order = Wct3BusinessService.OrderTmpTOMaster(ordertmp);
                    stopw.Stop();
                    Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-007 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                    stopw.Restart();
                    if (member_info != null)
                    {
                        // The member is attached to checkout before Calcuate runs, and later the
                        // ticket-limit row is shown only when this is set.
                        checkout.VipMember = member_info;
                    }
                    // The same cashier settings feed both the checkout calculation and the
                    // wipe-zero calculation further down.
                    var setting = SysSettingModel.CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
                    // A copy is filtered rather than the order itself, so IsTikTokDish dishes are
                    // left out of the checkout totals but still appear as dish rows (with num_amt
                    // 0); only the first table's dishes are filtered.
                    OrderMasterModel _order = ClientConfig.Current.CloneSingle<OrderMasterModel>(order);
                    _order.Tables[0].OrderDishes = _order.Tables[0].OrderDishes.Where(d => d.IsTikTokDish == false).ToList(); ;
                    checkout.Calcuate(_order, setting, "ZU");//2019-01-10 正餐固定收银员代码
                    //正餐场景下增加守菜功能 start
                    var disCout = "";
                    PromotionProModel promotionPdt = null;
                    // The promotion amount is calculated on the unfiltered order, and the ref
                    // arguments return the promotion's display name and product; e.g. row_price
                    // 12.5 yields an "MMCX" row with num_amt -12.5 and num_price set to the
                    // promotion product's Amount, or 0 if none.
                    decimal row_price = Wct3BusinessService.CalcPromotionAmt(order, checkout, ref disCout, ref promotionPdt, 0m);
                    if (row_price > 0)
                    {//增加优惠项目
                        list.Add(new ReturnOrderDetailInfo
                        {
                            ch_billno = billno,
                            issuccess = "Y", //Y为成功,N失败
                            ret_message = "OK",
                            ch_tableno = tableno,
                            num_num = 0, //沽清数量,暂时为0
                            num_price = promotionPdt == null ? 0 : promotionPdt.Amount, //价格
                            num_price_add = 0, //做法加价
                            int_discount = 0, //折扣
                            num_amt = -1 * row_price, //总价
                            num_amt_org = 0, //原价金额
                            dishmemo = "", //备注
                            int_person = int_person, //人数
                            vch_billmemo = "", //账单备注
                            ch_type = "1", //1为开台信息,2为点菜信息
                            kd_date = nowTime, //开单时间
                            ch_dishno = "MMCX",
                            ch_dishname = disCout, //菜品名称
                            ch_seriesno = "",
                            vch_seriesname = "", //菜品系列
                            vch_spec = "", //规格名称
                            ch_typeno = "",
                            vch_typename = "", //菜品类型
                        });
                    }
                    stopw.Stop();
                    Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-008 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                    stopw.Restart();
                    // In ShopMode "1" a service-charge dish may be added at checkout; in any other
                    // mode the checkout's service amount is zeroed before the wipe-zero
                    // calculation below.
                    if (sysConfig.ShopMode == "1")
                    {
                        // The service dish is added only at checkout (isShowYH), only when the
                        // checkout produced a positive service amount and the first table has a
                        // service dish model.
                        if (isShowYH && checkout.ServiceAmt > 0 && order.Tables[0].ServiceDishModel != null)
                        {
                            var _service = order.Tables[0].ServiceDishModel;
                            if (_service != null)
                            {
                                // The service dish is skipped when a dish coded "DIS0009" is
                                // already in the first table's list.
                                if (!order.Tables[0].OrderDishes.ToList().Exists(x => x.ChDishno == "DIS0009"))
                                {
                                    // The new dish gets the next IntId after the current maximum
                                    // (ids 1, 2, 5 give 6), quantity 1, and the checkout service
                                    // amount in every price field, so it is emitted as a normal
                                    // dish row below.
                                    order.Tables[0].OrderDishes.Add(new OrderDishModel()
                                    {
                                        ChDishno = _service.ChDishno.Trim(),
                                        ChDishName = _service.VchDishname,
                                        Dish = _service,
                                        ChTableno = order.Tables[0].TableNo,
                                        TableName = order.Tables[0].TableName,
                                        IntId = order.Tables[0].OrderDishes.Max(x=>x.IntId) + 1,
                                        DtOperdate = DateTime.Now,
                                        NumNum = 1m,
                                        ChSuitflag = "N",
                                        NumPrice = checkout.ServiceAmt,
                                        NumPriceOrg = checkout.ServiceAmt,
                                        NumPriceOrg1 = checkout.ServiceAmt,
                                        NumMPrice = checkout.ServiceAmt
                                    });
                                }
                            }
                        }
                    }
                    else
                    {
                        checkout.ServiceAmt = 0;
                    }
                    // Running total of per-dish discount plus member-price saving over all dish
                    // rows; it is only output as the MEMPRICE row when a member was resolved.
                    decimal yh_amt = 0;
                    // The JSON round trip builds new dish objects, so the refund merging below
                    // edits copies and leaves order and ordertmp (saved in the task file)
                    // unchanged.
                    var order_detail_set = JsonConvert.DeserializeObject<List<OrderDishModel>>(JsonConvert.SerializeObject(order.Tables[0].OrderDishes));
                    //结账时检测是否存在退项数据
                    if (isShowYH && sysConfig.ShopMode == "1")
                    {
                        Logger.WriteWCT3Log("#600 正餐结账：检测当前餐桌是否存在退项记录！");
                        // A refund row is one with negative Qty that points to a parent through a
                        // positive RefundParentIntId; rows with negative Qty and no parent id are
                        // kept as ordinary rows.
                        var refund_list = order_detail_set.Where(d => d.Qty < 0 && d.RefundParentIntId.HasValue && d.RefundParentIntId.Value > 0);
                        if (refund_list != null && refund_list.Count() > 0)
                        {
                            Logger.WriteWCT3Log("#601 正餐结账：退项数据：" + JsonConvert.SerializeObject(refund_list));
                            var refund_error = "";
                            foreach (var refund_item in refund_list)
                            {
                                // The parent is matched by IntId within the same copied list; a
                                // missing parent records an error and continues, so all failing
                                // dishes are reported together.
                                var parent_dish = order_detail_set.FirstOrDefault(d => d.IntId == refund_item.RefundParentIntId);
                                if (parent_dish == null)
                                {
                                    refund_error += string.Format("菜品【{0}】的结账信息获取失败；\r\n", refund_item.DishNameAndSpec);
                                    continue;
                                }
                                // The parent takes the refund's operation time, and the refund's
                                // NumBack and NumNum are added to the parent's values with
                                // whatever signs they carry, so the parent row alone reflects the
                                // net quantity.
                                parent_dish.DtOperdate = refund_item.DtOperdate;
                                parent_dish.NumBack += refund_item.NumBack;
                                parent_dish.NumNum += refund_item.NumNum;
                                //合并退项的做法数量
                                if (refund_item.Memo != null && refund_item.Memo.Count > 0)
                                {
                                    foreach (var refund_memo_item in refund_item.Memo)
                                    {
                                        // Refund cooking-method entries merge into the parent's
                                        // entry with the same IntPmId and print text; entries with
                                        // no match are not carried over.
                                        var parent_memo = parent_dish.Memo.FirstOrDefault(m => m.IntPmId == refund_memo_item.IntPmId && m.VchPrintMemo == refund_memo_item.VchPrintMemo);
                                        if (parent_memo != null)
                                        {
                                            parent_memo.NumNum += refund_memo_item.NumNum;
                                            parent_memo.NumBack += refund_memo_item.NumBack;
                                        }
                                    }
                                }
                            }

                            // Any unmatched parent fails the whole call; the list is cleared first
                            // so the promotion row added earlier is not returned alongside the
                            // error row.
                            if (!string.IsNullOrWhiteSpace(refund_error))
                            {
                                Logger.WriteWCT3Log("#602 正餐结账：退项编辑失败！原因：" + refund_error);
                                result.State = false;
                                result.Msg = refund_error;
                                list.Clear();
                                list.Add(new ReturnOrderDetailInfo
                                {
                                    ch_billno = billno,
                                    issuccess = "N",
                                    ret_message = result.Msg,
                                    ch_tableno = tableno,
                                    num_num = 0, //沽清数量,暂时为0
                                    num_price = 0, //价格
                                    num_price_add = 0, //做法加价
                                    int_discount = 0, //折扣
                                    num_amt = 0, //总价
                                    num_amt_org = 0, //原价金额
                                    dishmemo = "", //备注
                                    int_person = 0, //人数
                                    vch_billmemo = "", //账单备注
                                    ch_type = "1", //1为开台信息,2为点菜信息
                                    kd_date = nowTime, //开单时间
                                    ch_dishno = "",
                                    ch_dishname = "", //菜品名称
                                    ch_seriesno = "",
                                    vch_seriesname = "", //菜品系列
                                    vch_spec = "", //规格名称
                                    ch_typeno = "",
                                    vch_typename = "", //菜品类型
                                });
                                result.Data = list;
                                return result;
                            }

                            // Drops exactly the refund rows that were merged above, so their
                            // quantities are not counted a second time in the dish rows.
                            order_detail_set = order_detail_set.Where(d => d.Qty >= 0 || (d.Qty < 0 && (!d.RefundParentIntId.HasValue || d.RefundParentIntId.Value <= 0))).ToList();
                            Logger.WriteWCT3Log("#603 正餐结账：退项编辑成功！Data:" + JsonConvert.SerializeObject(order_detail_set));
                        }
                    }
                    Logger.WriteWCT3Log("#604 编辑返回的菜品数据！");
                    // Each remaining dish becomes one ch_type "2" row; its values are read from
                    // the copied, refund-merged list.
                    foreach (var item in order_detail_set)
                    {
                        string dishTime = item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss");

                        // Original-price amount is the net quantity times NumPriceOrg: 3 ordered,
                        // 1 returned at 20 gives 40; set-meal items (ChSuitflag "Y", any case) are
                        // forced to 0.
                        decimal dc = (item.NumNum - item.NumBack) * Convert.ToDecimal(item.NumPriceOrg);

                        if (!string.IsNullOrWhiteSpace(item.ChSuitflag) && item.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        {
                            dc = 0;
                        }
                      
                        // Accumulated for every dish, including gifted and set-meal items; only
                        // the MEMPRICE row uses the total.
                        yh_amt += item.CalcuateDiscount() + item.CalcuateMemberPriceYHAmt();
                        string tik_no = "";
                        if (item.IsTikTokDish)
                        {
                            // For IsTikTokDish items the ticket number is the WirlessNo text with
                            // the "TikTokInfo:" prefix removed.
                            tik_no = item.WirlessNo.Replace("TikTokInfo:", "");
                        }

                        string meituanno = "";

                        if (item.IsMTTicketDish)
                        {
                            // For IsMTTicketDish items the code is the WirlessNo text with the
                            // "MT_WCT:" prefix removed.
                            meituanno = item.WirlessNo.Replace("MT_WCT:", "");
                        }

                        // num_amt is (net qty times NumPrice plus NumPriceAdd) times IntDiscount
                        // percent, with NumPriceAdd added once, not per unit: qty 3, back 1, price
                        // 20, add 2, discount 90 gives 42 times 0.9 = 37.8. Gifted dishes get
                        // num_price 0, num_amt 0, a present_amt of net qty times price, a "[赠]"
                        // name prefix and disfav "0"; IsTikTokDish dishes also get num_amt 0.
                        ReturnOrderDetailInfo order_detail = new ReturnOrderDetailInfo
                        {
                            ch_billno = billno,
                            issuccess = "Y", //Y为成功,N失败
                            ret_message = "OK",
                            ch_tableno = tableno,
                            int_id = item.IntId,
                            num_num = item.NumNum - item.NumBack, //数量
                            num_price = item.ChPresentflag.IsTrue() ? 0 : item.NumPrice, //价格
                            num_price_add = item.NumPriceAdd, //做法加价
                            int_discount = item.IntDiscount, //折扣
                            present_amt = item.ChPresentflag.IsTrue() ? ((item.NumNum - item.NumBack) * item.NumPrice) : 0, //赠送金额
                            num_amt = item.IsTikTokDish || (item.ChPresentflag.IsTrue()) ? 0 : ((item.NumNum - item.NumBack) * item.NumPrice + item.NumPriceAdd) * item.IntDiscount * 0.01m, //总价
                            num_amt_org = dc, //原价金额
                            dishmemo = "", //备注
                            int_person = int_person, //人数
                            vch_billmemo = vch_billmemo, //账单备注
                            ch_type = "2", //1为开台信息,2为点菜信息
                            kd_date = dishTime, //点菜时间
                            ch_dishno = item.ChDishno,
                            ch_dishname = string.Format("{0}{1}", item.ChPresentflag.IsTrue() ? "[赠]" : "", item.ChDishName), //菜品名称
                            ch_seriesno = item.Dish.ChSeriesno,
                            vch_seriesname = item.Dish.ChSeriesName, //菜品系列
                            vch_spec = item.VchSpec, //规格名称
                            ch_typeno = item.Dish.ChTypeno,
                            vch_typename = item.Dish.ChTypeName, //菜品类型
                            dytickets = tik_no,
                            meituancode = meituanno, //美团点菜券
                            disfav = item.ChPresentflag.IsTrue() ? "0" : "1",
                        };
                        // Print texts are joined with commas and the trailing comma trimmed, so
                        // two memos "A" and "B" give "A,B" and an empty memo list leaves "".
                        if (item.Memo != null)
                        {
                            foreach (OrderDishMemoModel memo in item.Memo)
                            {
                                order_detail.dishmemo += memo.VchPrintMemo + ",";
                            }
                            order_detail.dishmemo = order_detail.dishmemo.TrimEnd(',');
                        }
                        //后方做必选菜品判断
                        order_detail.dish_must = false;
                        // A dish is required when a required entry matches its dish code and spec,
                        // both trimmed, with a null spec treated as empty on either side.
                        if (must_list != null && must_list.FirstOrDefault(o => o.ChDishno.Trim() == item.ChDishno.Trim() && ((o.VchSpec ?? "").Trim() == (item.VchSpec ?? "").Trim())) != null)
                        {
                            order_detail.dish_must = true;
                        }

                        //20200917 正餐统计收银券总POS机动态券价格
                        if (item.Dish.TypeModel.DzqFlag != "N")
                        {
                            // Voucher-eligible amount: the row's num_amt as text unless the dish
                            // type's DzqFlag is exactly "N"; a null flag also counts as eligible.
                            order_detail.ticket_amt = order_detail.num_amt.ToString();
                        }
                        else
                        {
                            order_detail.ticket_amt = "0";
                        }
                        list.Add(order_detail); //将菜品信息添加到结果集
                    }
                    Logger.WriteWCT3Log("#605 编辑返回的菜品数据完成！");
                    stopw.Stop();
                    Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-009 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                    stopw.Restart();
                    // The remaining summary rows are added only at checkout (isShowYH); each uses
                    // ch_type "1" and a reserved ch_dishno so the caller can tell it apart from
                    // dish rows.
                    if (isShowYH)
                    {
                        //2019-02-12 start 读取会员卡单日可使用代金券的张数，并写入结果集中 ch_dishno = TICKETLIMIT
                        VipServerParameterModel limit_model = ServiceProxy.Create<IVipServerParameterService>(ClientConfig.Current.ServerAddress).GetSingleServerParameter("vip_ticketlimit");
                        int limit_num = 0;
                        if (limit_model != null)
                        {
                            // A missing parameter or a non-numeric value leaves the limit at 0,
                            // which suppresses the TICKETLIMIT row.
                            limit_num = limit_model.VchValue.TryInt();
                        }
                        if (limit_num > 0 && checkout.VipMember != null)
                        {
                            // Remaining count is the limit minus today's use, floored at zero:
                            // limit 3 with 1 used gives 2, with 5 used gives 0; the count is sent
                            // in num_amt.
                            int use_num = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress).GetTicketUseCnt(checkout.VipMember.Memberno);
                            list.Add(new ReturnOrderDetailInfo
                            {
                                ch_billno = billno,
                                issuccess = "Y", //Y为成功,N失败
                                ret_message = "OK",
                                ch_tableno = tableno,
                                num_num = 0, //沽清数量,暂时为0
                                num_price = 0, //价格
                                num_price_add = 0, //做法加价
                                int_discount = 0, //折扣
                                num_amt = (limit_num - use_num) < 0 ? 0 : limit_num - use_num, //总价
                                num_amt_org = 0, //原价金额
                                dishmemo = "", //备注
                                int_person = int_person, //人数
                                vch_billmemo = "", //账单备注
                                ch_type = "1", //1为开台信息,2为点菜信息
                                kd_date = nowTime, //开单时间
                                ch_dishno = "TICKETLIMIT",
                                ch_dishname = "会员单日可用券[剩余]", //菜品名称
                                ch_seriesno = "",
                                vch_seriesname = "", //菜品系列
                                vch_spec = "", //规格名称
                                ch_typeno = "",
                                vch_typename = "", //菜品类型
                            });
                        }
                        // The member saving is shown as a negative amount, e.g. yh_amt 15 gives
                        // num_amt -15; without a resolved member the accumulated value is
                        // discarded.
                        if (member_info != null)
                        {
                            list.Add(new ReturnOrderDetailInfo
                            {
                                ch_billno = billno,
                                issuccess = "Y", //Y为成功,N失败
                                ret_message = "OK",
                                ch_tableno = tableno,
                                num_num = 0, //沽清数量,暂时为0
                                num_price = 0, //价格
                                num_price_add = 0, //做法加价
                                int_discount = 0, //折扣
                                num_amt = -1m * yh_amt, //总价
                                num_amt_org = 0, //原价金额
                                dishmemo = "", //备注
                                int_person = int_person, //人数
                                vch_billmemo = "", //账单备注
                                ch_type = "1", //1为开台信息,2为点菜信息
                                kd_date = nowTime, //开单时间
                                ch_dishno = "MEMPRICE",
                                ch_dishname = "会员优惠金额", //菜品名称
                                ch_seriesno = "",
                                vch_seriesname = "", //菜品系列
                                vch_spec = "", //规格名称
                                ch_typeno = "",
                                vch_typename = "", //菜品类型
                            });
                        }
                        //2019-02-12 end
                        stopw.Stop();
                        Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-010 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                        stopw.Restart();
                    }
                    stopw.Stop();
                    Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-011 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                    stopw.Restart();
                    //2019-03-05 start，正餐实现抹零功能
                    decimal wl = checkout.CalcuateWipeZero(setting, "02");
                    if (setting.wct3_ml && wl != 0)
                    {
                        string vchml = string.Empty;
                        string vchzero = "";
                        int vchmlset = 0;
                        // MlType picks the label and the ch_seriesno code ("1", "2" or "3"); the
                        // sub-setting picks the number sent in vch_seriesname. Unknown MlType
                        // values fall to default, which repeats case "0".
                        switch (setting.MlType.ToString())
                        {
                            // MlSet 0, 1, 2 and 3 map to 1, 5, 2 and 3; any other MlSet keeps the
                            // initial 1.
                            case "0":
                                vchml = "抹零";
                                vchzero = "1";
                                vchmlset = 1;
                                if (setting.MlSet == 0)
                                {
                                    vchmlset = 1;
                                }
                                if (setting.MlSet == 1)
                                {
                                    vchmlset = 5;
                                }
                                if (setting.MlSet == 2)
                                {
                                    vchmlset = 2;
                                }
                                if (setting.MlSet == 3)
                                {
                                    vchmlset = 3;
                                }
                                break;
                            // FourHomesFive 0 to 3 map to 1 to 4; any other value keeps 1.
                            case "1":
                                vchml = "四舍五入";
                                vchzero = "2";
                                vchmlset = 1;
                                if (setting.FourHomesFive == 0)
                                {
                                    vchmlset = 1;
                                }
                                if (setting.FourHomesFive == 1)
                                {
                                    vchmlset = 2;
                                }
                                if (setting.FourHomesFive == 2)
                                {
                                    vchmlset = 3;
                                }
                                if (setting.FourHomesFive == 3)
                                {
                                    vchmlset = 4;
                                }
                                break;
                            // Fracion 0 to 3 map to 1 to 4; any other value keeps 1.
                            case "2":
                                vchml = "零头进位";
                                vchzero = "3";
                                vchmlset = 1;
                                if (setting.Fracion == 0)
                                {
                                    vchmlset = 1;
                                }
                                if (setting.Fracion == 1)
                                {
                                    vchmlset = 2;
                                }
                                if (setting.Fracion == 2)
                                {
                                    vchmlset = 3;
                                }
                                if (setting.Fracion == 3)
                                {
                                    vchmlset = 4;
                                }
                                break;
                            default:
                                vchml = "抹零";
                                vchzero = "1";
                                vchmlset = 1;
                                if (setting.MlSet == 0)
                                {
                                    vchmlset = 1;
                                }
                                if (setting.MlSet == 1)
                                {
                                    vchmlset = 5;
                                }
                                if (setting.MlSet == 2)
                                {
                                    vchmlset = 2;
                                }
                                if (setting.MlSet == 3)
                                {
                                    vchmlset = 3;
                                }
                                break;
                        }
                        // The MLJE row carries no amount (num_amt 0); the mode travels in
                        // ch_dishname, ch_seriesno and vch_seriesname as chosen above.
                        list.Add(new ReturnOrderDetailInfo
                        {
                            ch_billno = billno,
                            issuccess = "Y", //Y为成功,N失败
                            ret_message = "OK",
                            ch_tableno = tableno,
                            num_num = 0, //沽清数量,暂时为0
                            num_price = 0, //价格
                            num_price_add = 0, //做法加价
                            int_discount = 0, //折扣
                            num_amt = 0, //总价
                            num_amt_org = 0, //原价金额
                            dishmemo = "", //备注
                            int_person = int_person, //人数
                            vch_billmemo = "", //账单备注
                            ch_type = "1", //1为开台信息,2为点菜信息
                            kd_date = nowTime, //开单时间
                            ch_dishno = "MLJE",
                            ch_dishname = vchml, //菜品名称
                            ch_seriesno = vchzero,
                            vch_seriesname = vchmlset.ToString(), //菜品系列
                            vch_spec = "", //规格名称
                            ch_typeno = "",
                            vch_typename = "", //菜品类型

                        });
                    }
                    bool isBdOrder = false;//判断是否为口碑扫码点餐，如果为正餐并且支付方式为1则表示扫码点餐的订单，扫码点餐的订单需要传递支付单号，并且用支付单号当做订单号
                    if (sysConfig.ShopMode == "1" && sysConfig.ScanCodePayWay == "1")
                    {
                        isBdOrder = true;
                    }
                    try
                    {
                        //获取PayNo，前面传的payno参数是线下的订单号，当为扫码点餐的时候，需要给pos端上报支付单号
                        if (isShowYH && isBdOrder && !string.IsNullOrWhiteSpace(dinner_first_payno))
                        {
                            // Applied after all rows are built, so the pay number is stamped on
                            // dish rows and summary rows alike, but only at checkout, in this
                            // mode, and when a pay number was supplied.
                            list.ForEach(d => { d.payno = dinner_first_payno; });
                        }
                    }
                   catch(Exception ex)
                    {
                        // Failures while stamping the pay number are logged and swallowed, so they
                        // never make the call fail.
                        EVMETOR.Middleware.Logger.ErrorLog("WCT ReturnOrder GetPayNo 发生异常！", ex);
                    }

                    // Success is set only here, after every row has been added; Data is the full
                    // list including summary rows.
                    result.State = true;
                    result.Data = list;
                    //2019-02-26 start
                    if (result.State && isShowYH)
                    {
                        // The task file is named bill_table, e.g. "B001" and "T01" give
                        // "B001_T01"; in the pay-number mode with a pay number supplied, that
                        // number replaces the bill number.
                        string file_name = string.Format("{0}_{1}", billno, tableno);
                        if (isBdOrder && !string.IsNullOrWhiteSpace(dinner_first_payno))
                        {
                            file_name = string.Format("{0}_{1}", dinner_first_payno, tableno);
                        }
                        Logger.WriteWCT3Log("WCT ReturnOrder CreateWCT3OrderTask ：" + file_name);
                        // The task stores the discounted temp order, not the refund-merged copy,
                        // together with whatever voucher model was set during this call.
                        WCT3OrderTaskModel task = new WCT3OrderTaskModel()
                        {
                            OrderTempMaster = ordertmp,
                            DishTicketModel = _CurUseVipDishTicketModel,//大众优惠券
                        };
                        EvmetorFileAccess.CreateWCT3OrderTask(file_name, task);//结账时，保存正餐文件
                    }
                    //2019-02-26 end

                    stopw.Stop();
                    Logger.WriteWCT3Log(string.Format("ReturnOrder ### 耗时-012 ### 【{0}秒】", stopw.Elapsed.TotalSeconds));
                    stopw.Restart();
                }
                catch (Exception ex)
                {
                    EVMETOR.Middleware.Logger.WriteWCT3Log("WCT ReturnOrder查询线下订单时发生异常！", ex);
                    result.State = false;
                    result.Msg = ex.Message;
                }
            }
            // The final result, success or failure, is logged as JSON before being returned.
            EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format("WCT ReturnOrder查询线下订单返回结果:{0}", JsonConvert.SerializeObject(result)));
            return result;
        }
    }
}
