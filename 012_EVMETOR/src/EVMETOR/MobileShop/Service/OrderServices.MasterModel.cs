/*
 * Builds the order master record that a mobile device submits and applies member pricing to it.
 * GetMasterModel takes the dish and memo rows sent by the device and turns them into an
 * OrderTempMasterModel holding exactly one table. That table carries one OrderDishModel per dish,
 * and may gain tea-water charge lines when the isMeiTuan flag is set. The business code comes from
 * the device's own setting, or from the download setting if the device has none. OrderDishDis then
 * takes an already built order and either runs CalcMemberDiscount for the member found from the
 * JSON or falls back to InitUseMarketingDisProject.
 */
using MemberInfo = JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.MemberInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using System.Reflection;
using System.Data;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using System.Data.Common;

namespace EVMETOR.MobileShop.Service
{
    public partial class OrderServices : IOrderServices
    {
        /// <summary>
        /// 处理主单信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="_dbHelper"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="listDish"></param>
        /// <param name="listMemo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        private OrderTempMasterModel GetMasterModel(string uuid, IDatabaseHelper _dbHelper, string billno, string tableno, List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo, string operId = "")
        {
            string time = ClientConfig.Current.CurrentSettime.ToString("yyyy-MM-dd HH:mm:ss");
            var sql = "select ch_bustype as Bustype,vch_name as Name,dt_begin as Begin  from selrofen_bt_bustype";
            // Loads every row of the business-type table as BusyType objects. DetermineBusyType
            // picks one code from that list, and the code becomes the master's Bustype.
            var busylists = _dbHelper.ExecuteQueryAsDataTable(sql, System.Data.CommandType.Text)
                 .ToList<EVMETOR.Middleware.Entities.BaseData.BusyType>();
            var busyMethod = new EVMETOR.Client.Common.Business.CommonService();
            var busy = busyMethod.DetermineBusyType(busylists.ToList(), null);
            var model = new OrderTempMasterModel();
            model.Billno = billno;
            model.State = "1";

            #region DriveInfo计算 业务来源
            string business = "";
            bool isMeiTuan = false;
            // The device is matched by DeviceId against uuid, and the first match wins. An unknown
            // uuid leaves devInfo null, so the download setting decides the business code below.
            var devInfo = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext.Current.MobileConfig.DriveInfoList.FirstOrDefault(o => o.DeviceId == uuid);
            if (devInfo != null && devInfo.SettingModel != null)
            {
                //判断是否是美团外卖
                if (devInfo.SettingModel.BunessMode == BunessMode.MeiTunWaiMai)
                {
                    isMeiTuan = true;
                }
                // Dinner, JingDongOrder and MeiTunWaiMai all map to business "2", and any other
                // mode maps to "1". Only MeiTunWaiMai also sets isMeiTuan, which enables the
                // tea-water block after the dish loop.
                if (devInfo.SettingModel.BunessMode == BunessMode.Dinner || devInfo.SettingModel.BunessMode == BunessMode.JingDongOrder || devInfo.SettingModel.BunessMode == BunessMode.MeiTunWaiMai)
                {
                    business = "2";
                }
                else
                {
                    business = "1";
                }
            }

            // Business is still empty only when no device entry or no SettingModel was found. The
            // download setting is then read with the same rules, so a device setting always takes
            // precedence over it.
            if (string.IsNullOrEmpty(business))
            {
                if (JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.MeiTunWaiMai)
                {
                    isMeiTuan = true;
                }
                if (JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.Dinner || JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.JingDongOrder || JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.MeiTunWaiMai)
                {
                    business = "2";
                }
                else
                {
                    business = "1";
                }
            }
            #endregion

            model.Business = business;

            // An empty or null operId falls back to the current operator singleton. Each dish line
            // applies the same rule to its own VchOperID.
            if (string.IsNullOrEmpty(operId))
            {
                model.OperID = Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID;
            }
            else
            {
                model.OperID = operId;
            }

            model.Bustype = busy;
            model.Busmode = "1";
            model.Upflag = "N";
            model.OperDate = DateTime.Now;

            // The table reuses the master's bill number and operator, and the operator also
            // becomes the Waiter. OrderDishes starts empty and is filled by the loop.
            var table = new OrderTempTableModel()
            {
                Billno = billno,
                TableNo = tableno,
                State = "1",
                OperID = model.OperID,
                DtOperdate = DateTime.Now,
                OrderDishes = new List<OrderDishModel>(),
                Waiter = model.OperID,
            };

            // The full dish catalogue is fetched once, before the loop, and every dish line is
            // matched against it by dish number.
            EVMETOR.Middleware.Services.BaseData.IDishService _service = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IDishService>();
            var dishes = _service.GetAllDishes(false, false);


            // One timestamp is taken for all lines, so every dish in this submission gets the same
            // DtOperdate.
            DateTime time_dt = DateTime.Now;
            foreach (var dish in listDish)
            {

                // Consult and present flags come from the device's special code. "P" with a
                // positive price gives consult "A". "P" with a price of zero or less gives a gift
                // line (present "Y"). "Y" gives consult "3". Any other code keeps "0" and "N".
                var consult = "0";

                var present = "N";
                if (dish.special == "P")
                {
                    if (dish.price > 0)
                    {
                        consult = "A";
                    }
                    else
                    {
                        present = "Y";
                    }
                }
                if (dish.special == "Y")
                {
                    consult = "3";
                }


                // NumPriceOrg is the sent price for special "Y" lines and price_org for all
                // others. ChHungflag is "Y" only when hangUp equals "true" ignoring case; null,
                // empty or any other text gives "N".
                var item = new OrderDishModel()
                {
                    ChBillno = billno,
                    ChTableno = tableno,
                    IntId = dish.id,
                    ChDishno = dish.dishno,
                    VchSpec = dish.spec == null ? "" : dish.spec,
                    ChOrdishno = dish.ordishno,
                    VchOrdishSpec = dish.ordishspec,
                    VchOperID = string.IsNullOrEmpty(operId) ? Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID : operId,
                    VchComputer = "移动POS3:MobilePOS",
                    PosNo = ClientConfig.Current.PosNo,
                    IntOldid = dish.id,
                    NumPriceOrg1 = dish.price,
                    NumNum = dish.num,
                    NumPrice = dish.price,
                    NumPriceOrg = dish.special == "Y" ? dish.price : dish.price_org,
                    NumPriceAddSuit = dish.amt_change,
                    NumPriceAdd = dish.amt_add,
                    ChSuitflag = dish.suitflag,
                    ChSuitno = dish.suitno,
                    ChPresentflag = present,
                    ChHand = present,
                    ChConsult = consult,
                    ChDishflag = dish.dishflag,
                    DtOperdate = time_dt,
                    ChSpecialflag = (dish.special),
                    IntDiscount = 100,
                    ChSaveflag = "0",
                    ChHungflag = string.IsNullOrEmpty(dish.hangUp) ? "N" : (dish.hangUp.ToUpper().Equals(bool.TrueString.ToUpper()) ? "Y" : "N"),
                    Memo = new List<OrderDishMemoModel>()
                };


                #region 特价菜的处理
                // A line sold below its original price is marked special even if the device did
                // not mark it. For example, price 5 with price_org 8 and flag "N" becomes "Y". A
                // zero price or zero original price skips this check.
                if (dish.price != 0 && dish.price_org != 0 && dish.price < dish.price_org && item.ChSpecialflag.Trim().ToUpper() != "Y")
                {
                    item.ChSpecialflag = "Y";
                }
                #endregion

                EVMETOR.Middleware.Models.BaseData.DishModel dishModel = null;
                // The catalogue entry is matched on the trimmed dish number. SingleOrDefault
                // throws if two catalogue entries share that number.
                dishModel = dishes.Where(d => d.ChDishno.Trim().Equals(item.ChDishno.Trim())).SingleOrDefault();
                if (dishModel == null)
                {
                    // With no catalogue entry, or with a catalogue NumMPrice1 of 0, the member
                    // price falls back to NumPriceOrg.
                    item.NumMPrice = item.NumPriceOrg;
                }
                else
                {
                    item.NumMPrice = dishModel.NumMPrice1 == 0 ? item.NumPriceOrg : dishModel.NumMPrice1;
                }
                if (present == "Y")
                {
                    // A gift dish with a catalogue entry takes the catalogue price 1 rather than
                    // the zero price sent by the device. Without an entry it keeps the sent price.
                    // The gift line is never treated as a special.
                    if (dishModel != null)
                    {
                        item.NumPrice = dishModel.NumPrice1;
                    }
                    item.ChSpecialflag = "N";
                }
                item.Dish = dishModel;
                // NumPriceOrg1 was first set to the sent price. It is reset here so that it always
                // ends up equal to NumPriceOrg.
                item.NumPriceOrg1 = item.NumPriceOrg;
                // This restores "P" after the automatic special check. For example, a "P" line
                // with price 3 and price_org 10 is turned into "Y" above and set back to "P" here.
                if (consult == "A")
                {
                    item.ChSpecialflag = "P";
                }
                // P, H and gift lines attach to the nearest earlier row with special "N", chosen
                // by id rather than list position. With ids 1(N), 2(N) and 3(P), row 3 gets parent
                // 2.
                if (item.ChSpecialflag == "P" || item.ChSpecialflag == "H" || item.ChPresentflag == "Y")
                {
                    var parent = listDish.FindAll(x => x.id < dish.id && x.special == "N").OrderByDescending(x => x.id).FirstOrDefault();
                    if (parent != null)
                    {
                        item.ParentFlowid = parent.id;
                    }
                }
                // Suit members attach to the nearest earlier row with suitflag "P". This runs
                // after the check above, so it overrides that parent when both apply.
                if (item.ChSuitflag == "Y")
                {
                    var parent = listDish.FindAll(x => x.id < dish.id && x.suitflag == "P").OrderByDescending(x => x.id).FirstOrDefault();
                    if (parent != null)
                    {
                        item.ParentFlowid = parent.id;
                    }
                }


                // Memo rows belong to a dish when both the id and the table number match.
                var memo = listMemo.FindAll(x => x.id == item.IntId && x.tableno == item.ChTableno);

                // For a dish with no memos, the first memo row with id 0 is used as the bill-level
                // memo. It is reassigned for every such dish, but the value stays the same.
                if (memo.Count == 0)
                {
                    if (listMemo.Where(o => o.id == 0).ToList().Count > 0)
                    {
                        selrofen_u_orderdish_memo memoModel = listMemo.FirstOrDefault(o => o.id == 0);
                        if (memoModel != null)
                        {
                            table.BillnoMemo = memoModel.print_memo;
                        }
                    }
                }

                if (memo != null && memo.Count > 0)
                {
                    // Each matched memo row is copied as a non-hand memo line, keeping its own
                    // number, quantity, price and type.
                    foreach (var m in memo)
                    {
                        item.Memo.Add(new OrderDishMemoModel()
                        {
                            ChBillno = billno,
                            ChTableno = tableno,
                            ChHand = "N",
                            ChMaterialflag = "N",
                            ChNo = m.no,
                            NumNum = m.num,
                            ChUpflag = "N",
                            IntId = m.id,
                            IntPmId = m.int_pm_id,
                            IsMemo = true,
                            ChQtyflag = m.qtyflag,
                            NumPriceAdd = m.price,
                            VchPrintMemo = m.print_memo,
                            MemoTypeNo = m.type
                        });
                    }
                }

                // The device's free-text memo is appended as a hand memo after the listed ones.
                // Its IntPmId is the next position, so with two memos already present it gets 3.
                if (!string.IsNullOrEmpty(dish.memo))
                {
                    item.Memo.Add(new OrderDishMemoModel
                    {
                        ChBillno = billno,
                        ChTableno = tableno,
                        ChHand = "Y",
                        VchPrintMemo = dish.memo,
                        ChQtyflag = "N",
                        ChNo = "",
                        IntPmId = item.Memo.Count + 1,
                        IntId = item.IntId,
                        ChUpflag = "N",
                        ChMaterialflag = "N",
                        IsMemo = true
                    });
                }



                table.OrderDishes.Add(item);
            }

            // Tea-water charges are added only when isMeiTuan was set by the device setting or the
            // download setting.
            if (isMeiTuan)//满足这个条件才去处理
            {
                //2019-09-17 为了处理茶水费先结  同一班次单件餐厅两餐，补上一餐的茶水费的问题
                #region 正餐先结茶水费处理
                try
                {
                    var tService = ServiceProxy.Create<IOrderTempService>();
                    // The tea-water setting is looked up for this table. When it is off, no charge
                    // lines are added.
                    bool state = tService.GetTeaWaterChargeSet(tableno);
                    if (state)
                    {
                        string billno_b = "";
                        // A bill number starting with "T" is paired with the same number starting
                        // with "B", for example "T123" with "B123". For any other bill number
                        // billno_b stays empty, and the queries below look for both values.
                        if (table.Billno.StartsWith("T"))
                        {
                            billno_b = "B" + table.Billno.Substring(1);
                        }
                        //orderdish
                        sql = string.Format(" select * from selrofen_u_orderdish  where ch_billno = '{0}' or ch_billno = '{1}' ", EscapeSqlText(billno_b), EscapeSqlText(table.Billno));
                        // Both the saved order lines and the temporary order lines for the paired
                        // bills are loaded, so that a charge already present in either is not
                        // added again.
                        var dishList = _dbHelper.ExecuteQueryAsListWithMapper<OrderDish>(sql, System.Data.CommandType.Text);

                        //temporderdish
                        sql = string.Format(" select * from selrofen_u_tmp_orderdish  where ch_billno = '{0}' or ch_billno = '{1}' ", EscapeSqlText(billno_b), EscapeSqlText(table.Billno));
                        var tempDishList = _dbHelper.ExecuteQueryAsListWithMapper<OrderTempDish>(sql, System.Data.CommandType.Text);

                        var teaWaterDishList = tService.GetTeaWaterChargeDishes(table);
                        if (teaWaterDishList != null && teaWaterDishList.Count > 0)
                        {
                            //过滤掉订单里和临时订单里已经有的茶水费
                            var teaWaterDishListOK = ClientConfig.Current.Clone<OrderDishModel>(teaWaterDishList);
                            teaWaterDishList.ForEach(d =>
                            {
                                bool isHave = false;
                                if (dishList != null && dishList.Count > 0)
                                {
                                    // A charge counts as present when any existing line has the
                                    // same DishNoAndSpec, in either the saved lines or the
                                    // temporary lines.
                                    int dishCount = dishList.Where(a => a.DishNoAndSpec == d.DishNoAndSpec).Count();
                                    if (dishCount > 0)
                                    {
                                        isHave = true;
                                    }
                                }
                                if (tempDishList != null && tempDishList.Count > 0)
                                {
                                    int tempCount = tempDishList.Where(a => a.DishNoAndSpec == d.DishNoAndSpec).Count();
                                    if (tempCount > 0)
                                    {
                                        isHave = true;
                                    }
                                }

                                if (isHave)
                                {
                                    // Only the first clone with that DishNoAndSpec is removed for
                                    // each matching candidate.
                                    var od = teaWaterDishListOK.Where(o => o.DishNoAndSpec == d.DishNoAndSpec).FirstOrDefault();
                                    if (od != null)
                                    {
                                        teaWaterDishListOK.Remove(od);
                                    }
                                }
                            });

                            if (teaWaterDishListOK != null && teaWaterDishListOK.Count > 0)
                            {
                                //查询一下人数
                                sql = string.Format(" select int_person from selrofen_u_tmp_table where ch_billno = '{0}' and ch_tableno = '{1}' ", EscapeSqlText(table.Billno), EscapeSqlText(table.TableNo));
                                // The guest count of this temporary table becomes the quantity of
                                // each charge line that is kept.
                                var countO = _dbHelper.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text);
                                int person = countO.TryInt();

                                teaWaterDishListOK.ForEach(d =>
                                {
                                    // Kept charge lines are marked unsaved with no returned
                                    // quantity, in the same way as the dish lines built above.
                                    d.ChSaveflag = "0";
                                    d.NumNum = person;
                                    d.NumBack = 0;
                                });
                                // Charge lines are appended after the dish lines, or become the
                                // whole list when there are no dish lines.
                                if (table.OrderDishes != null && table.OrderDishes.Count > 0)
                                {
                                    table.OrderDishes = table.OrderDishes.Concat(teaWaterDishListOK).ToList();
                                }
                                else
                                {
                                    table.OrderDishes = teaWaterDishListOK;
                                }
                            }
                        }
                    }
                }
                catch (Exception m)
                {
                    // Any exception in the tea-water block is logged and swallowed. Because
                    // appending is the block's last step, a failure adds no charge lines and the
                    // order is still returned.
                    EVMETOR.Middleware.Logger.ErrorLog("POS3.0正餐先结茶水费处理发生异常！", m);
                }
                #endregion
            }

