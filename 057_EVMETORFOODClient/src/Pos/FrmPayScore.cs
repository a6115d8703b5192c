/*
 * Shows a member's points and lets the cashier pay part of a bill from them, or refund to them
 * when the due amount is negative. The constructor stores the sale context, Load fills the fields
 * through RefreshVipInfo, and the Enter key runs PayAmt, whose checks must all pass before
 * btnOK_Click is called. The caller then reads ReturnId, ReturnMoney and ReturnMemo. accamt, the
 * number of points worth one yuan, is set in RefreshVipInfo and drives every conversion between
 * points and money.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.VIP;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 积分付款
    /// </summary>
    public partial class FrmPayScore : FrmChild
    {
        #region 私有变量

        private string _returnText = "";
        private string _returnMemo = "";
        private decimal _returnMoney = 0;
        private string _sheetNo = string.Empty;             //小票号
        private string _operId = string.Empty;              //操作人
        private decimal _hadPaySavAmt = 0;
        private int _operType = 0;
        /// <summary>
        /// Points per one yuan, taken from the member record; PayAmt replaces zero with 1 before
        /// dividing.
        /// </summary>
        private decimal accamt; //兑换系数
        /// <summary>
        /// Minimum point balance; RefreshVipInfo closes the form when the member's current points
        /// are below it.
        /// </summary>
        private decimal saleamt; //最低消费额度
        /// <summary>
        /// The sign selects the mode: positive means paying with points, negative means refunding
        /// to the card.
        /// </summary>
        private decimal _needPay;//应付金额
        private DataTable _dtVipType;

        private Model.t_rm_vip_info _vipinfo;
        private List<Base.t_rm_saleflow> _listSaleFlow = new List<Base.t_rm_saleflow>();
        private List<Base.t_rm_payflow> _listPayFlow = new List<Base.t_rm_payflow>();
        private VipBll vipbll = new VipBll();
        #endregion

        #region 公共变量
        /// <summary>
        /// 返回积分付款的会员卡号；
        /// </summary>
        public string ReturnId
        {
            // Holds the member's card_id only after PayAmt succeeds; it stays empty otherwise.
            get
            {
                return this._returnText; ;
            }
        }

        public string ReturnMemo
        {
            get
            {
                return this._returnMemo;
            }
        }

        /// <summary>
        /// Reset to zero at the start of each PayAmt call and set only when every check passes.
        /// </summary>
        public decimal ReturnMoney
        {
            get
            {
                return this._returnMoney;
            }
        }
        #endregion

        public FrmPayScore(string sheetNo, string operId, Model.t_rm_vip_info vipinfo, decimal needPay, decimal hadPaySavAmt, List<Base.t_rm_payflow> lstPayFlow)
        {
            InitializeComponent();
            _sheetNo = sheetNo;
            _operId = operId;
            _needPay = needPay;
            _hadPaySavAmt = hadPaySavAmt;
            _vipinfo = vipinfo;
            // Always 0 from this constructor, so Load takes the payment branch and the Enter key
            // runs PayAmt.
            _operType = 0;
            // RefreshVipInfo scans this list for VIP entries to subtract points already used on
            // this sheet.
            _listPayFlow = lstPayFlow;
        }


        #region 窗体事件
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPayScore_Load(object sender, EventArgs e)
        {
            RefreshVipInfo();
            // This overwrites the value RefreshVipInfo wrote and drops the yuan suffix; PayAmt
            // trims a trailing 元, so it parses either form.
            this.lbMaxAmt.Text = _needPay.ToString("0.00");
            switch (_operType)
            {
                case 1:
                    lbTitle.Text = "取消本笔付款";
                    this.tBxNeedPay.Enabled = false;
                    this.tbxMemo.Enabled = false;
                    break;
                case 2:
                    lbTitle.Text = "退积分到会员卡";
                    this.tBxNeedPay.Enabled = false;
                    this.tbxMemo.Enabled = false;
                    break;
                case 0:
                default:
                    lbTitle.Text = "积分付款";
                    this.tBxNeedPay.Enabled = true;
                    this.tbxMemo.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// 付款
        /// </summary>
        private bool PayAmt()
        {
            _returnMoney = 0;
            decimal needPay = 0;
            decimal vipAmt = 0;
            decimal lbLimitVal = SIString.TryDec(this.lbMaxAmt.Text.TrimEnd('元'));

            if (accamt == 0)
            {
                MsgBox.Show("积分付款时的[积分兑换规则]尚未设置，\n请先在总部的“会员等级”中设置该类会员的积分额度。");
            }
            // lbTranRMB holds the remaining points converted to yuan; zero or less blocks both
            // payment and refund.
            if (SIString.TryDec(this.lbTranRMB.Text.Trim().Replace("元", "")) <= 0)
            {
                if (_needPay >= 0)
                {
                    MsgBox.Show("兑换金额为0,不允许积分付款!");
                }
                else
                {
                    MsgBox.Show("兑换金额为0,不允许积分退款!");
                }
                this.tBxNeedPay.Focus();
                return false;
            }
            try
            {
                // Empty or non-numeric text throws here and is reported by the catch below.
                needPay = Convert.ToDecimal(this.tBxNeedPay.Text.Trim());
            }
            catch
            {
                MsgBox.Show("输入的金额不正确，请重新输入!");
                this.tBxNeedPay.Focus();
                return false;
            }
            // A negative product means the entry's sign differs from the due amount. For example,
            // 5 against a due of -10 is rejected, while 0 passes.
            if (needPay * _needPay < 0)
            {
                MsgBox.Show("输入的金额不正确，请重新输入!");
                this.tBxNeedPay.Focus();
                return false;
            }
            // Magnitudes are compared so refunds are bounded as well. With a limit of -10, an
            // entry of -12 fails and the box is reset to the limit.
            if (Math.Abs(needPay) > Math.Abs(lbLimitVal))
            {
                MsgBox.Show("待付金额不能大于应付金额!");
                this.tBxNeedPay.Text = this.lbMaxAmt.Text;
                this.tBxNeedPay.Focus();
                return false;
            }
            // Only payments are capped by the convertible amount; on failure the box is refilled
            // with that amount.
            if (_needPay > 0 && needPay > SIString.TryDec(this.lbTranRMB.Text.Trim().Replace("元", "")))
            {
                MsgBox.Show("待付金额不能大于可兑换金额!");
                this.tBxNeedPay.Text = this.lbTranRMB.Text.Trim().Replace("元", "");
                this.tBxNeedPay.Focus();
                return false;
            }
            if (accamt == 0) accamt = 1;
            // Converts the member's current points, with null taken as 0, to yuan. For example,
            // 1000 points at 100 per yuan gives 10, so paying 12 asks for confirmation.
            vipAmt = (_vipinfo.now_ralvibex_num ?? 0) / accamt;
            if (_needPay > 0 && vipAmt < needPay)
            {
                string message = string.Format("该会员剩余积分不足完成本次付款，\r\n是否使用剩余积分付款？");
                // No cancels the payment; Yes continues and the entered amount is still returned.
                if (MsgBox.ShowYesNo(message) == DialogResult.No)
                {
                    return false;
                }
            }

            _returnText = _vipinfo.card_id;
            _returnMoney = SIString.TryDec(this.tBxNeedPay.Text.Trim());
            _returnMemo = this.tbxMemo.Text.Trim();
            return true;
        }

        /// <summary>
        ///  计算本次付款所需的会员积分
        /// </summary>
        /// <param name="dtVipType">会员信息</param>
        /// <returns>是否成功</returns>
        private bool UpdateVip(DataTable dtVipType)
        {
            decimal vipAmt = SIString.TryDec(this.tBxNeedPay.Text.Trim()) * SIString.TryDec(dtVipType.Rows[0]["ralvibex_amt"].ToString());

            return true;
        }

        /// <summary>
        /// 捕捉窗体上Cancel键的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 积分付款窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPayscore_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Escape:
                    {
                        this.btnEsc_Click(null, null);
                        break;
                    }
                case Keys.Enter:
                    {
                        // Enter acts only in payment mode, and btnOK_Click is reached only when
                        // PayAmt returns true.
                        if (_operType == 0)
                        {
                            if (PayAmt())
                            {
                                this.btnOK_Click(null, null);
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 速刷卡后刷新会员信息
        /// </summary>
        private void RefreshVipInfo()
        {

            tBxNeedPay.Focus();
            accamt = _vipinfo.ralvibex_amt;
            saleamt = _vipinfo.sale_amt;
            tbxCardType.Text = string.Format("[{0}]{1}", _vipinfo.card_type, _vipinfo.type_name);
            // The card number is masked when GVip.IsVipNoInvisible is set.
            tbxCardId.Text = GVip.IsVipNoInvisible ? "*******" : _vipinfo.card_no;
            tbxVipName.Text = _vipinfo.vip_name;
            //积分情况
            if (_vipinfo.now_ralvibex_num < this.saleamt)
            {
                // After this message the form is flagged as cancelled and closed.
                MsgBox.Show("消费额度不够，无法使用积分付款!");
                _isCancel = true;
                this.Close();
            }
            lbRule.Text = string.Format(accamt.ToString("0.00") + " 积分兑换一元人民币");
            //剩余积分
            decimal newyvipmoneyin = 0.0M; //已扣款情况
            if (_listPayFlow != null && _listPayFlow.Count > 0)
            {
                foreach (t_rm_payflow payFlow in _listPayFlow)
                {
                    if (payFlow.pay_way.ToUpper() == "VIP")
                    {
                        // Each VIP pay flow's convert_amt is in yuan; multiplying by accamt gives
                        // the points already spent. pay_way is matched case-insensitively through
                        // ToUpper.
                        newyvipmoneyin += payFlow.convert_amt * accamt; //已实际扣除额度
                    }
                }
            }

            // For example, 1500 points with one earlier VIP flow of 5 yuan at 100 per yuan: 500
            // points are used, 1000 remain, and lbTranRMB shows 10.00元.
            decimal newyvipmoney0 = (_vipinfo.now_ralvibex_num ?? 0) - newyvipmoneyin;
            this.lbScore.Text = newyvipmoney0.ToString("0.00");
            // When accamt is zero, lbTranRMB keeps its designer text of 0.00, so PayAmt rejects
            // the payment.
            if (accamt != 0) //避免错误
                this.lbTranRMB.Text = (newyvipmoney0 / accamt).ToString("0.00") + "元";

            //可以使用积分情况

            this.lbMaxAmt.Text = _needPay.ToString("0.00") + "元";

            // The entry box is prefilled with the full due amount so Enter can accept it
            // unchanged.
            this.tBxNeedPay.Text = _needPay.ToString("0.00");
        }
        #endregion
    }
}
