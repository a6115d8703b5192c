/*
 * Applies a whole-bill negotiated price at the POS. After a grant check, it totals the eligible
 * lines in FrmMain.ListSaleFlow, reads the target amount from FrmInputPrice and checks it against
 * the operator's limit_discount. It then scales every eligible line by one factor and puts any
 * leftover difference on the first adjusted line. When the user declines the current operator,
 * Price restarts with a null operator, so the grant prompt runs again.
 */
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    public class PayOperForAllPrcBll
    {
        private FrmMain _frmMain;
        private FrmPay _frmPay;

        public PayOperForAllPrcBll(FrmMain frmMain, FrmPay frmPay)
        {
            _frmMain = frmMain;
            _frmPay = frmPay;
        }

        /// <summary>
        /// 整单议价
        /// </summary>
        /// <returns></returns>
        public bool Price(t_sys_operator curOperator)
        {
            #region 收银授权
            // curOperator is passed by ref, and its limit_discount and oper_id are read
            // afterwards.
            if (!GFunc.PosCheckGrant(ref curOperator, PosGrant.PosPrice))// 没有授权
            {
                _frmPay.ShowMessage("整单议价取消！");
                return false;
            }

            // A null limit, or a limit of exactly 1, leaves no room for a discount.
            if (curOperator.limit_discount == null || curOperator.limit_discount == 1)//如果授权者最低折扣问题
            {
                if (MsgBox.ShowYesNo("当前收银员最低折扣为[1.00]，是否选择其它收银员！") == DialogResult.No)
                {
                    _frmPay.ShowMessage("整单议价取消！");
                    return false;
                }
                else
                {
                    curOperator = null;
                    return Price(curOperator);
                }
            }
            #endregion

            #region 整单议价处理([营销促销]>[折扣查询单]的'整单议价标识'字段,按要求做确认)
            decimal totMoney = 0;
            decimal prcMoney = 0;
            decimal discount = 0;
            // totMoney sums every line except "C" lines and return lines. prcMoney sums only the
            // lines that also pass the three parameter filters, and those filters must stay
            // identical to the ones in the scaling loop.
            foreach (t_rm_saleflow v in _frmMain.ListSaleFlow)
            {
                if (v.sell_way == "C")
                    continue;
                if (v.temp_dram_flag == "1")// [返种行不支持处理]
                    continue;

                totMoney += v.sale_money;

                if (!GParam.IsZbPrcItem)// [禁止议价的商品可整笔议价]
                    if (v.change_price == "0")
                        continue;

                if (!GParam.IsZbDctDicBySpeItem)// [优惠过的商品允许整笔议价]
                    if (v.sale_price < v.source_price)
                        continue;

                if (GParam.IsZbDctNotPrc)// [前台整单议价时，不对已议价商品进行扣减]
                    if (v.spec_flag == "ps")
                        continue;

                prcMoney += v.sale_money;
            }

            if (prcMoney == 0)
            {
                MsgBox.Show("销售商品中不存在可继续议价的商品！\r\n\r\n整单议价受以下收银参数影响:\r\n"
                    + "[禁止议价的商品可整笔议价]\r\n"
                    + "[优惠过的商品允许整笔议价]\r\n"
                    + "[前台整单议价时，不对已议价商品进行扣减]");
                return false;
            }

            FrmInputPrice frm = new FrmInputPrice();
            // For a present return, or a bill with a negative total, the input accepts decimal and
            // negative amounts.
            if (_frmMain.CurSaleWay == PosSaleWay.Present_Dram || totMoney < 0)
            {
                frm.SetInputTextType(EVMETOR.Renbenor.ExControls.InputType.DecimalNumber);
                frm.CanLessThanZero = true;
            }
            frm.ShowDialog();

            if (frm.IsCancel)
            {
                _frmPay.ShowMessage("整单议价取消!");
                return false;
            }
            decimal prcCost = frm.RetPrice;

            if (_frmMain.CurSaleWay == PosSaleWay.Present_Dram && frm.RetPrice > 0)
                prcCost = 0 - frm.RetPrice;// [用于赠品返种]

            // discount is the ineligible part. For example, totMoney 100 and prcMoney 80 give 20,
            // and a target of 15 is rejected because scaling only the eligible lines cannot go
            // below 20.
            discount = totMoney - prcMoney;
            if (_frmMain.CurSaleWay != PosSaleWay.Present_Dram && discount > prcCost)
            {
                _frmPay.ShowMessage("本单最大允许议价金额为:" + discount.ToString(GParam.FormatMoney) + ",请重新议价!");
                MsgBox.Show("本单最大允许议价金额为:" + discount.ToString(GParam.FormatMoney) + ",请重新议价!");
                return false;
            }

            // Continuing that example, a limit of 0.9 gives m = 72. A target of 90 gives n = 70,
            // which is below 72, so another operator is required.
            decimal m = prcMoney * (decimal)curOperator.limit_discount;// 允许折扣金额
            decimal n = prcCost - discount; //计算议价折扣金额

            if (_frmMain.CurSaleWay != PosSaleWay.Present_Dram && m > n) //当前议价折扣大于允许折扣金额
            {
                if (MsgBox.ShowYesNo(string.Format("当前收银员折扣度[{0}]不足，是否选择其它收银员！"
                    , curOperator.limit_discount.Value.ToString("N2")))
                    == DialogResult.No)
                {
                    _frmPay.ShowMessage("议价取消！");
                    return false;
                }
                else
                {
                    curOperator = null;
                    return Price(curOperator);
                }
            }

            // prcMoney is nonzero here because of the earlier check. For example, n = 76 and
            // prcMoney = 80 give z = 0.95, and a 40.00 line becomes 38.00.
            decimal z = n / prcMoney; // 折扣系数

            //计算折扣处理
            foreach (t_rm_saleflow v in _frmMain.ListSaleFlow)
            {
                if (v.sell_way == "C")
                    continue;
                if (v.temp_dram_flag == "1")// [返种行不支持处理]
                    continue;
                if (!GParam.IsZbPrcItem)// [禁止议价的商品可整笔议价]
                    if (v.change_price == "0")
                        continue;

                if (!GParam.IsZbDctDicBySpeItem)// [优惠过的商品允许整笔议价]
                    if (v.sale_price < v.source_price)
                        continue;

                if (GParam.IsZbDctNotPrc)// [前台整单议价时，不对已议价商品进行扣减]
                    if (v.spec_flag == "ps")
                        continue;

                v.sale_price = z * v.sale_price;
                v.sale_money = z * v.sale_money;
                v.pref_amt = v.sale_qnty * (v.source_price - v.sale_price);
                v.spec_flag = "pa"; //议价标识
                v.plan_no = string.Empty;
            }

            //四舍五入,并计算折扣与四舍五入的差额
            decimal w = 0;
            // Sums every line, including the skipped ones, so the total can be compared with the
            // target.
            foreach (t_rm_saleflow v in _frmMain.ListSaleFlow)
            {
                w += v.sale_money;
            }
            decimal loss = prcCost - w; //差额
            if (loss != 0)
            {
                foreach (t_rm_saleflow v in _frmMain.ListSaleFlow)
                {

                    // Only the first "pa" line absorbs the difference, and its unit price is
                    // recomputed from money ÷ quantity. For example, adding 0.01 to 38.00 at
                    // quantity 2 gives a price of 19.005.
                    if (v.spec_flag == "pa")
                    {
                        v.sale_money += loss;
                        v.sale_price = v.sale_money / v.sale_qnty;
                        v.pref_amt = v.sale_qnty * (v.source_price - v.sale_price);
                        v.spec_flag = "pa"; //议价标识
                        break;
                    }
                }
            }
            #endregion

            _frmMain.GeneralRefresh();
            _frmPay.ShowMessage("整单议价成功！");


            // Logs the operation under the operator who was granted the action, and adds the card
            // id during a VIP sale.
            GLog.WritePosOperLog("PRC", false, string.Empty, 0, 0, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, "整单议价", curOperator.oper_id);

            return true;
        }
    }
}
