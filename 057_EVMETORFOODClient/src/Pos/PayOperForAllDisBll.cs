/*
 * Reduces the sale lines held by the main form, either by a percentage or to a negotiated total,
 * and shows the result through the pay form. Discount checks the operator's grant and minimum
 * discount, sums the sale money of eligible lines, and asks for a value in FrmInputDct. It derives
 * one ratio from that value, scales each eligible line's price and money by it, refreshes the main
 * form and writes a log entry. When the user asks to switch cashiers, the method calls itself
 * again with a null operator.
 */
using System.Windows.Forms;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using System;

namespace EVMETOR.FOOD.Client.Pos
{
    public class PayOperForAllDisBll
    {
        /// <summary>
        /// 传入主窗口的引用和支付窗体的引用
        /// 用于方法内操作支付窗体提示信息、操作主窗体业务数据
        /// </summary>
        /// <param name="frmMain">FrmMain对象</param>
        /// <param name="frmPay">FrmPay对象</param>
        public PayOperForAllDisBll(FrmMain frmMain, FrmPay frmPay)
        {
            // Discount reads the sale lines and VIP state from the main form held here and writes
            // its prompts to the pay form.
            _frmMain = frmMain;
            _frmPay = frmPay;
        }

        #region 整单折扣
        /// <summary>
        /// 整单折扣
        /// </summary>
        /// <param name="curOperator">当前操作员</param>
        public bool Discount(t_sys_operator curOperator)
        {
            // Because the operator is passed by ref, the operator left by this call supplies the
            // floor, the limit check and the oper_id logged at the end.
            if (!GFunc.PosCheckGrant(ref curOperator, PosGrant.ZBZK))
            {
                _frmPay.ShowMessage("整单折扣取消！");
                return false;
            }

            //最低折扣为1时，不能折扣
            if (curOperator.limit_discount == null || curOperator.limit_discount == 1)
            {
                // A missing floor counts as 1, so no reduction is possible without switching
                // cashiers.
                if (MsgBox.ShowYesNo("当前收银员最低折扣为[1.00]，是否选择其它收银员！") == DialogResult.No)
                {
                    _frmPay.ShowMessage("整单折扣取消！");
                    return false;
                }
                // Calling again with null repeats every step from the grant check on; nothing
                // computed so far is kept.
                curOperator = null;
                return Discount(curOperator);
            }

            //整单可折扣金额
            decimal discountAmtAll = 0;
            //整单商品总金额
            foreach (t_rm_saleflow saleFlow in _frmMain.ListSaleFlow)
            {
                //赠品或非折扣商品时不计
              if (saleFlow.sell_way == "C") continue;
              // The summing loop and the rewriting loop use the same four tests, and they must
              // stay in step so that the ratio is applied to exactly the lines it was computed
              // from.
              if (GParam.IsZbDctDicBySpeItem == false && saleFlow.sale_price < saleFlow.source_price) continue;
              if (GParam.IsZbDctItem == false && saleFlow.en_dis != "1") continue;
              if (GParam.IsZbDctNotPrc == true && saleFlow.spec_flag =="ps") continue;

              discountAmtAll += saleFlow.sale_money;
            }
            //如果总金额为0
            if (discountAmtAll == 0)
            {
                // An empty result, such as every line being filtered out, ends here before the
                // dialog and before any division by the sum.
                MsgBox.Show("销售商品中不存在可继续折扣的商品！\r\n\r\n" +
                                                        "整单折扣受以下收银参数影响:\r\n" +
                                                        "[禁止折扣的商品可整笔折扣]\r\n" +
                                                        "[优惠过的商品允许整笔折扣]\r\n" +
                                                        "[前台整单折让时，不对已议价商品进行扣减]");
                return false;
            }

            var frm = new FrmInputDct();
            frm.ShowDialog();
            // -1 cancels. With type 0 the value is a percentage of the eligible total to keep;
            // with any other type the value is the new eligible total.
            if (frm.IsRetType == -1)
            {
                _frmPay.ShowMessage("整单折扣取消!");
                return false;   //取消
            }

                    //输入的折扣比率大于最大可折扣比率
            if (Math.Abs((frm.IsRetType == 0 ? frm.IsRetValue*new decimal(0.01) : frm.IsRetValue/discountAmtAll)) < Math.Abs((curOperator.limit_discount.Value)))
            {
                // Only the magnitude of the entered ratio is compared with the floor. With an
                // eligible total of 500 and a floor of 0.85, a negotiated total of 400 (0.8) is
                // refused and one of 450 (0.9) passes.
                if (MsgBox.ShowYesNo("当前收银员折扣度不足，是否选择其它收银员！") == DialogResult.No)
                {
                    _frmPay.ShowMessage("折扣取消！");
                    return false;
                }
                curOperator = null;
                return Discount(curOperator);
            }
                    

            //最多可整单折扣金额
            decimal maxDctAmt = discountAmtAll * curOperator.limit_discount.Value;

            //实际可折扣金额
            decimal disAmt = 0;
            // maxDctAmt above is the eligible total times the floor, e.g. 500 × 0.85 = 425, and is
            // used only in the success message.
            if (frm.IsRetType == 0)
            {
                // For example, 90 × 500 × 0.01 = 450. Both branches yield the new eligible total,
                // so the ratio below matches the one checked against the floor.
                disAmt = frm.IsRetValue * discountAmtAll * new decimal(0.01);
            }
            else
            {
                disAmt = frm.IsRetValue;
            }

            //总折扣率
            decimal discount = disAmt / discountAmtAll;

                    //重新计算每个商品的成交价格
            foreach (t_rm_saleflow saleFlow in _frmMain.ListSaleFlow)
                    {
                //赠品或非折扣商品时不计
                if (saleFlow.sell_way == "C") continue;
                // Each line is tested before its own price changes, so it gets the same verdict as
                // in the summing loop.
                if (GParam.IsZbDctDicBySpeItem == false && saleFlow.sale_price < saleFlow.source_price) continue;
                if (GParam.IsZbDctItem == false && saleFlow.en_dis != "1") continue;
                if (GParam.IsZbDctNotPrc == true && saleFlow.spec_flag == "ps") continue;

                //折后金额
                saleFlow.sale_price = discount * saleFlow.sale_price;
                //销售金额
                saleFlow.sale_money = discount * saleFlow.sale_money;
                //折让优惠金额
                saleFlow.pref_amt = saleFlow.sale_qnty*(saleFlow.source_price - saleFlow.sale_price);
                // The pref_amt above is computed from the scaled price: source 20, quantity 3 and
                // ratio 0.9 give price 18 and pref_amt 6.
                if (frm.IsRetType == 0)
                    {
                    //折扣类型
                    saleFlow.spec_flag = "da";
                    }
                else
                    {
                    //折让优惠类型
                    saleFlow.spec_flag = "pa";
                    }

                saleFlow.plan_no = string.Empty;
                    }

            // The lines were modified in place, so the main form is refreshed to show them.
            _frmMain.GeneralRefresh();

            if (frm.IsRetType == 0)
            {
                _frmPay.ShowMessage("整单折扣成功！本单最大可折扣金额为:" + maxDctAmt.ToString("0.00"));
                // The card id is logged only during a VIP sale; DCT marks a percentage discount
                // and PRC a negotiated total.
                GLog.WritePosOperLog("DCT", false, string.Empty, 0, 0, (_frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty), string.Empty, "整单折扣", curOperator.oper_id);
                }
            else
                    {
                _frmPay.ShowMessage("整单议价成功！");
                GLog.WritePosOperLog("PRC", false, string.Empty, 0, 0, (_frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty), string.Empty, "整单议价", curOperator.oper_id);
            }
            return true;
        }
        #endregion
        
        #region 变量
        //传入主窗口的引用
        private FrmMain _frmMain;

        //传入支付窗口的引用，用于操作支付窗口界面
        private FrmPay _frmPay;
        #endregion

       
    }
}
