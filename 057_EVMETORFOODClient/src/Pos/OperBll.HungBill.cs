/*
 * Handles member pricing, suspending and recalling a sale, salesperson entry, stored-value
 * recharge checks, weigh rounding and order dispatch for the POS main form. All of it reads and
 * writes state held on _frmMain (the sale lines in ListSaleFlow, the member in VipInfo or
 * KZRetInfo, the sale state and mode) and the global GSale, GParam and GVip values. FunKeyGdj is
 * one key for two jobs: it saves the current lines as a hung bill through SaveGDJData, or, when no
 * lines exist, restores one through GetGDJData. SetVipPrice and SetKZVipPrice only ever lower a
 * line's sale_price. ResetSaleFlowByKZVip applies SetKZVipPrice to every line, then refreshes the
 * screen and rewrites the temporary backup.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using System.Data;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.Balance;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.FOOD.VIP;
using KzMemberPay.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.Modules;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class OperBll : IDisposable
    {
        /// <summary>
        /// 设置会员价格
        /// </summary>
        /// <param name="saleflow"></param>
        private void SetVipPrice(t_rm_saleflow saleflow)
        {
            // price starts at 0 and isVipPrice at false; if no branch below sets them, the final
            // block does nothing and the line keeps its price.
            decimal price = 0;
            decimal vipPrice = 0;
            bool isVipPrice = false;

            // 会员价类型 0原价1会员价 2会员价2 3会员价3 4会员价4 5会员价5
            switch (_frmMain.VipInfo.price_type)
            {
                // Types 0 and 1, and any value not listed, all read vip_price; types 2 to 5 read
                // the matching tier field.
                case 0:
                case 1:
                    vipPrice = saleflow.vip_price;
                    break;
                case 2:
                    vipPrice = saleflow.vip_price2;
                    break;
                case 3:
                    vipPrice = saleflow.vip_price3;
                    break;
                case 4:
                    vipPrice = saleflow.vip_price4;
                    break;
                case 5:
                    vipPrice = saleflow.vip_price5;
                    break;
                default:
                    vipPrice = saleflow.vip_price;
                    break;
            }
            // Sale way "1" uses the tier price scaled by unit_spec, whether or not the item allows
            // discount. For example, vip_price 5 and unit_spec 2 give 10.
            if (_frmMain.VipInfo.sale_way == "1")//会员价，就取vipPrice
            {
                price = vipPrice * saleflow.unit_spec ;
                isVipPrice = true;
            }
            else if (saleflow.en_dis == "1" || GParam.IsPriceDctVip)
            {
                // Discount ways apply only when the item allows discount (en_dis "1") or
                // IsPriceDctVip is set. Way "2" gives vipPrice × unit_spec × discount, e.g. 5 × 2
                // × 0.9 = 9. Way "0" gives source_price × discount with no unit_spec factor, e.g.
                // 12 × 0.8 = 9.6.
                if (_frmMain.VipInfo.sale_way == "2") //会员价按折扣 
                {
                    price = vipPrice * saleflow.unit_spec * _frmMain.VipInfo.discount;
                    isVipPrice = true;
                }
                else if (_frmMain.VipInfo.sale_way == "0")//按原价个的折扣计算
                {
                    price = saleflow.source_price * _frmMain.VipInfo.discount;

                    isVipPrice = true;
                }

            }

            // 会员日折扣
            if (GVip.VipDateType != "0")
            {
                // VipDate holds one "1"/other flag per day. A 31-character string is indexed by
                // day of month minus one. A 7-character string is indexed by weekday, with Sunday
                // mapped to 7, so Monday reads index 0 and Sunday index 6. Any other length makes
                // both flags false.
                bool IsVipDate = (GVip.VipDate).Length == 31 && (GVip.VipDate).Substring(DateTime.Now.Day - 1, 1) == "1";
                bool IsVipWeek = (GVip.VipDate).Length == 7 && (GVip.VipDate).Substring((int)(DateTime.Now.DayOfWeek == 0 ? 7 : Convert.ToInt32(DateTime.Now.DayOfWeek)) - 1, 1) == "1";

                if (IsVipDate || IsVipWeek)
                {
                    // The member-day rate replaces price only when it is lower. For example,
                    // source_price 10 and discount2 0.8 give 8, which beats a price of 9. Because
                    // price stays 0 when no member price was found above, this step can only lower
                    // a price already set.
                    if (saleflow.source_price * _frmMain.VipInfo.discount2 < price)
                    {
                        price = saleflow.source_price * _frmMain.VipInfo.discount2;
                        isVipPrice = true;
                    }
                }
            }

            if (isVipPrice)
            {
                // The line changes only when the member price is strictly below the current
                // sale_price. It is then marked "pv", sale_money is recomputed (price 8 × qty 3 =
                // 24), plan_no is cleared and the price is kept in source_vip_price. Since
                // sale_price itself is overwritten, calling this again never raises it.
                if (price < saleflow.sale_price)
                {
                    saleflow.spec_flag = "pv";
                    saleflow.sale_price = price;
                    saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
                    saleflow.plan_no = string.Empty;
                    saleflow.source_vip_price = price;
                }
                else
                {
                    // When the member price does not win, only source_vip_price is reset and the
                    // form's VipLessSalePrice flag is cleared; sale_price is left as it is.
                    saleflow.source_vip_price = 0; // 为了刷新 清零
                    _frmMain.VipLessSalePrice = false;
                }
            }
        }

        /// <summary>
        /// 重置会员价
        /// </summary>
        private void ResetSaleFlowByKZVip(bool isVip)
        {
            // 计算客至会员商品数量，得到商品的要多少才能满足活动
            this.KZSaleQtyInPLU(_frmMain.ListSaleFlow, isVip);

            // 重新处理组合 去重 活动里商品按数量为0时，如果不去重 会出现组合里出现商品
            RemoveOverlap(_frmMain.BindingSaleFlow.DataSource as List<t_rm_saleflow>, false);

            // Each line gets the member price only if a member is present and the member's
            // discountflag is not "1". Otherwise only source_vip_price is zeroed, and this loop
            // does not restore sale_price.
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                if (isVip
                    && _frmMain.MemberKeZhi.discountflag != "1")
                {
                    this.SetKZVipPrice(saleflow);
                }
                else
                {
                    saleflow.source_vip_price = 0;
                }
            }

            // The refresh comes before saving, and the temporary row save keeps the recovery copy
            // in step with the repriced lines.
            this._frmMain.GeneralRefresh();

            this._lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow);
        }
         
        /// <summary>
        /// 设置客至会员价格
        /// </summary>
        /// <param name="saleflow"></param>
        private void SetKZVipPrice(t_rm_saleflow saleflow)
        {
            // Same shape as SetVipPrice, but it uses the MemberKeZhi settings and PriceDiscount.
            // It has no unit_spec factor, no member-day step, and does not touch VipLessSalePrice.
            decimal price = 0;
            decimal vipPrice = 0;
            bool isVipPrice = false;

            // 会员价类型 0原价1会员价 2 会员价2 3会员价3 4会员价4 5会员价5 会员价为0，会员价等于零售价
            switch (_frmMain.MemberKeZhi.price_type)
            {
                 
                        case 0:
                        case 1:
                    // A tier price of 0 falls back to the current sale_price. With sale way "1",
                    // price then equals sale_price, the strict less-than test fails, and the line
                    // is unchanged apart from source_vip_price being zeroed.
                    vipPrice = saleflow.vip_price == 0 ? saleflow.sale_price : saleflow.vip_price;
                            
                            break;
                        case 2:
                    vipPrice = saleflow.vip_price2 == 0 ? saleflow.sale_price : saleflow.vip_price2;

                            break;
                        case 3:
                    vipPrice = saleflow.vip_price3 == 0 ? saleflow.sale_price : saleflow.vip_price3;

                            break;
                        case 4:
                    vipPrice = saleflow.vip_price4 == 0 ? saleflow.sale_price : saleflow.vip_price4;

                            break;
                        case 5:
                    vipPrice = saleflow.vip_price5 == 0 ? saleflow.sale_price : saleflow.vip_price5;

                            break;
                        default:
                    vipPrice = saleflow.vip_price == 0 ? saleflow.sale_price : saleflow.vip_price;

                            break;
                    }
             
            if (_frmMain.MemberKeZhi.sale_way == "1")//会员价，会员价，就取vipPrice
            {
                // The tier price is used as is, not multiplied by unit_spec.
                price = vipPrice;
                isVipPrice = true;
            }
            else if (saleflow.en_dis == "1" || GParam.IsPriceDctVip)
            {
                if (_frmMain.MemberKeZhi.sale_way == "2") //会员价按折扣
                {
                    // Discount on the tier price: a vipPrice of 20 with PriceDiscount 0.85 gives
                    // 17.
                    price = vipPrice * _frmMain.MemberKeZhi.PriceDiscount;
                    isVipPrice = true;

                }
                else if (_frmMain.MemberKeZhi.sale_way == "0") //按原价的折扣计算
                 {
                    // Discount on the original price: source_price 30 × 0.9 = 27.
                    price = saleflow.source_price * _frmMain.MemberKeZhi.PriceDiscount;

                    isVipPrice = true;
                }

            }

            if (isVipPrice)
            {
                // Same write rule as SetVipPrice: the price is applied only when strictly lower,
                // with the line marked "pv" and its money recomputed.
                if (price < saleflow.sale_price)
                {
                    saleflow.spec_flag = "pv";
                    saleflow.sale_price = price;
                    saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
                    saleflow.plan_no = string.Empty;
                    saleflow.source_vip_price = price;
                }
                else
                {
                    saleflow.source_vip_price = 0; // 为了刷新 清零 
                }
            }
        }
        
        /// <summary>
        /// 退出检查挂单
        /// </summary>
        /// <returns></returns>
        public bool ExitCheckHungBill()
        {
            // Only when IsExitHangBill is on are the current cashier's hung bills counted. Any
            // count above zero shows the number and returns false so the caller can block exit.
            if (GParam.IsExitHangBill)
            {
                HungBillBll hungBillBll = new HungBillBll();
                int hungBillFlow = hungBillBll.CheckOperIdHungFlow(GSale.CashierNo);
                if (hungBillFlow > 0)
                {
                    _retMsg = string.Format("存在{0}挂单记录，请先对挂单进行处理后再继续。", hungBillFlow);
                    MsgBox.Show(_retMsg);
                    return false;
                }
            }
            return true;
        }

        #region 挂单操作
        /// <summary>
        /// 挂单操作
        /// </summary>
        /// <returns></returns>
        public bool FunKeyGdj()
        {
            // Return mode and a micro-order sheet (WddSheetNo) are rejected before anything else
            // is shown or created.
            if (_frmMain.CurSaleWay == PosSaleWay.SALE_RETURN)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            if (!string.IsNullOrEmpty(_frmMain.WddSheetNo))
            {
                _frmMain.ShowMessage("当前微订单操作，此功能键无效!");
                return false;
            }
            HungBillBll hungBillBll = new HungBillBll();
            _frmMain.ShowMessage("挂单开始！");

            // Return mode was already turned away above, so in practice this requires normal SALE
            // mode with no operation in progress.
            if ((_frmMain.PosState != PosOpState.SALE_STATE_NONE) ||
                (_frmMain.CurSaleWay != PosSaleWay.SALE && _frmMain.CurSaleWay != PosSaleWay.SALE_RETURN))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            // A clone of the operator is passed by ref to the grant check, and the result is not
            // assigned back to GSale.Operator.
            t_sys_operator oper = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref oper, PosGrant.GRT_HANGBILL))
            {
                _frmMain.ShowMessage("挂单取消！");
                return false;
            }
            bool isSaved = false;
            // With lines on screen the sale is suspended; with none, a suspended sale is recalled
            // into the empty list.
            if (_frmMain.BindingSaleFlow.Count > 0)
            {
                isSaved = SaveGDJData();
            }
            else
            {
                isSaved = GetGDJData();
            }
            // This runs after either branch, whether it succeeded or failed.
            _frmMain.SendSellDataToViceOrEndSell();

            return isSaved;
        }

        /// <summary>
        /// 保存挂单数据
        /// </summary>
        /// <returns></returns>
        private bool SaveGDJData()
        {
            // "0001" is the default, used if the search loop below never breaks.
            string gdjNO = "0001";
            int maxGDJ;
            int tryGdj;
            HungBillBll hungBillBll = new HungBillBll();

            // The loop tries numbers 1 up to max + 1 and takes the first one not in use. For
            // example, with 0001 and 0003 hung, max is 3; 1 is taken and 2 is free, so the number
            // is "0002". Numbers are formatted as four digits.
            maxGDJ = SIString.TryInt(hungBillBll.GetMaxHungBillFlow());
            tryGdj = 0;

            while ((++tryGdj) <= (maxGDJ + 1)) //挂单流水上限在参数列表
            {
                // The cap is checked before availability. With HungBillMaxNo 5 and 0001 to 0005
                // all in use, tryGdj reaches 6 and the bill is refused.
                if (tryGdj > GParam.HungBillMaxNo)
                {
                    _frmMain.ShowMessage("已经达到最大挂单数量限制，不能再挂单。");
                    return false;
                }
                if (!hungBillBll.CheckHungBill((tryGdj.ToString("0000")).TryStr()))
                {
                    gdjNO = (tryGdj.ToString("0000"));
                    break;
                }
            }
            t_rm_hungbill hungbill = new t_rm_hungbill();
            hungbill.flow_no = gdjNO;
            // The counter number is written as the fixed "9999", not the real POS id.
            hungbill.counter_no = "9999"; //POS机号
            hungbill.sale_man = GSale.CashierNo;
            hungbill.vip_cardid = _frmMain.VipInfo.card_id;
            hungbill.vip_discount = _frmMain.VipInfo.discount;
            // On a member day (the same VipDate test as in SetVipPrice), the stored discount
            // becomes the lower of discount and discount2. This applies only while VipSaleState is
            // set.
            if (_frmMain.VipSaleState && GVip.VipDateType != "0")
            {
                bool IsVipDate = (GVip.VipDate).Length == 31 && (GVip.VipDate).Substring(DateTime.Now.Day - 1, 1) == "1";
                bool IsVipWeek = (GVip.VipDate).Length == 7 && (GVip.VipDate).Substring((int)(DateTime.Now.DayOfWeek == 0 ? 7 : Convert.ToInt32(DateTime.Now.DayOfWeek)) - 1, 1) == "1";


                if (IsVipDate || IsVipWeek)
                {
                    if (_frmMain.VipInfo.discount2 < hungbill.vip_discount)
                    {
                        hungbill.vip_discount = _frmMain.VipInfo.discount2;
                    }
                }
            }

            // Records whether the sale was in member mode.
            hungbill.vip_saleway = _frmMain.VipSaleState ? "1" : "0"; //临时会员使用

            // 客至会员卡
            if (this._frmMain.KZRetInfo != null)
            {
                // For a KeZhi member, vip_mode "1" tells GetGDJData to rebuild the member from
                // these fields. vip_cardid is overwritten with memberId.
                hungbill.vip_mode = "1";
                hungbill.vip_birthday = this._frmMain.KZRetInfo.birthday;
                hungbill.vip_discountflag = this._frmMain.KZRetInfo.discountflag;
                hungbill.vip_point = SIString.TryInt(this._frmMain.KZRetInfo.integral);
                hungbill.vip_level = this._frmMain.KZRetInfo.level;
                hungbill.vip_levelCode = this._frmMain.KZRetInfo.levelCode;
                hungbill.vip_cardid = this._frmMain.KZRetInfo.memberId;
                hungbill.vip_mobile = this._frmMain.KZRetInfo.mobileNo;
                hungbill.vip_name = this._frmMain.KZRetInfo.name;
                hungbill.vip_sex = this._frmMain.KZRetInfo.sex;
            }

            try
            {
                // If the insert throws, the error is shown and false is returned before any reset,
                // so the lines stay on screen.
                hungBillBll.InsertHungBill(_frmMain.ListSaleFlow, hungbill);
            }
            catch (Exception ex)
            {
                MsgBox.Show("挂单失败,详细信息：\r\n" + ex.Message);
                _frmMain.ShowMessage("挂单失败!");
                return false;
            }

            // The message and the receipt both show tryGdj, the number chosen by the loop.
            _frmMain.ShowMessage(string.Format("第{0}笔挂单，开始交易。", tryGdj.ToString()));
            // A receipt is printed only when IsPrtHangBil is on and printing is not stopped. The
            // scale API's PC printer takes priority over the POS receipt printer.
            if (GParam.IsPrtHangBil)
            {
                if (!_frmMain.IsStopPrint)
                {
                    //如果使用通联称钱箱打印
                    if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                    {
                        List<EVMETORPrintString> list = new List<EVMETORPrintString>();
                        decimal payMoney = 0.0M;
                        // The receipt amount is the sum of each line's sale_money.
                        foreach (t_rm_saleflow tmpRow in _frmMain.ListSaleFlow)
                        {
                            payMoney += tmpRow.sale_money;
                        }
                        list.Add(new EVMETORPrintString(string.Format("==========挂单凭证=======")));
                        list.Add(new EVMETORPrintString(string.Format("第{0}笔挂单，时间:{1}", tryGdj, System.DateTime.Now.ToString())));
                        list.Add(new EVMETORPrintString(string.Format("金额:{0}  收银台号:{1}", payMoney.ToString(GParam.FormatMoney), GSale.PosId)));//页脚
                        list.Add(new EVMETORPrintString(string.Format("         谢谢惠顾        ")));
                        list.Add(new EVMETORPrintString(string.Format("        欢迎下次光临     ")));//页脚
                        // Appends PrintInfo.FootEmptyLine blank lines as footer spacing.
                        for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
                        {
                            list.Add(new EVMETORPrintString("\r\n"));
                        }

                        GDevice.EvmetorBalanceFactory.Print(list);
                    }
                    //正常小票打印机打印
                    else if (GDevice.PosPrinter != null)
                    {
                        // The printer is opened outside the try, so only the print and cut calls
                        // are covered by the finally that closes it.
                        GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                        PrintPaper printPaper = new PrintPaper(GDevice.PosPrinter);
                        List<PrintString> list = new List<PrintString>();
                        decimal payMoney = 0.0M;
                        foreach (t_rm_saleflow tmpRow in _frmMain.ListSaleFlow)
                        {
                            payMoney += tmpRow.sale_money;
                        }
                        list.Add(new PrintString(string.Format("==========挂单凭证=======")));
                        list.Add(new PrintString(string.Format("第{0}笔挂单，时间:{1}", tryGdj, DateTime.Now.ToString())));
                        list.Add(new PrintString(string.Format("金额:{0}  收银台号:{1}", payMoney.ToString(GParam.FormatMoney), GSale.PosId)));//页脚
                        list.Add(new PrintString(string.Format("         谢谢惠顾        ")));
                        list.Add(new PrintString(string.Format("        欢迎下次光临     ")));//页脚
                        GFunc.AddListPrt(list, printPaper.PrintFooterEmptyLine());

                        // The finally closes the printer whether printing succeeds or throws.
                        try
                        {
                            GDevice.PosPrinter.PrintOut(list);
                            GDevice.PosPrinter.PrintCut();
                        }
                        finally
                        {
                            GDevice.PosPrinter.ClosePrinter();
                        }
                    }
                }
            }

            // 把最近的数据备份也删除
            var lostSaveBll = new LostSaveBll();
            // The temporary sales backup is deleted before the reset, so the suspended lines are
            // not brought back as a lost sale.
            lostSaveBll.DeleteTempData(DeleteModel.Sales);
            
            _frmMain.ResetSaleState(false, false);
            return true;
        }

        /// <summary>
        /// 获取挂单数据
        /// </summary>
        /// <returns></returns>
        private bool GetGDJData()
        {
            HungBillBll hungBillBll = new HungBillBll();
            // No hung bills (or an unreadable count) ends the recall with a message.
            if (hungBillBll.GetHungBillCount() <= 0)
            {
                _frmMain.ShowMessage("无商品挂过单或数据损坏！");
                return false;
            }
            FrmHungBill frm = new FrmHungBill();
            string sheetNo = "";
            // With exactly one bill, the largest flow number is that bill, so it is taken without
            // a dialog. Otherwise the user picks one, and cancelling returns false.
            if (hungBillBll.GetHungBillCount() == 1)
            {
                sheetNo = hungBillBll.GetMaxHungBillFlow();
            }
            else
            {
                frm.ShowDialog();
                if (frm.IsCancel)
                    return false;
                sheetNo = frm.SheetNo;

            }

            DataTable dt = hungBillBll.GetHungBillSaleRow(sheetNo);
            t_rm_hungbill hungbill = hungBillBll.GetHungBill(sheetNo);
            // A non-empty card id restores the member. Mode "0" reloads an ordinary member through
            // VipBll. Mode "1" rebuilds the KeZhi member from stored fields without a lookup. Any
            // other mode restores no member.
            if (hungbill.vip_cardid != string.Empty)
            {
                if (hungbill.vip_mode.TryStr() == "0")
                {
                    VipBll vipBll = new VipBll();
                    t_rm_vip_info vip = vipBll.GetVipInfo(hungbill.vip_cardid);
                    _frmMain.SetVipSaleState(true, vip);
                    _frmMain.SetScreenForVip();
                }
                else if (hungbill.vip_mode.TryStr() == "1")//客至会员卡信息需要初始化 获取挂单的会员卡信息
                {
                    MemberKeZhi member = new MemberKeZhi();
                    member.memberId = hungbill.vip_cardid;
                    member.mobileNo = hungbill.vip_mobile;
                    member.name = hungbill.vip_name;
                    member.integral = hungbill.vip_point;
                    _frmMain.KZRetInfo = new KzMemberPay.Model.PayLoginRetInfo();
                    _frmMain.KZRetInfo.birthday = hungbill.vip_birthday;
                    _frmMain.KZRetInfo.discountflag = hungbill.vip_discountflag;
                    _frmMain.KZRetInfo.integral = hungbill.vip_point.ToString();
                    _frmMain.KZRetInfo.level = hungbill.vip_level;
                    _frmMain.KZRetInfo.levelCode = hungbill.vip_levelCode;
                    _frmMain.KZRetInfo.memberId = hungbill.vip_cardid;
                    _frmMain.KZRetInfo.mobileNo = hungbill.vip_mobile;
                    _frmMain.KZRetInfo.name = hungbill.vip_name;
                    _frmMain.KZRetInfo.sex = hungbill.vip_sex;

                    _frmMain.SetKeZhiMemberSaleState(member);
                    _frmMain.SetScreenForKeZhiMember();
                }
            }
            // The header's salesperson is only a starting value: each row overwrites sale_man, so
            // the last row's value is the one used.
            string sale_man = string.Empty;
            if (hungbill.sale_man != "")
            {
                sale_man = SIString.TryStr(hungbill.sale_man).Trim();
            }
            foreach (DataRow dr in dt.Rows)
            {
                t_rm_saleflow saleFlow = new t_rm_saleflow();
                saleFlow.item_no = SIString.TryStr(dr["item_no"]);
                saleFlow.item_name = SIString.TryStr(dr["item_name"]);
                // last_item_name is the display name. For multi-unit items, "/" and unit_no2 are
                // appended further down.
                saleFlow.last_item_name = saleFlow.item_name;
                saleFlow.item_clsno = SIString.TryStr(dr["item_clsno"]);
                saleFlow.item_brand= SIString.TryStr(dr["item_brand"]);
                saleFlow.item_subname=SIString.TryStr(dr["item_name"]);
                saleFlow.item_subno = SIString.TryStr(dr["item_subno"]);

                saleFlow.branch_no = SIString.TryStr(dr["branch_no"]);
                saleFlow.source_price = SIString.TryDec(dr["source_price"]);
                saleFlow.in_price = SIString.TryDec(dr["in_price"]);
                saleFlow.sale_price = SIString.TryDec(dr["sale_price"]);
                saleFlow.vip_price = SIString.TryDec(dr["vip_price"]);
                saleFlow.sale_qnty = SIString.TryDec(dr["sale_qnty"]);

                saleFlow.sale_money = SIString.TryDec(dr["sale_money"]);

                saleFlow.sell_way = SIString.TryStr(dr["sell_way"]);
                saleFlow.change_price= SIString.TryStr(dr["allowChgPrice"]);
                saleFlow.en_dis= SIString.TryStr(dr["allowDiscount"]);
                saleFlow.spec_flag = SIString.TryStr(dr["spec_flag"]);
                saleFlow.sale_man = SIString.TryStr(dr["sale_man"]);
                // Operator, time and POS id come from the current session, not from the stored
                // bill.
                saleFlow.oper_id = GSale.CashierNo;
                saleFlow.oper_date = DateTime.Now;
                saleFlow.posid = GSale.PosId;
                sale_man = saleFlow.sale_man;
                //价格降低相关字段
                saleFlow.cost_price = SIString.TryDec(dr["cost_price"]);
                saleFlow.dpfm_type =SIString.TryStr( dr["dpfm_type"]);
                saleFlow.shift_no = SIString.TryDec(dr["shift_no"]);
                saleFlow.clss_rate =  SIString.TryDec(dr["clss_rate"]);
                saleFlow.Brand_rate = SIString.TryDec(dr["Brand_rate"]);
                saleFlow.sale_rate = SIString.TryDec(dr["sale_rate"]);
                saleFlow.sale_duty_rate = SIString.TryDec(dr["sale_duty_rate"]);
                saleFlow.ralvibex_num = SIString.TryDec(dr["ralvibex_num"]);
                saleFlow.vip_ralvibex_flag =SIString.TryStr( dr["vip_ralvibex_flag"]);
                saleFlow.vip_ralvibex_num = SIString.TryDec(dr["vip_ralvibex_num"]);
                saleFlow.allow_flag = SIString.TryStr(dr["allow_flag"]);//允许

                saleFlow.vip_price2 = SIString.TryDec(dr["vip_price2"]);
                saleFlow.vip_price3 = SIString.TryDec(dr["vip_price3"]);
                saleFlow.vip_price4 = SIString.TryDec(dr["vip_price4"]);
                saleFlow.vip_price5 = SIString.TryDec(dr["vip_price5"]);
                //多档价、编码、规格
                saleFlow.is_muchunit = (SIString.TryStr(dr["is_muchunit"])).Trim() == "1" ? true : false;
                saleFlow.unit_no2 = SIString.TryStr(dr["unit_no2"]);
                saleFlow.item_unitcode = SIString.TryStr(dr["item_unitcode"]);
                saleFlow.unit_spec = SIString.TryDec(dr["unit_spec"]);
                // unit_qty mirrors the restored quantity.
                saleFlow.unit_qty = saleFlow.sale_qnty;
                // A stored unit_spec of 0 becomes 1, so SetVipPrice's multiplication by unit_spec
                // cannot zero the price.
                if (saleFlow.unit_spec == 0)
                {
                    saleFlow.unit_spec = 1;
                }
                if (saleFlow.is_muchunit)
                {
                    saleFlow.last_item_name = saleFlow.last_item_name + "/" + saleFlow.unit_no2;
                }

                // Rows are appended. FunKeyGdj reaches this method only when the grid is empty.
                _frmMain.ListSaleFlow.Add(saleFlow);

            }
            // The salesperson is looked up in the current store; an empty value from the last row
            // skips this.
            if (sale_man != "")
            {
                GSale.SaleMan = new SaleManBll().GetSaleManInfo(sale_man.Trim(), GSale.StoreNo);
                _frmMain.SetScreenForSaleMan();
            }
            _frmMain.GeneralRefresh();
            _frmMain.ShowMessage("调出挂单成功");
            // The bill is deleted only after its lines are loaded and shown. An exception earlier
            // leaves it stored.
            hungBillBll.DelHungBill(hungbill.flow_no);
            return true;
        }
        #endregion

        #region 营业员输入
        /// <summary>
        /// 营业员输入
        /// </summary>
        /// <returns></returns>
        public bool FunKeyDou()
        {
            _frmMain.ShowMessage("营业员输入！");

            // Only normal sale or return mode with no operation in progress is allowed.
            if ((_frmMain.PosState != PosOpState.SALE_STATE_NONE) ||
               (_frmMain.CurSaleWay != PosSaleWay.SALE && _frmMain.CurSaleWay != PosSaleWay.SALE_RETURN))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            // When IsSalesMore is off, a salesperson can be set only before the first line is
            // entered.
            if ((!GParam.IsSalesMore) && (_frmMain.ListSaleFlow.Count > 0))//参数设定不多营业员 同时已有商品
            {
                _frmMain.ShowMessage("一单不能多营业员！");
                return false;
            }

            FrmInputSaler frm = new FrmInputSaler();
            frm.ShowDialog();

            t_rm_saleman saleMan = frm.RetSaleMan;
            // The screen's POS id area is redrawn before the null check, so it is refreshed on
            // both cancel and success.
            _frmMain.SetScreenForPosId();
            if (saleMan == null)
            {
                _retMsg = "营业员输入取消!";
                _frmMain.ShowMessage(_retMsg);
                _frmMain.ClearInput();
                return false;
            }
            _retMsg = "当前营业员:" + saleMan.sale_name + "[" + saleMan.sale_id + "]";

            _hvaeCash = true;
            // On success the salesperson is stored globally, written to the local operation log
            // and shown.
            GSale.SaleMan = saleMan;

            GLog.WriteLocalOperLog(_retMsg);
            _frmMain.SetScreenForSaleMan();
            _frmMain.ShowMessage(_retMsg);
            _frmMain.ClearInput();
            return true;
        }
        #endregion

        #region 充值操作
        /// <summary>
        /// 充值操作
        /// </summary>
        /// <returns></returns>
        public bool FunKeyRechg()
        {
            // Checks run in order: practice mode, then server connection, then the operator's
            // grant for the recharge function.
            if (GParam.IsStudyFlag) //练习模式
            {
                MsgBox.Show("练习模式下该功能不能使用！");
                return false;
            }
            _frmMain.ShowMessage("储值卡充值操作！");
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("“充值”功能必须在联网状态才能使用！");
                _frmMain.ClearInput();
                return false;
            }

            FuncMode funcMenu = new FuncMode();
            // The menu model is used by the grant check and later passed to the recharge form.
            funcMenu.FuncId = "6305";
            funcMenu.FuncName = "储值卡充值";
            if (!_frmMain.OpenGrantEx(ref funcMenu))
            {
                return false;
            }
            // Only trade type "4" checks the branch's recharge quota before the form opens. Other
            // trade types go straight to the form.
            if (GVar.TradeType == "4")
            {
                //超储控制OnLine
                RMVipInfoBll pBll = new RMVipInfoBll();
                DataTable pDt = pBll.GetSavingGrant(GVar.BranchNo);
                t_sys_saving_grant savingModel = new t_sys_saving_grant();
                if (pDt == null || pDt.Rows.Count == 0)
                {
                    MsgBox.Show("加盟店没有设置储值卡充值权限，请在总部[会员管理——基础设置——加盟店储值授权设置]进行设置！");
                    return false;
                }
                // Only the first row of the grant table is read.
                savingModel.Grant_amt = Convert.ToDecimal(pDt.Rows[0]["grant_amt"]);
                savingModel.Grant_type = pDt.Rows[0]["Grant_type"].ToString().Trim();
                DateTime ServerTime = GCommonBll.GetServerTime();
                DateTime tiBegindate = ServerTime;
                DateTime tiEnddate = ServerTime;
                // The quota period is "y" calendar year, "s" quarter or "m" month, each ending at
                // 23:59:59 on its last day. For example, month 5 falls in the quarter that runs
                // from month 4 to the end of month 6. An unlisted type leaves both bounds at the
                // server time.
                switch (savingModel.Grant_type)
                {
                    case "y":
                        tiBegindate = new DateTime(ServerTime.Year, 1, 1);
                        tiEnddate = Convert.ToDateTime(tiBegindate.AddYears(1).AddDays(-1)).AddHours(23).AddMinutes(59).AddSeconds(59);
                        break;
                    case "s":
                        if (ServerTime.Month <= 3)
                        {
                            tiBegindate = new DateTime(ServerTime.Year, 1, 1);
                            tiEnddate = Convert.ToDateTime(tiBegindate.AddMonths(3).AddDays(-1)).AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                        else if (ServerTime.Month <= 6)
                        {
                            tiBegindate = new DateTime(ServerTime.Year, 4, 1);
                            tiEnddate = Convert.ToDateTime(tiBegindate.AddMonths(3).AddDays(-1)).AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                        else if (ServerTime.Month <= 9)
                        {
                            tiBegindate = new DateTime(ServerTime.Year, 7, 1);
                            tiEnddate = Convert.ToDateTime(tiBegindate.AddMonths(3).AddDays(-1)).AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                        else if (ServerTime.Month <= 12)
                        {
                            tiBegindate = new DateTime(ServerTime.Year, 10, 1);
                            tiEnddate = Convert.ToDateTime(tiBegindate.AddMonths(3).AddDays(-1)).AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                        break;
                    case "m":
                        tiBegindate = new DateTime(ServerTime.Year, ServerTime.Month, 1);
                        tiEnddate = Convert.ToDateTime(tiBegindate.AddMonths(1).AddDays(-1)).AddHours(23).AddMinutes(59).AddSeconds(59);
                        break;
                }
                DataTable pDTSaving = pBll.GetSavingAmt(GVar.BranchNo, tiBegindate, tiEnddate);
                decimal pSavingAmt = 0;
                if (pDTSaving != null && pDTSaving.Rows.Count > 0)
                {
                    pSavingAmt = Convert.ToDecimal(pDTSaving.Rows[0]["sav_amt"]);
                }
                // Remaining quota is the grant minus the amount saved in the period; zero or less
                // blocks recharge. Below the configured threshold the user is only warned. For
                // example, grant 10000, saved 9500 and threshold 1000 leave 500, so a warning is
                // shown and the form still opens.
                if ((savingModel.Grant_amt - pSavingAmt) <= 0)
                {
                    MsgBox.Show("充值金额已经超过授权金额，请在总部增加余额！");
                    return false;
                }
                else if (GVar.Grant_amt_below != "0" && (savingModel.Grant_amt - pSavingAmt) < Convert.ToDecimal(GVar.Grant_amt_below))
                {
                    MsgBox.Show("剩余授权金额额度低于" + GVar.Grant_amt_below + "！");
                }
            }


            Modules.FrmValueCardRecharge frmValueCardRecharge = new Modules.FrmValueCardRecharge(this._frmMain) { MenuModel = funcMenu };
            frmValueCardRecharge.ShowDialog();

            // The cancel message and the true return follow the dialog's closing, whatever was
            // done inside it.
            _frmMain.ShowMessage("取消储值卡充值操作！");
            return true;
        }
        #endregion

        #region 称重凑整
        public void FunKeyWeighRound()
        {
            _frmMain.ShowMessage("开始称重凑整！");
            // Requires either a configured price scale or the scale API.
            if (BalanceFatory.Balance == BalanceType.None && !GParam.IsUseScaleAPI)
            {
                _frmMain.ShowMessage("当前外设设置中没有设置计价秤!");
                return;
            }
            // Weigh rounding is allowed only in normal sale mode with no operation in progress.
            if ((_frmMain.PosState != PosOpState.SALE_STATE_NONE) ||
               (_frmMain.CurSaleWay != PosSaleWay.SALE))
            {
                _frmMain.ShowMessage("当前状态，不能使用称重凑整!");
                return;
            }
            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                _frmMain.ShowMessage("当前没有商品，不能使用称重凑整!");
                return;
            }
            // Acts on the grid's current row.
            t_rm_saleflow sale = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
            // Sell way "C" lines are gifts and are refused.
            if (sale.sell_way.ToUpper() == "C")
            {
                _frmMain.ShowMessage("赠送商品，不能使用称重凑整!");
                return;
            }
            if (sale.sale_price <= 0)
            {
                _frmMain.ShowMessage("当前商品售价为0，不能使用称重凑整!");
                return;
            }
            // Only measure_flag 1 or 2 counts as a weighed item.
            if (sale.measure_flag != 1 && sale.measure_flag!=2)
            {
                _frmMain.ShowMessage(string.Format("当前商品非称重商品，不能使用称重凑整!", sale.item_no));
                return;
            }
            FrmWeighRounding frm = new FrmWeighRounding(sale, _frmMain);
            frm.ShowDialog();
            if (frm.IsCancel)
            {
                _frmMain.ShowMessage("称重凑整取消！");
                return;
            }

            // The unit price is recomputed so that weight × price equals the amount from the form.
            // For example, amount 10 at weight 0.8 gives 12.5. The line is marked "ps" and its
            // linked plan_no cleared.
            sale.sale_price = frm.Amt / frm.Weight;
            sale.sale_qnty = frm.Weight;
            sale.spec_flag = "ps";
            sale.plan_no = string.Empty;//取消挂靠单号

            _frmMain.GeneralRefresh();
            _frmMain.SendSellDataToVice();
            _frmMain.ShowMessage("称重凑整成功！");
            // The backup is saved after the refresh so the recovery copy holds the rounded line.
            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow);

        }
        #endregion

        #region 订货操作
        /// <summary>
        /// 订货操作
        /// </summary>
        /// <returns></returns>
        public bool FunKeyOrd()
        {
            // Checks run in order: return mode, connection, practice mode, then state. Unlike the
            // other keys, the init state is also accepted.
            if (_frmMain.CurSaleWay == PosSaleWay.SALE_RETURN)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            _frmMain.ShowMessage("订货操作！");
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("“订货”功能必须在联网状态才能使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (GParam.IsStudyFlag) //练习模式
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (_frmMain.PosState != PosOpState.SALE_STATE_NONE && _frmMain.PosState != PosOpState.SALE_STATE_INIT)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }

            // Entered lines are turned into an order by FunOrdForInput; with no lines,
            // FunOrdForGet is used instead.
            if (_frmMain.ListSaleFlow.Count > 0)//有输入数据的订货
            {
                return FunOrdForInput();
            }
            else
            {
                return FunOrdForGet();
            }
        }



        #endregion

    }
}
