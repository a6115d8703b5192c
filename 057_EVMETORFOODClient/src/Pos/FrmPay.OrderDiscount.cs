/*
 * Runs the pay form's whole-order actions: a whole-order discount, a whole-order price adjustment,
 * cancelling the whole order, and paying by a chosen payment method. Each public method checks the
 * main form's state and the payments already recorded, then hands the work to a business object
 * built from the main form and this form. After a successful change, totals and balance are
 * recalculated and the pay screen is redrawn. PrcdisType records which whole-order adjustments are
 * in place, so discount and price adjustment can each be applied once and can be combined. Both
 * adjustments are refused once any payment exists in _listPayFlow.
 */
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Model.Pos.Enums;

namespace EVMETOR.FOOD.Client.Pos
{
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// A discount is refused if PrcdisType already includes one or any sale line carries the
        /// "da" flag. It is also refused when the main form is not in Sale state, no goods are
        /// being sold, or any payment is recorded. The "start" message is shown before the state,
        /// sale and payment checks run, so it can appear even when the call is then refused.
        /// </summary>
        public bool PayWayForAllDis()
        {
            if (PrcdisType == AllPrcDisType.Dis || PrcdisType == AllPrcDisType.PrcDis)
            {
                ShowMessage("当前已存在整单折扣!");
                return false;
            }

			ShowMessage("开始折扣！");

			if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                ShowMessage("当前无商品销售，操作取消!");
                return false;
            }

            if (_listPayFlow.Count > 0)
            {
                ShowMessage("当前已付款，整单折扣必须在未付款时使用!");
                return false;
            }

            foreach (t_rm_saleflow saleFlow in _frmMain.ListSaleFlow)
            {
                if (saleFlow.spec_flag == "da")
                {
                    ShowMessage("当前已存在整单折扣!");
                    return false;
                }
            }

            // The discount logic receives a clone of the current operator rather than
            // GSale.Operator itself.
            t_sys_operator o = GSale.Operator.Clone() as t_sys_operator;
            PayOperForAllDisBll opDiscount = new PayOperForAllDisBll(_frmMain, this);
            if (opDiscount.Discount(o))
            {
                // Totals are recalculated before the balance, and both are recalculated before the
                // screen is redrawn.
                GetTotalAmt();
                CalcBalancePayAmt();
                RefreshPayScreen();
                // Adds discount to the state without dropping an earlier price adjustment: None
                // becomes Dis, and Prc becomes PrcDis.
                if (PrcdisType == AllPrcDisType.None)
                    PrcdisType = AllPrcDisType.Dis;
                else if (PrcdisType == AllPrcDisType.Prc)
                    PrcdisType = AllPrcDisType.PrcDis;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors PayWayForAllDis, using the "pa" sale-line flag and the Prc state instead.
        /// </summary>
        public bool PayWayForAllPrc()
        {
            if (PrcdisType == AllPrcDisType.Prc || PrcdisType == AllPrcDisType.PrcDis)
            {
                ShowMessage("当前已存在整单议价!");
                return false;
            }

            ShowMessage("开始整单议价！");
            if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                ShowMessage("当前无商品销售，操作取消!");
                return false;
            }

            if (_listPayFlow.Count > 0)
            {
                ShowMessage("当前已付款，整单议价必须在未付款时使用!");
                return false;
            }

            foreach (var saleFlow in _frmMain.ListSaleFlow)
            {
                if (saleFlow.spec_flag == "pa")
                {
                    ShowMessage("当前已存在整单议价!");
                    return false;
                }
            }

            var opOper = GSale.Operator.Clone() as t_sys_operator;
            var opPrice = new PayOperForAllPrcBll(_frmMain, this);
            if (opPrice.Price(opOper))
            {
                // The only place in this code where _isAllPrc is set.
                _isAllPrc = true;
                GetTotalAmt();
                CalcBalancePayAmt();
                RefreshPayScreen();

                // None becomes Prc, and Dis becomes PrcDis, so a later discount attempt sees
                // PrcDis and is refused.
                if (PrcdisType == AllPrcDisType.None)
                    PrcdisType = AllPrcDisType.Prc;
                else if (PrcdisType == AllPrcDisType.Dis)
                    PrcdisType = AllPrcDisType.PrcDis;

                return true;
            }

            return false;
        }

