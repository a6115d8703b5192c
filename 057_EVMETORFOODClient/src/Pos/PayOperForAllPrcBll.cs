/*
 * Rewrites the prices of sale lines in FrmMain.ListSaleFlow, either from a whole-bill negotiated
 * total or from a member-discount goods list. Price first checks the grant and the operator's
 * limit_discount. It then sums the payable amount and the negotiable amount, asks for a target
 * total and checks that target against the discount limit. Next it scales the negotiable lines by
 * one common factor and puts any rounding residue on the first line flagged "pa". Whenever the
 * operator falls short and the user chooses another, Price calls itself with a null operator so
 * the grant check runs again. KZPrice instead matches each line to a goods entry by item id and
 * quantity and overwrites the line's money. Both methods refresh FrmMain and write a "PRC" log.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.ExControls;
using KzMemberPay.Model;

namespace EVMETOR.FOOD.Client.Pos
{
    public class PayOperForAllPrcBll
    {
        #region 字段
        private FrmMain _frmMain;
        private FrmPay _frmPay;
        #endregion

        #region 构造函数
        public PayOperForAllPrcBll(FrmMain frmMain, FrmPay frmPay)
        {
            _frmMain = frmMain;
            _frmPay = frmPay;
        }
        #endregion

        #region 整单议价
        /// <summary>
        /// curOperator may be null, and PosCheckGrant may replace it by ref. Each retry passes
        /// null.
        /// </summary>
        public bool Price(t_sys_operator curOperator)
        {
            //授权检查
            if (!GFunc.PosCheckGrant(ref curOperator, PosGrant.AllPrc))
            {
                _frmPay.ShowMessage("整单议价取消！");
                return false;
            }

            //验证授权收银员是否有足够的授权来进行此次整单议价
            if (curOperator.limit_discount == null || curOperator.limit_discount == 1)
            {
                // A null or 1 limit_discount means this operator cannot lower the bill at all.
                // Each Yes recurses into a fresh grant check, and No ends with false.
                if (MsgBox.ShowYesNo("当前收银员最低折扣为[1.00]，是否选择其它收银员！") == System.Windows.Forms.DialogResult.No)
                {
                    _frmPay.ShowMessage("整单议价取消！");
                    return false;
                }
                else
                {
                    curOperator = null;
                    return this.Price(curOperator);
                }
            }

            //取可议价总金额
            decimal priceSum = 0M, payAmount = 0M, curDefaultPrc = 0M;
            // payAmount totals every line whose sell_way is not "C". priceSum totals only the
            // lines that pass the eligibility test below.
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                if (saleflow.sell_way == "C")     //找柜台代收或代付
                    continue;

                payAmount += saleflow.sale_money;
                // A line is eligible only when three things hold. It must be price-changeable
                // (change_price not "0") or IsZbPrcItem must be set. It must not already sell
                // below source_price, unless IsZbDctDicBySpeItem is set. If IsZbDctNotPrc is set,
                // its spec_flag must not be "ps". The same test is repeated in the apply loop and
                // must stay identical, or the factor would be applied to lines that were not
                // counted.
                if ((GParam.IsZbPrcItem || saleflow.change_price != "0")
                    && (GParam.IsZbDctDicBySpeItem || !(saleflow.sale_price < saleflow.source_price))
                    && (!GParam.IsZbDctNotPrc || saleflow.spec_flag != "ps"))
                {
                    priceSum += saleflow.sale_money;
                }
            }
            // This return also keeps the divisor of the factor from being zero.
            if (priceSum == 0)
            {
                MsgBox.Show("销售商品中不存在可继续议价的商品！\r\n\r\n整单议价受以下收银参数影响:\r\n[禁止议价的商品可整笔议价]\r\n[优惠过的商品允许整笔议价]\r\n[前台整单议价时，不对已议价商品进行扣减]");
                return false;
            }

            //输入议价金额
            FrmInputPrice frmInputPrice = new FrmInputPrice();
            // In return mode the input box accepts negative values and the range checks below are
            // skipped.
            if (_frmMain.CurSaleWay == PosSaleWay.Back)
            {
                frmInputPrice.SetInputTextType(TextBoxValueType.BackDecimal);

                frmInputPrice.CanLessThanZero = true;
            }
            frmInputPrice.ShowDialog();
            if (frmInputPrice.IsCancel)
            {
                frmInputPrice.Dispose();
                _frmPay.ShowMessage("整单议价取消!");
                return false;
            }

            decimal inputPrc = frmInputPrice.RetPrice;
            // A positive entry in return mode is negated, so the target has the same sign as the
            // return lines' money.
            if (_frmMain.CurSaleWay == PosSaleWay.Back && frmInputPrice.RetPrice > 0)
            {
                inputPrc = 0 - frmInputPrice.RetPrice;
            }
            frmInputPrice.Dispose();

            //不可议价商品的金额
            curDefaultPrc = payAmount - priceSum;

            //验证议价范围
            decimal aclPrc = 0;
            // limit_discount is non-null here, because the earlier branch returned or recursed.
            // Example: payAmount 100 with limit 0.8 gives a minimum of 80, so an input of 75 is
            // refused.
            aclPrc = payAmount * curOperator.limit_discount.Value;
            if (_frmMain.CurSaleWay != PosSaleWay.Back && aclPrc > inputPrc)
            {
                if (MsgBox.ShowYesNo("当前收银员最大允许议价金额为:" + aclPrc.ToString("0.00") + "，是否选择其它收银员！") == System.Windows.Forms.DialogResult.No)
                {
                    _frmPay.ShowMessage("议价取消！");
                    return false;
                }
                else
                {
                    curOperator = null;
                    return this.Price(curOperator);
                }
            }
            //验证议价范围
            decimal aclPrc1 = 0;
            // This second check applies the limit to the negotiable part alone. Example: priceSum
            // 60 and a non-negotiable 40, with an input of 85, give diff 45. The minimum is 60 ×
            // 0.8 = 48, which is more than 45, so the input is refused.
            aclPrc1 = priceSum * curOperator.limit_discount.Value;
            //可议价商品议价后的金额
            decimal diff = inputPrc - curDefaultPrc;
            if (_frmMain.CurSaleWay != PosSaleWay.Back && aclPrc1 > diff)
            {
                if (MsgBox.ShowYesNo("当前收银员折扣度不足，是否选择其它收银员！") == System.Windows.Forms.DialogResult.No)
                {
                    _frmPay.ShowMessage("议价取消！");
                    return false;
                }
                else
                {
                    curOperator = null;
                    return this.Price(curOperator);
                }
            }


            //求商品应扣频率
            decimal frequency = diff / priceSum;

            //将可议价总金额按比例平摊给可议价的各个销售商品
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                if (saleflow.sell_way == "C")     //找柜台代收或代付
                    continue;
                if ((GParam.IsZbPrcItem || saleflow.change_price != "0")
                    && (GParam.IsZbDctDicBySpeItem || !(saleflow.sale_price < saleflow.source_price))
                    && (!GParam.IsZbDctNotPrc || saleflow.spec_flag != "ps"))
                {
                    // Each eligible line is scaled by diff / priceSum. Example: 45 / 60 = 0.75, so
                    // a line of 20 becomes 15. pref_amt is then recomputed against source_price,
                    // "pa" marks the line as adjusted and plan_no is cleared.
                    saleflow.sale_price = frequency * saleflow.sale_price;
                    saleflow.sale_money = frequency * saleflow.sale_money;
                    saleflow.pref_amt = saleflow.sale_qnty * (saleflow.source_price - saleflow.sale_price);
                    saleflow.spec_flag = "pa";
                    saleflow.plan_no = string.Empty;
                }
            }

            //最后的四舍五入的误差加到某一商品
            decimal sumReal = 0;
            // The new total is recomputed over the same non-"C" lines, to measure how far the
            // decimal arithmetic landed from the target.
            foreach (t_rm_saleflow dt in _frmMain.ListSaleFlow)
            {
                if (dt.sell_way == "C")     //找柜台代收或代付
                    continue;
                sumReal += dt.sale_money;
            }
            // Example: diff 10 spread over three lines of 10 gives a factor of 0.333… Each line
            // becomes 3.333…, and the sum falls just short of 10. The small remainder goes to one
            // line.
            decimal diffReal = inputPrc - sumReal;
            if (diffReal != 0)
            {
                foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
                {
                    // The remainder goes to the first line in list order whose spec_flag is "pa".
                    // That line's unit price is derived back from its money and quantity.
                    if (saleflow.spec_flag == "pa")
                    {
                        saleflow.sale_money += diffReal;
                        saleflow.sale_price = saleflow.sale_money / saleflow.sale_qnty;
                        saleflow.pref_amt = saleflow.sale_qnty * (saleflow.source_price - saleflow.sale_price);
                        saleflow.spec_flag = "pa";
                        break;
                    }
                }
            }

            //刷新界面
            _frmMain.GeneralRefresh();

            _frmPay.ShowMessage("整单议价成功！");
            // Logs the operator that finally passed the checks, which after a retry may differ
            // from the one passed in.
            GLog.WritePosOperLog("PRC", false, string.Empty, 0, 0, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, "整单议价", curOperator.oper_id);
            return true;
        }
        #endregion

        #region 客至优惠
        /// <summary>
        /// Returns false at the first line that cannot be matched or parsed. Lines already
        /// rewritten keep their new values, and the screen is not refreshed.
        /// </summary>
        public bool KZPrice(string oper_id, string card_id, decimal retAmt, List<Good> goodsList)
        {
            double tempSale_qnty = 0d;
            decimal goodRatio = 0;

            Good matched = null;
            List<Good> goodsTempList = new List<Good>();
            foreach (var item in goodsList)
            {
                // The entries are copied into new Good objects in a separate list, so matched
                // entries can be removed without changing the caller's goodsList.
                goodsTempList.Add(new Good
                {
                    allPrice = item.allPrice,
                    classsId = item.classsId,
                    discountFlag = item.discountFlag,
                    discountPrice = item.discountPrice,
                    goodsId = item.goodsId,
                    goodsName = item.goodsName,
                    grandId = item.grandId,
                    num = item.num,
                    vipPrice = item.vipPrice
                });
            }
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                if (saleflow.sell_way == "C")     //找柜台代收或代付
                    continue;
                matched = null;
                // The quantity is converted to double through its string form so it can be
                // compared with each entry's num.
                if (!double.TryParse(saleflow.sale_qnty.ToString(), out tempSale_qnty))
                {
                    return false;
                }
                // A match needs the trimmed goodsId equal to the trimmed item_no and an exactly
                // equal quantity. Removing each match below lets two identical lines consume two
                // separate entries.
                matched = goodsTempList.Find(delegate(Good g) { return g.goodsId.Trim() == saleflow.item_no.Trim() && g.num == tempSale_qnty; });
                if (matched == null)
                {
                    return false;
                }
                if (!decimal.TryParse(matched.discountPrice.ToString(), out goodRatio))
                {
                    return false;
                }
                // discountPrice becomes the line's total money, not its unit price. The unit price
                // is derived on the next line.
                saleflow.sale_money = goodRatio;

                // A zero quantity is divided by 1 instead, so sale_price equals sale_money.
                saleflow.sale_price = saleflow.sale_money / (saleflow.sale_qnty == 0 ? 1 : saleflow.sale_qnty);
                saleflow.pref_amt = saleflow.sale_qnty * (saleflow.source_price - saleflow.sale_price);
                saleflow.spec_flag = "pa";
                saleflow.plan_no = string.Empty;

                goodsTempList.Remove(matched);
            }

            //刷新界面
            _frmMain.GeneralRefresh();

            _frmPay.ShowMessage("客至优惠成功！");
            // A null or empty card_id is logged as an empty string.
            GLog.WritePosOperLog("PRC", false, string.Empty, 0, 0, string.IsNullOrEmpty(card_id) ? string.Empty : card_id, string.Empty, "客至优惠", oper_id);
            return true;
        }
        #endregion
    }
}