            // Costs are calculated only after every line is in place, including any tea-water
            // charges.
            table.CalcuateCostAmount();

            // The master always holds exactly one table when it is returned.
            model.Tables.Add(table);

            return model;
        }


        /// <summary>
        /// 会员菜品优惠
        /// </summary>
        /// <param name="billno">订单号</param>
        /// <param name="tableno">工台号</param>
        /// <param name="memberJson">会员信息</param>
        /// <param name="order"></param>
        /// <returns></returns>
        APIResult OrderDishDis(string billno, string tableno, string memberJson, OrderTempMasterModel order)
        {
            Middleware.Logger.WriteMobileShopLog($"OrderDishDis #1：查询线下订单billno:{billno}  tableno:{tableno} memberJson:{memberJson}");
            APIResult apiResult = new APIResult() { State = false };
            string errMsg = string.Empty;
            // A null memberJson, or JSON that deserializes to null, returns success without
            // changing the order.
            MemberInfo memberInfo = memberJson == null ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<MemberInfo>(memberJson);
            if (memberInfo == null)
            {
                apiResult.State = true;
                return apiResult;
            }
            Middleware.Logger.WriteMobileShopLog($"OrderDishDis #2：memberNo:{memberInfo.memberNo}");
            var memberModel = default(EVMETOR.Middleware.Models.Vip.VipMemberModel);
            var _serivce = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.Vip.IVipMember>(ClientConfig.Current.ServerAddress);
            // The member is looked up by number and owning branch, and only the first result is
            // used.
            var list = _serivce.GetMultMember(memberInfo.memberNo.ToString(), ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
            if (list != null && list.Count > 0)
            {
                memberModel = list[0];
            }
            //会员计算
            var state = true;
            // With a member found, CalcMemberDiscount runs and every dish on every table is
            // stamped with the member number, even if the calculation failed. Without a member,
            // marketing discounts are initialised with no member.
            if (memberModel != null)
            {
                state = CalcMemberDiscount(memberModel, order, ref errMsg);
                //赋值会员编号
                order.Tables.ToList().ForEach(t =>
                {
                    t.OrderDishes.ToList().ForEach(d => { d.VchMemberno = memberModel.Memberno; });
                });

            }
            else
            {
                InitUseMarketingDisProject(order, null, order.OperID);
            }
            // State follows the CalcMemberDiscount result, or stays true when no member was found.
            // errMsg is returned in Msg whether the call failed or succeeded.
            if (!state)
            {
                apiResult.Msg = errMsg;
                return apiResult;
            }
            apiResult.State = state;
            apiResult.Msg = errMsg;
            return apiResult;
        }

    }
}