        public bool PayWayForAllCan()
        {
            // When EnablePayKeZhi is on, this key pays the whole amount paid so far under the "KZ"
            // way and never cancels. That path is blocked in practice mode.
            if (GParam.EnablePayKeZhi)
            {
                if (GParam.IsStudyFlag)
                {
                    ShowMessage("练习模式下该功能不能使用！");
                    return false;
                }

                decimal totalPay = GetTotalPayedAmt();
                bool resultPayKeZhi = PayKeZhi("KZ",totalPay);
                return resultPayKeZhi;
            }
 
            // Cancellation is blocked while a deposit payment (DJF) or an SHP payment whose memo
            // mentions an online coupon is on record. The pay-way codes are compared in upper
            // case.
            foreach (t_rm_payflow flow in _listPayFlow)
            {
                if (flow.pay_way.ToUpper() == "DJF")
                {
                    MsgBox.Show("当前付款存在订金付款，请先付款完毕！");
                    return false;
                }

                if (flow.pay_way.ToUpper() == "SHP" && flow.memo.IndexOf("线上优惠券") != -1)
                {
                    MsgBox.Show("当前付款存在线上优惠券付款，请先付款完毕！");
                    return false;
                }
            }
            // When payments already exist, the user must confirm; answering No leaves the order
            // untouched.
            if (_listPayFlow.Count > 0)
            {
                if (MsgBox.ShowYesNo("已部分付款,确认是否整单取消？") == DialogResult.No)
                    return false;
            }

            PayOperForAllCanBll opAllCancellation = new PayOperForAllCanBll(_frmMain, this);
            if (opAllCancellation.AllCan())
            {
                // On success the sale lines and the temporarily saved sale data are removed, and
                // the sale is marked over with return type 0 before the form closes.
                _frmMain.ListSaleFlow.Clear();
                _lostSaveBll.DeleteTempData(DeleteModel.Sale);
                _isSaleOver = true;
                _retType = 0;
                Close();
                return true;
            }

            return false;
        }

        /// <summary>
        /// An empty payway opens a picker dialog. The codes GZH, KZ and VIP are routed, in any
        /// letter case, to their own handlers. Any other code must exist and be enabled before the
        /// amount dialog opens.
        /// </summary>
        public bool PayWayForOther(string payway)
        {
            if (_frmMain.PosState != PosOpState.Sale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            // The amount paid so far is read once, before the routing. It feeds both the KZ
            // handler and the remaining amount offered below.
            decimal totalPayed = GetTotalPayedAmt();
            
            if (string.IsNullOrEmpty(payway))
            {
            
                FrmPayOtherForTouch frmPayOther = new FrmPayOtherForTouch();
                frmPayOther.Size = new Size(640, 300);
                frmPayOther.ShowDialog();
                if (frmPayOther.IsCancel)
                {
                    ShowMessage("取消付款！");
                    return false;
                }
                payway = frmPayOther.RetPayWay;
            }

            if (payway.ToUpper().Equals("GZH"))
            {
                bool resultPayGuaZhang = PayWayForGua();
                return resultPayGuaZhang;
            }
            if (payway.ToUpper().Equals("KZ"))
            {
                bool resultPayKeZhi = PayKeZhi(payway, totalPayed);
                return resultPayKeZhi;
            }
            if (payway.ToUpper().Equals("VIP"))
            {
                bool resultPayVip = PayWayForScore();
                return resultPayVip;
            }
            t_bd_payment_info payWay = _payBll.GetPayWayInfo(payway);
            // On rejection, focus returns to the input box with its text selected, ready for the
            // next entry.
            if (payWay == null || !payWay.available)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                if (payWay == null)
                {
                    ShowMessage(payway + "付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + payWay.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }
            if (payWay.pay_way == "CHQ")
            {
                payWay.PayCardName = "支票号码:";
            }

            // The dialog is offered the unpaid remainder; for example, a balance of 100 with 30
            // already paid offers 70. The amount the dialog returns is what PayAmt records.
            FrmPayWay frmPayWay = new FrmPayWay(payWay, _balancePayAmt - totalPayed);
            frmPayWay.ShowDialog();
            if (frmPayWay.IsCancel)
            {
                ShowMessage("取消付款！");
                return false;
            }


            PayAmt(payWay, frmPayWay.RetAmt);


            return true;
        }
    }
}
