/*
 * Places an order for a mobile or offline client. It either settles the unpaid order already on a
 * table, or builds a new temporary sale order from deserialized dish, memo and member JSON. A new
 * order is locked on its desk and then checked for returns, unweighed items, member, bill,
 * sell-out and promotion errors. It is then trimmed for small change, stored locally, and the desk
 * is marked as dining. Every failure after the lock calls UnLocked before returning, and the final
 * UnLocked runs on success and after exceptions. The result is the order's detail rows plus
 * summary rows, serialized to JSON, and GetTrimOddAmount supplies the rounding rule from the
 * SmallChangeRound system parameter.
 */
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Newtonsoft.Json;
using Npgsql;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using selrofen_u_tmp_orderdish = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3.selrofen_u_tmp_orderdish;
using selrofen_u_orderdish_memo = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3.selrofen_u_orderdish_memo;
using ReturnOrderDetailInfo = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.ReturnOrderDetailInfo;
using MemberInfo = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3.MemberInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 移动点单
    /// </summary>
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// 根据离线数据下单-带服务费选项、带称重确认选项
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="midDishDetailJson"></param>
        /// <param name="midMemos"></param>
        /// <param name="memberJson">会员信息</param>
        /// <param name="empno"></param>
        /// <param name="operId"></param>
        /// <param name="billkind">订单类型: 0-即时交易，1-挂帐交易,2-先付后吃，3-服务员点餐</param>
        /// <param name="tableno">台号</param>
        /// <param name="serviceFee">带服务费选项</param>
        /// <param name="weightConfirm">带称重确认选项</param>
        /// <returns></returns>
        public SQLResult<object> RequestOfflineDataV2(string uuid, string midDishDetailJson, string midMemos,
            string memberJson, string empno, string operId, string billkind, string tableno, string serviceFee = "Y",
            string weightConfirm = "Y")
        {
            // Callers judge success by an empty ErrMessage; Data is only set when the detail
            // conversion succeeds.
            SQLResult<object> res = new SQLResult<object>();
            // Holds the desk name taken from the first dish; on the settle path it stays empty, so
            // the summary rows then carry an empty ch_tableno.
            var billmemo = string.Empty;

            DeskData deskdata = null;
            var BillNo = "";
            SaleOrderData order = null;
            SaleOrderData orderdata = null;
            // Small-change difference; it stays 0 unless the rounding step runs, and only a
            // non-zero value adds the MLJE summary row.
            decimal nRejustAmt = 0.00M;
            // The uuid is stamped on the order and on every item, and is used to look up returned
            // quantities for this submission.
            var cur_sxid = uuid;

            try
            {
                // Malformed JSON makes these calls throw, and the catch below turns the exception
                // message into ErrMessage.
                var dishs = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson ?? "");
                var memo = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemos ?? "");
                var memberinfo = JsonConvert.DeserializeObject<MemberInfo>(memberJson ?? "");

                BillNo = "";

                // A table number with no dishes means settling what is already on that table; any
                // other input builds a new order from the dishes.
                if (!string.IsNullOrWhiteSpace(tableno) && !dishs.Any())
                {
                    deskdata = GetTableByCardNo(tableno, "", "0").FirstOrDefault();
                    // Only a non-temporary order with a positive SaleAmount can be settled; this
                    // path takes no lock, so returning here needs no unlock.
                    if (deskdata == null || deskdata.OrderList == null || !deskdata.OrderList.Any(c => c.SaleAmount > 0 && !c.IsTemporary))
                    {
                        res.ErrMessage = "结台结账未存在待结账订单!";
                        return res;
                    }
                    // The first matching order is returned as is, without recalculation, and its
                    // number becomes the bill number used in the summary rows.
                    order = deskdata.OrderList.Find(c => c.SaleAmount > 0 && !c.IsTemporary);
                    BillNo = order.OrderNo;
                    orderdata = order;
                }
                else
                {
                    //检查菜品中是不是能得到一个单号
                    BillNo = dishs.First().billno;
                    billmemo = dishs.First().tableno;
                    //创建桌台
                    var newdesks = new List<DeskData>();
                    // The "Q000" desk is read directly through DeskDao by name, with attached
                    // orders and the current sxid; every other desk name goes through
                    // GetTableByCardNo.
                    if (billmemo == "Q000")
                    {
                        var deskDao = new DeskDao();
                        var deskQuery = new DeskQuery();
                        deskQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                        deskQuery.IsAttachOrder = "1";
                        deskQuery.Where = string.Format("a.Name='{0}'", billmemo);
                        deskQuery.sxid = cur_sxid;
                        newdesks = deskDao.Select(deskQuery, false, false).Data;
                    }
                    else
                    {
                        newdesks = GetTableByCardNo(billmemo, "", "1");
                    }
                    deskdata = newdesks.FirstOrDefault();

                    // When no desk matches, a bare DeskData carrying only the name is used, and
                    // the later steps read its ConsumerCount and OrderList as they are.
                    if (deskdata == null)
                    {
                        //桌台不存在则创建桌台
                        deskdata = new DeskData();
                        deskdata.DeskName = billmemo;
                    }
                    // In billkind 3, every order on the desk that came from mobile POS is deleted
                    // before the new one is built.
                    if (billkind == "3")
                    {
                        //服务员送餐模式下，把该桌台进入结账页面且未支付的下单数据清理
                        if (deskdata.OrderList.Any(c => c.FromType == OrderFromType.移动POS))
                        {
                            foreach (var item in deskdata.OrderList.FindAll(c => c.FromType == OrderFromType.移动POS))
                            {
                                DeleteSaleOrderData(item.OrderNo, "服务员送餐模式下，把该桌台进入结账页面且未支付的下单数据清理");
                            }
                        }
                    }

                    //加锁
                    if (deskdata != null && !string.IsNullOrWhiteSpace(operId))
                    {
                        // Skipped when operId is blank. An error, or a non-empty Tag holding the
                        // current lock text, stops the order before any lock is taken, so these
                        // returns do not unlock.
                        var lockinfo = m_tableLockProxy.GetLocked(deskdata.DeskName, TableLockType.桌台, false, "");
                        if (!string.IsNullOrWhiteSpace(lockinfo.ErrMessage))
                        {
                            res.ErrMessage = lockinfo.ErrMessage;
                            return res;
                        }
                        if (lockinfo.Tag != null && !string.IsNullOrWhiteSpace($"{lockinfo.Tag}"))
                        {
                            res.ErrMessage = $"{lockinfo.Tag}";
                            return res;
                        }
                        // The lock owner text combines operId and the uuid; every later failure
                        // releases the desk with UnLocked before returning.
                        var locked = Locked(TableLockType.桌台, TableLockType.移动POS下单, deskdata.DeskName, "移动POS下单",
                                        $"移动POS:{operId}_{cur_sxid}");
                        if (!locked.Data)
                        {
                            res.ErrMessage = locked.ErrMessage;
                            return res;
                        }
                    }


                    string table_nano = "";
                    // A desk with zero consumers is passed on as one consumer when the order is
                    // built.
                    int consume_count = deskdata.ConsumerCount;

                    // For billkind 1, an error from the existence check aborts the order. If the
                    // bill number is not found yet, the desk may hold no order that has no
                    // payments and is not partly paid.
                    if (billkind == "1")
                    {
                        //检查订单是否存在
                        var billnores = m_saleorderproxy.Exist(BillNo.Trim());
                        if (!string.IsNullOrEmpty(billnores.ErrMessage))
                        {
                            res.ErrMessage = billnores.ErrMessage;
                            if (deskdata != null)
                            {
                                UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                            }
                            return res;
                        }
                        if (!billnores.Data && deskdata.OrderList != null && deskdata.OrderList.Count > 0)
                        {
                            //检查桌位有没有存在未付款订单
                            var caseorders = deskdata.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && !(f.PayState == OrderPayState.部分支付));
                            if (caseorders != null && caseorders.Count > 0)
                            {
                                res.ErrMessage = "桌位存在未付款订单，请到“餐桌→结台”进行支付或到前台操作“整单退";
                                if (deskdata != null)
                                {
                                    UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                                }
                                return res;
                            }
                        }
                    }
                    // Service fee is forced off for billkinds 2 and 3, and weight confirmation is
                    // forced off for billkinds 1, 2 and 3. For example, billkind "1" keeps
                    // serviceFee "Y" but sends weightConfirm "N", while billkind "0" keeps both
                    // caller values.
                    var newserviceFee = serviceFee;
                    var newweightConfirm = weightConfirm;
                    if (billkind == "2" || billkind == "3")
                    {
                        //先付后吃、代客点餐模式不能带服务费选项
                        newserviceFee = "N";
                    }
                    if (billkind == "2" || billkind == "3" || billkind == "1")
                    {
                        //先付后吃不能带称重确认选项
                        newweightConfirm = "N";
                    }

                    // The print memo is the text between the first and second commas of a desk
                    // order memo that contains "开台订单,". For example, "开台订单,VIP,x" gives "VIP", and
                    // then the print_memo of the first memo entry of type "3" is appended.
                    string print_memo = "";
                    if (deskdata.OrderData != null && !string.IsNullOrWhiteSpace(deskdata.OrderData.Memo)
                        && deskdata.OrderData.Memo.Contains("开台订单,"))
                    {
                        print_memo = deskdata.OrderData.Memo.Split(',')[1];
                    }
                    var print_temo = memo?.Find(f => f.type == "3");
                    if (print_temo != null)
                    {
                        print_memo += print_temo.print_memo;
                    }

                    // The order is built from the looked-up desks and the deserialized dishes and
                    // memos, with an empty table_nano.
                    order = ConvertToSaleOrderData(BillNo, deskdata, newdesks, dishs, memo, consume_count == 0 ? 1 : consume_count, 0, operId, table_nano, newserviceFee, newweightConfirm, print_memo);
                    order.FromType = GetOrderType(order.OrderNo);
                    // The order is stored as temporary, which is also why the settle path above
                    // excludes temporary orders.
                    order.State = OrderState.暂时订单;
                    // Q000 orders in billkinds 2 and 3 with an order number longer than 4 get an
                    // empty TakeNo. Billkinds 0, 1 and null use CardNo as TakeNo, and other values
                    // keep whatever ConvertToSaleOrderData set.
                    if ((billkind == "3" || billkind == "2") && order.CardNo == "Q000" && order.OrderNo.Length > 4)
                    {
                        //防止产生重复台号，iframe文件传来的是空值时（代表数据异常）
                        order.TakeNo = "";
                    }
                    else if (billkind == "0" || billkind == "1" || billkind == null)
                    {
                        //扫码点餐自动叫起服务没有舍弃人头数
                        if (deskdata.OrderList != null && deskdata.OrderList.Count > 0)
                        {
                            // When any existing order on the desk already has payments, the new
                            // order counts zero consumers.
                            var paylist = deskdata.OrderList.FindAll(f => f.PayList != null && f.PayList.Count > 0);
                            if (paylist != null && paylist.Count > 0)
                            {
                                order.ConsumerCount = 0;
                            }
                        }
                        order.TakeNo = order.CardNo;
                    }
                    // The same sxid goes on the order and on every item so that returned
                    // quantities can be matched per submission.
                    order.sxid = cur_sxid;
                    foreach (SaleItemData b in order.ItemList)
                    {
                        b.sxid = cur_sxid;
                    }

                    //检查订单份数累计+退货份数累计=订单份数
                    if (!string.IsNullOrEmpty(cur_sxid))
                    {
                        // Only the error of the returned-quantity lookup is used; its data does
                        // not change the order.
                        var retitemres = ReturnQuantityBysxid(cur_sxid);
                        if (!string.IsNullOrEmpty(retitemres.ErrMessage))
                        {
                            res.ErrMessage = retitemres.ErrMessage;
                            if (deskdata != null)
                            {
                                UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                            }
                            return res;
                        }
                    }
                    //如果下单菜品有未称重菜品禁止结账
                    if (order.ItemList.Exists(x => x.WeightState == SaleItemWeightStatus.待称重))
                    {
                        res.ErrMessage = "存在未称重菜品，不能结账!";
                        if (deskdata != null)
                        {
                            UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                        }
                        return res;
                    }
                    //会员处理
                    if (memberinfo != null)
                    {
                        // Members are looked up by memberNo; an error aborts the order, and a null
                        // result leaves the order without a member.
                        var member = ConvertToMember(memberinfo.memberNo);
                        if (!string.IsNullOrEmpty(member.ErrMessage))
                        {
                            res.ErrMessage = member.ErrMessage;
                            if (deskdata != null)
                            {
                                UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                            }
                            return res;
                        }
                        if (member.Data != null)
                        {
                            order.MemberInfo = member.Data;
                        }
                    }
                    //检查账单信息
                    var billres = ReturnBill(BillNo);
                    if (!string.IsNullOrEmpty(billres.ErrMessage))
                    {
                        res.ErrMessage = billres.ErrMessage;
                        if (deskdata != null)
                        {
                            UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                        }
                        return res;
                    }

                    //检查是否有沽清
                    var sellouts = IsItemsSellOut(order.ItemList);
                    if (!string.IsNullOrEmpty(sellouts.ErrMessage))
                    {
                        res.ErrMessage = sellouts.ErrMessage;
                        if (deskdata != null)
                        {
                            UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                        }
                        return res;
                    }
                    //计算优惠
                    var calcers = CalculatePromotion(order);

                    if (!string.IsNullOrEmpty(calcers.ErrMessage))
                    {
                        if (deskdata != null)
                        {
                            UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                        }
                        res.ErrMessage = calcers.ErrMessage;
                        return res;
                    }
                    // Items left with zero quantity are removed before the order is trimmed and
                    // stored.
                    if (order.ItemList != null && order.ItemList.Count > 0)
                    {
                        //删除份数为0的菜品
                        order.ItemList.RemoveAll(f => f.SaleQuantity == 0);
                    }
                    //抹零 平均每份菜抹的金额
                    if (order != null && order.PayList != null && order.RoundAmount == 0)
                    {
                        //抹零金额
                        nRejustAmt = (order.SaleAmount - GetTrimOddAmount(Math.Round(order.SaleAmount, 2)));
                        order.mlje = nRejustAmt;
                    }

                    // The order is stored locally, and a stored order comes back in result.Data.
                    var result = m_saleorderdao.Insert(order, null, true, false);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        res.ErrMessage = result.ErrMessage;
                        if (deskdata != null)
                        {
                            UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                        }
                        return res;
                    }

                    //返回的订单信息
                    orderdata = result.Data;

                    // A null stored order is treated as a failure, because the detail rows and the
                    // desk update both need it.
                    if (orderdata == null)
                    {
                        res.ErrMessage = $"订单[{order.OrderNo}]保存数据到本地返回值为null";
                        if (deskdata != null)
                        {
                            UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                        }
                        return res;
                    }

                    //刷台，暂时这么处理
                    if (orderdata.DeskList != null)
                    {
                        // Desk states are only updated when at least one desk is not disabled, and
                        // the whole desk list is passed with the current time.
                        if (orderdata.DeskList.Any(c => c.UseState != DeskState.停用))
                        {
                            var bskres = m_deskproxy.UpdataState(orderdata.DeskList, DeskState.就餐,
                                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                            if (!string.IsNullOrEmpty(bskres.ErrMessage))
                            {
                                res.ErrMessage = $"订单[{order.OrderNo}]开桌出错:{bskres.ErrMessage}";
                                if (deskdata != null)
                                {
                                    UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
                                }
                                return res;
                            }
                        }
                    }
                }

                // For billkind 0 the minimum-consumption check runs on the order; its deposit
                // outputs are not used here.
                if (billkind == "0")
                {
                    var deskAreaProxy = new BaseInfo.DeskArea.DeskAreaProxy();
                    deskAreaProxy.IsAccordLowConsumer(orderdata, out decimal deposit_amt, out string deposit_data, true, true, false);
                }
                //返回格式
                SQLResult<List<ReturnOrderDetailInfo>> resf = ConvertToReturnOrderDetailInfoResult(orderdata);
                /***自定义菜品优惠金额***/
                /***付款方式中有优惠券付款类型，【优惠金额】的值; 总货款（不包括免送和赠送的菜品）=（优惠金额+可用金额+其他付款方式付款金额）【注：免送和赠送的菜品属于免费项目，无需包括】；***/
                decimal canPayAmt = 0.00M;//满券金额 = 总货款（不包括免送和赠送的菜品）
                decimal youhuiAmt = 0.00M;

                if (string.IsNullOrEmpty(resf.ErrMessage))
                {
                    //菜品对应大类
                    var Subds = new List<SubdData>();
                    // The subcategories of all item categories are collected into one list, so
                    // that each item's SubdId can be matched.
                    Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.itemCategoryDataList.ForEach(x =>
                    {
                        Subds.AddRange(x.Subds);
                    });
                    foreach (var _item in orderdata.ItemList)
                    {
                        var subd = Subds.Where(x => x.SubdId == _item.ItemData.SubdId).FirstOrDefault();
                        // Only items whose subcategory is marked IsCoupon "Y" add their real sale
                        // amount to the coupon-usable total.
                        if (subd != null && subd.IsCoupon == "Y")
                        {
                            youhuiAmt += _item.SaleRealAmount;
                        }
                    }
                    // list is the same object as resf.Data, so the rows added below end up in the
                    // serialized output.
                    var list = resf.Data;

                    // The full sale amount is used as the coupon threshold. For example, a 100.00
                    // order with 30.00 of coupon items adds rows of 100.00 (DzqCanPayAmt) and
                    // 30.00 (DzqUseAmt).
                    canPayAmt += orderdata.SaleAmount;
                    if (canPayAmt > 0)
                    {
                        list.Add(new ReturnOrderDetailInfo()
                        {
                            ch_billno = BillNo,
                            issuccess = "Y",
                            ret_message = "OK",
                            ch_tableno = billmemo,
                            num_num = 0,
                            num_price = 0,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = 1 * canPayAmt,//总货款
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = 1,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ch_dishno = "DzqCanPayAmt",//满券金额
                            ch_dishname = "满券金额",
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = ""
                        });
                    }
                    // The small-change row goes between the two coupon rows and carries an empty
                    // date.
                    if (nRejustAmt != 0)
                    {
                        list.Add(new ReturnOrderDetailInfo()
                        {
                            ch_billno = BillNo,
                            issuccess = "Y",
                            ret_message = "OK",
                            ch_tableno = billmemo,
                            num_num = 0,
                            num_price = 0,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = 1 * nRejustAmt,
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = 1,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = "",
                            ch_dishno = "MLJE",//抹零
                            ch_dishname = "抹零",
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = ""
                        });
                    }
                    // The usable-amount row depends on canPayAmt rather than youhuiAmt, so it can
                    // carry 0 when no item is marked as a coupon item.
                    if (canPayAmt > 0)
                    {
                        list.Add(new ReturnOrderDetailInfo()
                        {
                            ch_billno = BillNo,
                            issuccess = "Y",
                            ret_message = "OK",
                            ch_tableno = billmemo,
                            num_num = 0,
                            num_price = 0,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = 1 * youhuiAmt,//可用金额
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = 1,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ch_dishno = "DzqUseAmt",//可用金额
                            ch_dishname = "可用金额",
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = ""
                        });
                    }


                    // The detail rows and any added summary rows are serialized together as the
                    // JSON returned in Data.
                    res.Data = JsonConvert.SerializeObject(resf.Data);
                }

                // Reaching this point means no earlier step failed, so the message here comes only
                // from the detail conversion.
                res.ErrMessage = resf.ErrMessage;
            }
            catch (Exception ex)
            {
                // Any exception, including JSON and First errors, becomes the returned message.
                res.ErrMessage = ex.Message;
            }
            // The final release uses operId and uuid. It runs after success, after exceptions and
            // on the settle path, but not after early returns that already unlocked.
            if (deskdata != null)
            {
                UnLocked(deskdata.DeskName, $"{operId}_{uuid}");
            }
            return res;
        }

        /// <summary>
        /// 创建-抹零-付款项目（【TrimOddType.不做处理】不处理时需要传金额n为0，_order.SaleAmount才有值）
        /// </summary>
        /// <param name="_odd">抹零金额</param>
        /// <param name="_isAuto">自动：true 手动抹零且传入值不为0：fasle</param>
        public decimal CreatPayItem_Odd(decimal _odd, bool _isAuto = true, SaleOrderData _order = null)
        {
            // _order and its PayList must be non-null, because both are read directly. Only the
            // first small-change pay item is handled, and breaking right after RemoveAt also keeps
            // the loop index valid.
            for (int i = 0; i < _order.PayList.Count; i++)
            {
                if (_order.PayList[i].PayAction == PayAction.抹零)
                {
                    //判断是否是自动
                    if (!_isAuto || ((_order.PayList[i].Memo ?? "").Contains("手动抹零")))
                    {
                        _odd += _order.PayList[i].PayAmount;
                    }
                    // The small-change item is removed in both cases.
                    _order.PayList.RemoveAt(i);
                    break;
                }
            }
            return _odd;
        }

        /// <summary>
        /// 获取抹零后金额
        /// </summary>
        /// <param name="_saleAmount"></param>
        /// <returns></returns>
        public decimal GetTrimOddAmount(decimal _saleAmount)
        {
            // Reads SmallChangeRound from the system parameters, defaulting to "0", which falls
            // through to no trimming.
            var odd = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.TryGetValue(
                   Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm,
                    "SmallChangeRound", "0");

            int it = 0;
            decimal real = default;
            // Truncates toward zero after one decimal: 123.45 becomes 1234 tenths, which is 123.4.
            // Amounts outside the int range make the explicit cast throw OverflowException.
            if (odd.Equals("1"))//抹角即最后一位舍弃  
            {
                it = (int)(_saleAmount * 10);
                real = it / 10M;
            }
            else if (odd.Equals("2"))//抹元即两位舍弃     
            {
                // Drops the decimals: 123.45 becomes 123.
                it = (int)_saleAmount;
                real = (decimal)it;
            }
            else if (odd.Equals("3"))//四舍五入     
            {
                // Rounds to whole units with halves away from zero: 2.5 becomes 3 and 123.45
                // becomes 123.
                real = Math.Round(_saleAmount, MidpointRounding.AwayFromZero);//个位四舍五入     
            }
            else if (odd.Equals("4"))//四舍五入到角 
            {
                // Rounds to one decimal with halves away from zero: 123.45 becomes 123.5.
                real = Math.Round(_saleAmount, 1, MidpointRounding.AwayFromZero);
            }
            else if (odd.Equals("5"))//四舍五入到十元 
            {
                // Rounds to tens: 123.45 / 10 = 12.345, which rounds to 12 and is multiplied back
                // to 120.
                real = Math.Round(_saleAmount / 10, MidpointRounding.AwayFromZero) * 10;
            }
            else if (odd.Equals("6"))//去除个位  
            {
                // Removes the units digit by truncation: 123.45 becomes 123, 123 % 10 = 3, and 123
                // − 3 = 120.
                it = (int)_saleAmount % 10;
                real = ((int)_saleAmount - it);
            }
            else//以上都不是,不做抹零  
            {
                // Any other setting returns the amount unchanged, so the caller's difference is
                // only the two-decimal rounding.
                real = _saleAmount;
            }
            return real;
        }
    }
}
