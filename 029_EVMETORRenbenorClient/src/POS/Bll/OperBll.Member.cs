/*
 * Drives the member, hung-bill, non-sale cash, salesperson, customer and recharge function keys of
 * a point-of-sale screen, working through the shared `_frmMain` screen and global sale state.
 * Member entry runs a chain of modal dialogs (card, password, photo), then builds a status
 * message. When the terminal is online it raises birthday, gift and purchase-history prompts, and
 * finally reprices any lines already in the cart through `SetVipPrice`. The hung-bill key either
 * parks the current cart under the lowest free four-digit number or restores a parked one. Most
 * keys check the terminal state and connectivity first and clear the input line on refusal.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Vip;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Common.Utils;
using System.Data;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Model.Pos.Model;
using SICalendar = EVMETOR.Renbenor.BLL.ChineseCalendar;
namespace EVMETOR.Renbenor.Client.POS.Bll
{

    public partial class OperBll
    {
        #region 会员处理 Customer For SalsPage


        /// <summary>
        /// 会员卡号录入
        /// </summary>
        private bool InputVipInfo()
        {
            // The card dialog is modal; `RetVipInfo` stays null when the cashier cancels, which
            // aborts member entry with no state changed.
            FrmInputVip frmVipNo = new FrmInputVip(AppInfo.BranchNo);
            frmVipNo.ShowDialog();
            // The POS id area is redrawn after the dialog closes, whether or not a card was
            // chosen.
            _frmMain.SetScreenForPosId();
            if (frmVipNo.RetVipInfo == null)
            {
                _frmMain.ShowMessage("取消会员输入!");
                _frmMain.ClearInput();
                return false;
            }

            t_rm_vip_info vipInfo = frmVipNo.RetVipInfo;

            ///会员卡需要密码
            if (Global.GVip.IsVipNeedPwd && vipInfo.pass.TryStr().Trim() != String.Empty)
            {
                // A password prompt appears only when the option is on and the card actually has a
                // non-blank password; cards without one skip straight to the photo step.
                var frmVipPwd = new FrmInputPwd(vipInfo.pass);
                frmVipPwd.ShowDialog();
                if (!frmVipPwd.IsValid)
                {
                    _frmMain.ShowMessage("取消会员密码输入!");
                    _frmMain.ClearInput();
                    return false;
                }
            }

            ///显示会员照片
            if (Global.GVip.DisplayVipPhoto)
            {
                // The photo dialog is informational only; its result is not checked, so closing it
                // never cancels member entry.
                var frmPhoto = new FrmVipPhoto(vipInfo);
                frmPhoto.ShowDialog();
            }

            //获取当前积分 
            //计算弹出消息
            _frmMain.SetVipSaleState(true, vipInfo);

            // Points shown are ralvibex_num minus dec_num to two decimals, e.g. 120.5 accrued and 20
            // used shows 100.50.
            string vipMsg = string.Format("会员卡号[{0}] 姓名[{1}] 积分：{2} 类型：{3}", Global.GVip.IsVipNoInvisible ? "*******" : vipInfo.card_no, vipInfo.vip_name, (vipInfo.ralvibex_num - vipInfo.dec_num).ToString("0.00"), vipInfo.type_name);

            // Offline, the points figure is left out of the message.
            if (!GConn.IsConnectServer)
            {
                vipMsg = string.Format("会员卡号[{0}] 姓名[{1}] 类型：{2}", Global.GVip.IsVipNoInvisible ? "*******" : vipInfo.card_no, vipInfo.vip_name, vipInfo.type_name);
            }

            // The birthday is shown as month.day, followed by the calendar type from `bth_flag`,
            // or "公历" (Gregorian) when the flag is empty.
            if (vipInfo.birthday != null)
            {
                vipMsg += string.Format(" 生日：{0}({1})", vipInfo.birthday.Value.ToString("M.d"), (string.IsNullOrEmpty(vipInfo.bth_flag) ? "公历" : vipInfo.bth_flag));
            }

            // `ProcodeType` "2" adds the first mother-and-baby record. Its baby name and birthday
            // are stored in `annex_property1` and `annex_property2`, and both become empty strings
            // when there is no record or the birthday is DBNull. Any other `ProcodeType` just
            // closes the message with "！".
            if (Global.GParam.ProcodeType.Equals("2"))
            {
                String vipName = "";
                String vipBirthday = "";
                DataTable dt = _vipBll.GetVipMotherHood(vipInfo.card_id);
                if (dt != null && dt.Rows.Count > 0)
                {
                    vipName = dt.Rows[0]["baby_name"].ToString();
                    vipBirthday = dt.Rows[0]["baby_birthday_date"] == DBNull.Value ? "" : dt.Rows[0]["baby_birthday_date"].TryDateTime().Value.ToString("yyyy-MM-dd");
                }
                if (!String.IsNullOrEmpty(vipName))
                {
                    vipMsg += string.Format(" 宝宝姓名:{0}", vipName);
                }
                vipInfo.annex_property1 = vipName;
                vipInfo.annex_property2 = vipBirthday;
            }
            else
            {
                vipMsg += "！";
            }

            // The member panel is drawn here, after `SetVipSaleState` has already put the card
            // into the sale state, and before any of the prompts below.
            _frmMain.SetScreenForVip();

            if (Global.GVip.IsVipBirthAwoke && vipInfo.birthday != null)
            {
                // An empty `bth_flag` is written back as "公历" on the member object, so later code
                // sees an explicit calendar type.
                if (string.IsNullOrEmpty(vipInfo.bth_flag))
                {
                    vipInfo.bth_flag = "公历";
                }
                DateTime now = DateTime.Now;
                if (vipInfo.bth_flag == "农历")
                {
                    // For lunar birthdays, today is converted with `GetLaunDay` so it can be
                    // compared with the stored lunar birth month and day.
                    now = SICalendar.GetLaunDay(DateTime.Now);
                }
                now = now.Date;
                DateTime birthday = vipInfo.birthday.Value.Date;
                // The next birthday is built in the current year. If today's day-of-year is
                // already past the birthday's day-of-year, it moves to next year. For example,
                // with today on day 300 and the birthday on day 100, `year` is incremented.
                int year = DateTime.Now.Year;
                int birthmonth = birthday.Month;
                int birthday1 = birthday.Day;


                if (now.DayOfYear > birthday.DayOfYear)
                {
                    year++;
                }
                // A 29 February birthday falls back to the 28th when the target year is not a leap
                // year, so the `DateTime` constructor does not throw.
                if (birthmonth == 2 && birthday1 == 29 && !DateTime.IsLeapYear(year))
                {
                    birthday1 = 28;
                }
                birthday = new DateTime(year, birthmonth, birthday1);

                if (now.Date == birthday.Date)
                {
                    MsgBox.Show(string.Format("{0}：今天是你的生日!", vipInfo.vip_name, birthday.ToString("yyyy年MM月dd日")));
                }
                else if (Global.GVip.VipBirthDays > 0 && now > birthday.AddDays(-Global.GVip.VipBirthDays) && now < birthday)
                {
                    if (vipInfo.bth_flag == "农历")
                    {
                        MsgBox.Show(string.Format("{0}：农历{1}是你的生日!", vipInfo.vip_name, birthday.ToString("yyyy年MM月dd日")));
                    }
                    else
                    {
                        MsgBox.Show(string.Format("{0}：公历{1}是你的生日!", vipInfo.vip_name, birthday.ToString("yyyy年MM月dd日")));
                    }
                }
            }

            // Gift, purchase-history and free-item prompts all query the server, so they run only
            // online.
            if (GConn.IsConnectServer)
            {
                #region 处理会员赠送
                VipBll vipBll = new VipBll();


                // Available points are accrued minus used. The gift alert needs a positive balance
                // and `GetVipGiftForFull` to report a gift reachable at that balance for the
                // store.
                if (Global.GVip.IsVipGiftAlret && vipInfo.ralvibex_num - vipInfo.dec_num > 0 && vipBll.GetVipGiftForFull(Global.GSale.StoreNo, vipInfo.ralvibex_num - vipInfo.dec_num))
                {
                    MsgBox.Show(string.Format("尊敬的{0}：{1} 先生/女士您有积分礼品可兑换!", vipInfo.card_id, vipInfo.vip_name));
                }

                if (Global.GParam.ProcodeType.Equals("1"))
                {
                    if (Global.GVip.IsShowUS)
                    {
                        // This condition reduces to: the product is `UMP_SIM`, or `IsItem_usage`
                        // is set.
                        if (AppInfo.ProductFlag == ProductType.UMP_SIM || (AppInfo.ProductFlag != ProductType.UMP_SIM && Global.GParam.IsItem_usage))
                        {
                            DataTable dtSaleUS = vipBll.GetSaleForUS(Global.GSale.BranchNo, vipInfo.card_id);
                            if (dtSaleUS != null && dtSaleUS.Rows.Count > 0)
                            {
                                FrmVipSaleUS vipSaleUS = new FrmVipSaleUS(dtSaleUS);
                                vipSaleUS.ShowDialog();
                            }
                        }
                    }
                }

                // The free-item list is fetched online regardless of `IsShowUS`; that flag only
                // decides how it is offered.
                DataTable dtVipItemList = vipBll.GetVipItemList(vipInfo.card_id);
                if (Global.GVip.IsShowUS)
                {
                    // With `IsShowUS` on, the cashier is asked first. Setting `IsGiv` once they
                    // agree stops the question from coming back on later member entries while the
                    // flag stays set.
                    if (dtVipItemList != null && dtVipItemList.Rows.Count > 0 && !IsGiv)
                    {
                        if (MsgBox.ShowYesNo("您有赠送商品可以领取，是否领取？") == DialogResult.Yes)
                        {
                            IsGiv = true;
                            FrmVipItemList frm = new FrmVipItemList(dtVipItemList);
                            frm.ShowDialog();
                            if (frm.RetDt != null && frm.RetDt.Rows.Count > 0)
                            {
                                GetItemsToMain(frm.RetDt, vipInfo);
                            }
                        }
                    }
                }
                else
                {
                    // With `IsShowUS` off, the list dialog opens directly, and an empty list
                    // produces a "no gift items" message instead.
                    if (dtVipItemList != null && dtVipItemList.Rows.Count > 0)
                    {
                        FrmVipItemList frm = new FrmVipItemList(dtVipItemList);
                        frm.ShowDialog();
                        if (frm.RetDt != null && frm.RetDt.Rows.Count > 0)
                        {
                            GetItemsToMain(frm.RetDt, _frmMain.VipInfo);
                        }
                    }
                    else
                    {
                        MsgBox.Show("无赠送商品！");
                    }
                }
                #endregion


            }

            //判断在交易明细中重设价格

            if (_frmMain.PosState == PosOpState.POS_OP_INIT && _frmMain.BindingSaleFlow.Count >= 1)
            {
                ResetSaleFlowByVip(_frmMain.VipSaleState);
            }

            return true;
        }

        /// <summary>
        /// 会员登录后重新计算单品价格
        /// </summary>
        /// <returns></returns>
        private bool ResetSaleFlowByVip()
        {
            // The rows are copied out first because `BindingSaleFlow` is cleared next, and each
            // kept row is then replayed through the normal item and quantity keys.
            List<t_rm_saleflow> list = new List<t_rm_saleflow>();
            foreach (var item in _frmMain.ListSaleFlow)
            {
                list.Add(item);
            }

            _frmMain.BindingSaleFlow.Clear();

            foreach (t_rm_saleflow row in list)
            {
                // Gift rows (`sell_way` "C", as set by `GetItemsToMain`) and "R" rows are dropped
                // rather than replayed.
                if (row.sell_way == "C" || row.sell_way == "R")
                {
                    continue;
                }

                // The order matters: the item number is entered and committed with `FunKeyPLU`
                // before the quantity is entered and applied with `FunKeyNum` to that new line.
                // The false arguments are passed to both keys for every replayed row.
                _frmMain.InputText = row.item_no;

                FunKeyPLU(false);

                _frmMain.InputText = row.sale_qnty.ToString();

                FunKeyNum(false);
            }

            _frmMain.GeneralRefresh();

            return true;
        }

        /// <summary>
        /// 会员登录取消后重新计算价格
        /// </summary>
        /// <param name="isVip"></param>
        private bool ResetSaleFlowByVip(bool isVip)
        {
            // Passing the whole cart to `SaleQtyInPLU` runs first, then each line is given a
            // member price, or has its `source_vip_price` zeroed when `isVip` is false.
            SaleQtyInPLU(_frmMain.ListSaleFlow, true);


            foreach (var item in _frmMain.ListSaleFlow)
            {
                if (isVip)
                {
                    this.SetVipPrice(item);
                }
                else
                {
                    item.source_vip_price = 0;
                }
            }

            // After repricing, the screen is refreshed and the cart is written to the temporary
            // store, with the member attached only while the member sale state is on.
            _frmMain.GeneralRefresh2();

            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);

            return true;
        }


        /// <summary>
        /// 根据会员信息显示
        /// </summary>
        private void SetVipPrice(t_rm_saleflow saleflow)
        {
            // `tmp` is the candidate member price, `cprice` is the member-tier price, and `hasC`
            // records whether any member pricing rule applied.
            decimal tmp = 0;//折扣后的价格
            decimal cprice = 0;//会员价
            bool hasC = false;


            //取会员类型对应价格
            switch (_frmMain.VipInfo.price_type)
            {
                // The card's `price_type` picks one of five member price columns, and types 0 and
                // unknown values use the first. A zero column means "no member price", so the
                // current `sale_price` is used.
                case 0:
                case 1:
                    cprice = saleflow.vip_price == 0 ? saleflow.sale_price : saleflow.vip_price;
                    break;
                case 2:
                    cprice = saleflow.vip_price2 == 0 ? saleflow.sale_price : saleflow.vip_price2;
                    break;
                case 3:
                    cprice = saleflow.vip_price3 == 0 ? saleflow.sale_price : saleflow.vip_price3;
                    break;
                case 4:
                    cprice = saleflow.vip_price4 == 0 ? saleflow.sale_price : saleflow.vip_price4;
                    break;
                case 5:
                    cprice = saleflow.vip_price5 == 0 ? saleflow.sale_price : saleflow.vip_price5;
                    break;
                default:
                    cprice = saleflow.vip_price == 0 ? saleflow.sale_price : saleflow.vip_price;
                    break;
            }

            // `sale_way` "1" takes the tier price as is. Discount modes "2" (on the tier price)
            // and "0" (on `source_price`) apply only when the item allows discounting (`en_dis`
            // "1") or `IsPriceDctVip` is set. Any other `sale_way` leaves the line untouched.
            if (_frmMain.VipInfo.sale_way == "1")
            {
                tmp = cprice;
                hasC = true;
            }
            else if (saleflow.en_dis == "1" || Global.GParam.IsPriceDctVip)//IsPriceDctVip为True时可以参与会员折扣
            {
                //按折扣比计算
                if (_frmMain.VipInfo.sale_way == "2")//以售价打折
                {
                    tmp = cprice * _frmMain.VipInfo.discount;

                    hasC = true;

                }
                else if (_frmMain.VipInfo.sale_way == "0") //以原价打折
                {
                    tmp = saleflow.source_price * _frmMain.VipInfo.discount;

                    hasC = true;

                }

            }

            // A member price is applied only when it beats the current sale price. For example,
            // with `sale_price` 10, no tier price, `sale_way` "2", discount 0.9 and quantity 2,
            // `tmp` is 9, so the price becomes 9 and the money 18.
            if (hasC)
            {
                if (tmp < saleflow.sale_price)
                {
                    // The line is tagged "pv" and its promotion plan number is cleared.
                    saleflow.spec_flag = "pv";
                    saleflow.sale_price = tmp;
                    saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
                    saleflow.plan_no = string.Empty;
                    saleflow.source_vip_price = tmp;
                }
                else
                {
                    // When the member price is not lower, the line keeps its price and
                    // `source_vip_price` is reset to 0.
                    saleflow.source_vip_price = 0;
                }
            }
        }

        /// <summary>
        /// 将赠送的商品返回到收银列表
        /// </summary>
        /// <param name="dt"></param>
        public void GetItemsToMain(DataTable dt, t_rm_vip_info vipinfo)
        {
            // Each selected row is looked up as a normal item with quantity 1; rows whose item
            // cannot be found are skipped silently.
            foreach (DataRow item in dt.Rows)
            {
                t_rm_saleflow sf = _itemBll.GetItemInfo(Global.GSale.BranchNo, item["item_no"].TryStr(), 1, Global.GParam.IsShowItemFullName);
                if (sf != null)
                {
                    // Gift lines are marked `sell_way` "C" at zero price and money. They take the
                    // quantity from `send_qty`, keep the gift record id in `temp_rec_flow_id`, and
                    // carry the member's card so the claim can be tied back to it.
                    sf.sell_way = "C";
                    sf.sale_price = 0;
                    sf.sale_money = 0;
                    sf.sale_qnty = item["send_qty"].TryDec();
                    sf.temp_rec_flow_id = item["flow_id"].TryInt();
                    sf.card_id = vipinfo.card_id;
                    sf.card_no = vipinfo.card_no;
                    sf.temp_dram_flag = "1";
                    sf.memo = "领取赠品";


                    // After each added line, the bindings and totals are refreshed, and the line
                    // is logged as a PLU entry with zero money.
                    _frmMain.BindingSaleFlow.Add(sf);
                    _frmMain.BindingSaleFlow.ResetBindings(false);
                    _frmMain.SetTotalAmt();

                    _retMsg = "交易商品<" + sf.item_no + ">数量<" + sf.sale_qnty.ToString(Global.GParam.FormatQty) + ">";
                    GLog.WritePosOperLog("PLU", false, sf.item_no, sf.sale_money, sf.sale_price, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, _retMsg, Global.GSale.CashierNo);
                }
            }
        }


        #endregion

        /// <summary>
        /// 退出检查挂单
        /// </summary>
        public bool ExitCheckHungBill()
        {
            // When `IsExitHangBill` is on, exit is refused while the current cashier still has
            // parked bills; otherwise exit is always allowed.
            if (Global.GParam.IsExitHangBill)
            {
                HungBillBll hbd = new HungBillBll();
                int hungCount = hbd.CheckOperIdHungFlow(Global.GSale.CashierNo);
                if (hungCount > 0)
                {
                    _retMsg = string.Format("存在{0}挂单记录，请先对挂单进行处理后再继续。", hungCount);
                    MsgBox.Show(_retMsg);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 挂单/取挂单
        /// </summary>
        public bool FunKeyGdj()
        {
            // Returns are refused here first, so of the two sale ways allowed by the later state
            // check, only normal selling can get through.
            if (_frmMain.CurSaleWay == PosSaleWay.POS_SALE_BACK)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }

            HungBillBll hbd = new HungBillBll();
            _frmMain.ShowMessage("挂单开始！");


            if (_frmMain.PosState != PosOpState.POS_OP_INIT || (_frmMain.CurSaleWay != PosSaleWay.POS_SALE_NORMAL && _frmMain.CurSaleWay != PosSaleWay.POS_SALE_BACK))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            // The grant check works on a clone of the operator, so whatever `PosCheckGrant` does
            // to its ref argument does not reach `Global.GSale.Operator`.
            t_sys_operator operpower = Global.GSale.Operator.Clone() as t_sys_operator;

            if (!GFunc.PosCheckGrant(ref operpower, PosGrant.POS_SUPER_GRANT_UNLOCK))
            {
                _frmMain.ShowMessage("挂单取消！");
                return false;
            }


            // One key serves both directions: a non-empty cart is parked, and an empty cart starts
            // a recall.
            if (_frmMain.BindingSaleFlow.Count > 0)
            {
                return SaveGDJData();
            }
            else
            {
                return GetGDJData();
            }
        }



        /// <summary>
        /// 保存挂单数据
        /// </summary>
        private bool SaveGDJData()
        {

            string hunNo = "0001";
            int maxNo;
            int i;

            HungBillBll hbd = new HungBillBll();

            // Numbers from 1 up to the highest existing number plus one are tried, and the first
            // for which `CheckHungBill` returns false is used. For example, with 0001 and 0003
            // parked, the maximum is 3 and 0002 is chosen. Going past `HungBillMaxNo` aborts the
            // save.
            maxNo = hbd.GetMaxHungBillFlow().TryInt();

            for (i = 1; i < (maxNo + 2); i++)
            {
                if (i > Global.GParam.HungBillMaxNo)
                {
                    _frmMain.ShowMessage("已经达到最大挂单数量限制，不能再挂单。");
                    return false;
                }

                if (!hbd.CheckHungBill(i.ToString("0000").TryStr()))
                {
                    hunNo = i.ToString("0000"); //找到第一个可用的挂单编号
                    break;
                }
            }

            t_rm_hungbill hunBill = new t_rm_hungbill();

            hunBill.flow_no = hunNo;
            hunBill.sale_man = Global.GSale.SaleMan.sale_id;
            // The member card id is stored with the bill so `GetGDJData` can restore the member;
            // it is empty when no member is active.
            hunBill.vip_cardid = (_frmMain.VipSaleState ? _frmMain.VipInfo.card_id : "");

            // If the insert throws, the cart and member are left in place and the method returns
            // false.
            try
            {
                hbd.InsertHungBill(_frmMain.ListSaleFlow, hunBill);
            }
            catch (Exception ex)
            {
                MsgBox.Show("挂单失败,详细信息：\r\n" + ex.Message);
                _frmMain.ShowMessage("挂单失败!");
                return false;
            }

            GLog.WritePosOperLog("GDJ", false, "", 0, 0, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, "", Global.GSale.CashierNo);

            _frmMain.ShowMessage(string.Format("第{0}笔挂单，开始交易。", i.ToString()));

            ///挂单打印
            if (Global.GParam.IsPrtHangBil && GDevice.PosPrinter != null)
            {
                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                PrintPaper _pp = new PrintPaper(GDevice.PosPrinter);
                List<PrintString> pListData = new List<PrintString>();

                decimal total = 0;

                foreach (var item in _frmMain.ListSaleFlow)
                {
                    total += item.sale_money;
                };

                pListData.Add(new PrintString(string.Format("==========挂单凭证=======")));
                pListData.Add(new PrintString(string.Format("第{0}笔挂单，时间:{1}", i, DateTime.Now.ToString())));
                pListData.Add(new PrintString(string.Format("金额:{0}  收银台号:{1}", total.ToString(Global.GParam.FormatMoney), Global.GSale.PosId)));
                pListData.Add(new PrintString(string.Format("         谢谢惠顾        ")));
                pListData.Add(new PrintString(string.Format("        欢迎下次光临     ")));

                GFunc.AddListPrt(pListData, _pp.PrintFooterEmptyLine());

                if (GLog.IsLogBillPrint)
                {
                    GLog.WritePrintInfo(pListData);
                }

                try
                {
                    GDevice.PosPrinter.PrintOut(pListData);
                    GDevice.PosPrinter.PrintCut();
                }
                finally
                {
                    GDevice.PosPrinter.ClosePrinter();
                }
            }

            LostSaveBll lostsaveBll = new LostSaveBll();

            // Once parked, the temporary crash-recovery copy of the cart is deleted and the sale
            // state is reset, so the next sale starts empty.
            lostsaveBll.DeleteTempData(DeleteModel.TEMP);

            _frmMain.ResetSaleState(false, false);

            return true;
        }

        /// <summary>
        /// 取出挂单信息
        /// </summary> 
        private bool GetGDJData()
        {
            HungBillBll hbd = new HungBillBll();
            int hungBillCount = hbd.GetHungBillCount();


            if (hungBillCount <= 0)
            {
                _frmMain.ShowMessage("无商品挂过单或数据损坏！");
                return false;
            }

            string getSheetNo;

            // With exactly one parked bill, the highest bill number is taken as its number without
            // showing the picker.
            if (hungBillCount == 1)
            {
                getSheetNo = hbd.GetMaxHungBillFlow();
            }
            else
            {
                FrmHungBill frm = new FrmHungBill();

                frm.ShowDialog();

                //取消交易，无返回值
                if (frm.IsCancel)
                {
                    return false;
                }
                getSheetNo = frm.SheetNo;
            }


            //取得信息
            t_rm_hungbill getHunBill = hbd.GetHungBill(getSheetNo);

            if (getHunBill != null)
            {
                //会员
                if (!string.IsNullOrEmpty(getHunBill.vip_cardid))
                {
                    VipBll vipBll = new VipBll();

                    t_rm_vip_info vip = vipBll.GetVipInfo(getHunBill.vip_cardid);

                    bool hasVip = true;

                    // If the stored card no longer resolves, an empty member object is installed
                    // with the member state off, so the screen still shows the member panel.
                    if (vip == null)
                    {
                        hasVip = false;

                        vip = new t_rm_vip_info();
                    }

                    _frmMain.SetVipSaleState(hasVip, vip);
                    _frmMain.SetScreenForVip();
                }

                //营业员
                string saleID = string.IsNullOrEmpty(getHunBill.sale_man) ? "" : getHunBill.sale_man;
                // The salesperson saved with the bill becomes the current global salesperson for
                // this store.
                if (!string.IsNullOrEmpty(saleID))
                {
                    Global.GSale.SaleMan = new SaleManBll().GetSaleManInfo(saleID.Trim(), Global.GSale.StoreNo);
                    _frmMain.SetScreenForSaleMan();
                }

                //取得交易商品
                List<t_rm_saleflow> listSF = hbd.GetHungFlow(getSheetNo, Global.GSale.StoreNo);

                // Parked lines are appended to the cart, which `FunKeyGdj` only reaches when the
                // cart is empty.
                if (listSF != null)
                {
                    foreach (var item in listSF)
                    {
                        _frmMain.ListSaleFlow.Add(item);
                    }
                }

                _frmMain.GeneralRefresh();

                _frmMain.ShowMessage("调出挂单成功");


                // The parked bill is removed only after its lines are on screen. The restored cart
                // is then saved to the temporary store so it can be recovered after a crash.
                hbd.DelHungBill(getHunBill.flow_no);

                this._lostSaveBll.SaveTempSaleRow(this._frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);

            }

            return true;
        }




        #region 非交易

        /// <summary>
        /// 非交易数据插入
        /// </summary>
        public bool FunKeyPrilevo()
        {
            if (_frmMain.CurSaleWay == PosSaleWay.POS_SALE_BACK)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }


            // A non-sale cash entry needs an idle or initial POS, an empty cart, a normal sale way
            // and a server connection.
            if (_frmMain.PosState != PosOpState.POS_OP_INIT && _frmMain.PosState != PosOpState.POS_OP_IDLING)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }

            if (_frmMain.ListSaleFlow.Count > 0)
            {
                _frmMain.ShowMessage("销售状态下，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("断网状态下，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }


            FrmPrilevo frmPrilevo = new FrmPrilevo();
            frmPrilevo.ShowDialog();

            if (frmPrilevo.IsCancel)
            {
                _frmMain.ShowMessage("取消非交易！");
                _frmMain.ClearInput();
                return false;
            }

            // The dialog supplies the payment name, amount and memo. The rest of the pay record is
            // filled here: one line with a fresh flow number in RMB at rate 1, and a paid amount
            // equal to the entered amount.
            t_rm_payflow payflow = frmPrilevo.RetPayflow;
            string flowno = GFunc.GetFlowNo();
            payflow.flow_id = 1;
            payflow.flow_no = flowno;
            payflow.branch_no = Global.GSale.StoreNo;
            payflow.card_no = string.Empty;
            payflow.coin_no = "RMB";
            payflow.coin_rate = 1;
            payflow.pay_amount = payflow.sale_amount;
            payflow.oper_date = DateTime.Now;
            payflow.oper_id = Global.GSale.CashierNo;
            payflow.counter_no = string.Empty;
            payflow.shift_no = string.Empty;

            //非交易只记录POS_RM_PAYFLOW中
            List<t_rm_payflow> listpay = new List<t_rm_payflow>();
            listpay.Add(payflow);

            // Only this pay record is written, with no sale lines (the second argument is null),
            // inside one transaction. On any failure it is logged, rolled back and rethrown, and
            // the connection is closed either way.
            IDbTransaction payTrans = CommBll.BeginSQLTrans();

            try
            {
                this.bll.SavePosBill(true, null, listpay, payTrans);

                var ralvibexBll = new AccountBll();
                ralvibexBll.SaveCashierPayFlow(listpay);

                payTrans.Commit();
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                payTrans.Rollback();

                throw ex;
            }
            finally
            {
                if (payTrans.Connection != null)
                {
                    payTrans.Connection.Close();
                    payTrans.Connection.Dispose();
                }
            }

            // The cash drawer opens only after the commit; a thrown error stops before it opens.
            GDevice.OpenCash(Global.GSale.CashierNo);


            //打印非交易
            if (GDevice.PosPrinter != null && !_frmMain.IsStopPrint)
            {
                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                PrintPaper _pp = new PrintPaper(GDevice.PosPrinter);
                List<PrintString> pListData = new List<PrintString>();

                pListData.Add(new PrintString("============================="));
                pListData.Add(new PrintString(string.Format("打印时间: {0}", payflow.oper_date)));
                pListData.Add(new PrintString(string.Format("小 票 号: {0}", flowno)));
                pListData.Add(new PrintString(string.Format("交易类型: 非交易")));
                pListData.Add(new PrintString(string.Format("收 银 员: {0}", Global.GSale.CashierNo)));
                pListData.Add(new PrintString(string.Format("付款名称: {0}", payflow.pay_name)));
                // A negative amount is printed as expense (支出); zero or positive is printed as
                // income (收入).
                if (payflow.sale_amount.TryDec() < 0)
                {
                    pListData.Add(new PrintString(string.Format("收支标示: 支出 ")));
                }
                else
                {
                    pListData.Add(new PrintString(string.Format("收支标示: 收入")));
                }
                pListData.Add(new PrintString(string.Format("收支金额: {0}", payflow.sale_amount)));
                pListData.Add(new PrintString(string.Format("备    注: {0}", payflow.memo)));


                GFunc.AddListPrt(pListData, _pp.PrintFooterEmptyLine());

                if (GLog.IsLogBillPrint)
                {
                    GLog.WritePrintInfo(pListData);
                }

                // The slip body is printed `BillPrtNum` times, followed by a single cut; a count
                // of 0 or less prints nothing but still cuts.
                for (int i = 0, j = Global.GParam.BillPrtNum; i < j; i++)
                {
                    GDevice.PosPrinter.PrintOut(pListData);
                }

                GDevice.PosPrinter.PrintCut();
                GDevice.PosPrinter.ClosePrinter();

            }

            // The sale state is reset and the screen refreshed after the entry, whether or not a
            // slip was printed.
            _frmMain.ResetSaleState(false, true);
            _frmMain.GeneralRefresh();

            return true;
        }
        #endregion


        #region 营业员输入
        /// <summary>
        /// 营业员功能
        /// </summary>
        public bool FunKeyDou()
        {
            _frmMain.ShowMessage("营业员输入");
            if (_frmMain.PosState != PosOpState.POS_OP_INIT || (_frmMain.CurSaleWay != PosSaleWay.POS_SALE_NORMAL && _frmMain.CurSaleWay != PosSaleWay.POS_SALE_BACK))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            // Unless `IsSalesMore` allows several salespeople per bill, the salesperson can only
            // be changed while the cart is empty.
            if (!Global.GParam.IsSalesMore)
            {
                if (_frmMain.ListSaleFlow.Count > 0)
                {
                    _frmMain.ShowMessage("一单不能多营业员！");
                    return false;
                }
            }

            FrmInputSaler frmpwd = new FrmInputSaler();
            frmpwd.ShowDialog();

            // A null `RetSaleMan` means the dialog was cancelled, and the current salesperson
            // stays unchanged.
            t_rm_saleman saleman = frmpwd.RetSaleMan;

            _frmMain.SetScreenForPosId();
            if (saleman == null)
            {
                _retMsg = "营业员输入取消!";
                _frmMain.ShowMessage(_retMsg);
                _frmMain.ClearInput();
                return false;
            }
            _retMsg = "当前营业员:" + saleman.sale_name + "[" + saleman.sale_id + "]";
            // A chosen salesperson sets `_hvaeCash`, replaces the global salesperson and is
            // written to the local operation log.
            _hvaeCash = true;
            Global.GSale.SaleMan = saleman;
            GLog.WriteLocalOperLog(_retMsg);

            _frmMain.SetScreenForSaleMan();
            _frmMain.ShowMessage(_retMsg);

            _frmMain.ClearInput();
            return true;
        }

        #endregion

        /// <summary>
        /// 客户信息操作
        /// </summary>
        public bool FunKeyCust()
        {
            _frmMain.ShowMessage("客户信息操作！");
            // Customer editing needs a server connection, must not be in practice mode, and needs
            // an idle or initial POS.
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return false;
            }

            if (Global.GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }

            if (_frmMain.PosState != PosOpState.POS_OP_INIT && _frmMain.PosState != PosOpState.POS_OP_IDLING)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }

            FrmCustPos _frmCustPos = new FrmCustPos();
            _frmCustPos.ShowDialog();
            if (_frmCustPos.IsCancel)
            {
                _frmMain.ShowMessage("！");
                _frmMain.ClearInput();
                return false;
            }
            // The customer chosen in the dialog is handed to the main form through `SetCust`.
            _frmMain.SetCust(_frmCustPos.RetSaleflow);
            return false;
        }

        /// <summary>
        /// 会员充值权限功能
        /// </summary>
        /// <returns></returns>
        public bool VIPRechargeGrant()
        {


            //权限验证
            t_sys_operator operpower = Global.GSale.Operator.Clone() as t_sys_operator;
            // The stored-value grant is checked on a cloned operator. A refusal shows a cancel
            // message and opens nothing.
            if (!GFunc.PosCheckGrant(ref operpower, PosGrant.POS_STORED_VALUE))
            {
                _frmMain.ShowMessage("会员充值取消！");
                return false;
            }


            // The recharge form receives the receipt-print option and the logged-in operator's id.
            // Its outcome is not inspected, so the method returns true once the form closes.
            new EVMETOR.Renbenor.Client.Modules.FrmValueCardRecharge()
            {
                IfPrint = Global.GVip.IsRechargeIfPrint,
                CurOperId = Global.GSale.Operator.oper_id
            }
            .ShowDialog();

            return true;

        }
    }
}
