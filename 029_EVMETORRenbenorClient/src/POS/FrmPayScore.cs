/*
 * Shows a points payment for one member and returns the amount the operator accepts. The
 * constructor reloads the member by card id and stores the amount due and earlier pay flows. On
 * Load, RefreshVipInfo works out the points still free and their cash value, then fills the labels
 * and proposes an amount. Pressing Enter runs PayAmt, which checks the amount against these labels
 * and, if it passes, fills ReturnId, ReturnMoney and ReturnMemo for the caller.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Common.Global;


namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmPayScore : FrmChild
    {
        private string _returnText = "";
        private string _returnMemo = "";
        private decimal _returnMoney = 0;
        private string _sheetNo = string.Empty;
        private string _operId = string.Empty;
        private decimal _hadPaySavAmt = 0;//已经使用储值卡付款的金额
        /// <summary>
        /// ralvibex_amt and sale_amt of the member are copied into accamt and saleamt by
        /// RefreshVipInfo, and PayAmt later divides by accamt.
        /// </summary>
        VipBll vipbll = new VipBll();
        private int _operType = 0;
        private decimal accamt = 0;
        private decimal saleamt = 0;

        private decimal _needPay = 0;

        private t_rm_vip_info _vipinfo;

        List<t_rm_payflow> _listPayFlow;
        /// <summary>
        /// If GetVipInfo finds no record for the card id, the vipinfo passed in is used as it is.
        /// _operType is set to 0 here, which selects the normal payment path in Load and KeyDown.
        /// </summary>
        public FrmPayScore(string sheetNo, string operId, t_rm_vip_info vipinfo, decimal needPay, decimal hadPaySavAmt, List<t_rm_payflow> lstPayFlow)
        {
            InitializeComponent();
            this._sheetNo = sheetNo;
            this._operId = operId;
            this._needPay = needPay;
            this._hadPaySavAmt = hadPaySavAmt;
            t_rm_vip_info info = vipbll.GetVipInfo(vipinfo.card_id);
            if (info != null)
                _vipinfo = info;
            else
                _vipinfo = vipinfo;
            _operType = 0;
            this._listPayFlow = lstPayFlow;
        }

        /// <summary>
        /// Holds the member's card id after PayAmt succeeds, and stays empty until then.
        /// </summary>
        public string ReturnId
        {
            get { return _returnText; }
        }
        public string ReturnMemo
        {
            get { return _returnMemo; }
        }
        public decimal ReturnMoney
        {
            get { return _returnMoney; }
        }

        private void FrmPayScore_Load(object sender, EventArgs e)
        {
            RefreshVipInfo();
            // This overwrites the value RefreshVipInfo just wrote, this time without the "元"
            // suffix, and PayAmt trims either form.
            lbMaxAmt.Text = _needPay.ToString(GParam.FormatMoney);

            switch (_operType)
            {
                case 1:
                    lbTitle.Text = "取消本笔付款";
                    tBxNeedPay.Enabled = false;
                    tbxMemo.Enabled = false;
                    break;
                case 2:
                    lbTitle.Text = "退积分到会员卡";
                    tBxNeedPay.Enabled = false;
                    tbxMemo.Enabled = false;
                    break;

                default:
                    lbTitle.Text = "积分付款";
                    tBxNeedPay.Enabled = true;
                    tbxMemo.Enabled = true;
                    break;

            }
        }


        //点击使用积分付款
        private bool PayAmt()
        {
            //积分付款不允许存找零
            _returnMoney = 0;
            decimal payPrice = 0;
            decimal maxprice = 0;
            decimal thisscore = 0;
            // maxprice is the amount due. The checks below apply it only when it is above zero.
            maxprice = lbMaxAmt.Text.TrimEnd('元').TryDec();
            // lbTranRMB keeps its "0.00 元" text when accamt is zero, so such members are stopped
            // here.
            if (lbTranRMB.Text.Trim().Replace("元", "").TryDec() <= 0)
            {
                MsgBox.Show("兑换金额为0,不允许积分付款!");
                tBxNeedPay.Focus();
                return false;
            }

            try
            {
                payPrice = tBxNeedPay.Text.Trim().TryDec();
            }
            catch
            {
                MsgBox.Show("输入的金额不正确，请重新输入!");
                tBxNeedPay.Focus();
                return false;
            }
            if ((payPrice > maxprice) && (maxprice > 0))
            {
                MsgBox.Show("积分付款金额不能大于应付金额!");
                tBxNeedPay.Text = lbMaxAmt.Text;
                tBxNeedPay.Focus();
                return false;
            }
            if ((payPrice < 0) && (maxprice > 0))
            {
                MsgBox.Show("积分付款金额不能为负数!");
                tBxNeedPay.Text = lbMaxAmt.Text;
                tBxNeedPay.Focus();
                return false;
            }

            // Example: 4000 points free at 100 points per yuan shows 40.00元, so an entry of 45 is
            // cut back to 40.00.
            if (payPrice > lbTranRMB.Text.Trim().Replace("元", "").TryDec())
            {
                MsgBox.Show("积分付款金额不能大于可兑换金额!");
                tBxNeedPay.Text = lbTranRMB.Text.Trim().Replace("元", "");
                tBxNeedPay.Focus();
                return false;
            }

            // Treating a zero rate as 1 avoids dividing by zero.
            if (accamt == 0)
                accamt = 1;
            // This uses the member's whole balance, not the balance minus earlier VIP payments
            // that RefreshVipInfo subtracts.
            thisscore = _vipinfo.now_ralvibex_num / accamt;//检查本次使用该积分是否足够付款
            if (thisscore < payPrice)
            {
                string str = string.Format("该会员剩余积分不足完成本次付款，\r\n是否使用剩余积分付款？");
                // If the operator answers Yes, the amount is kept as typed and is not reduced to
                // what the points cover.
                if (MsgBox.ShowYesNo(str) == DialogResult.No)
                {
                    return false;
                }
            }

            _returnText = _vipinfo.card_id;
            _returnMoney = tBxNeedPay.Text.Trim().TryDec();
            _returnMemo = tbxMemo.Text.Trim();

            return true;
        }

        /// <summary>
        /// Reads Rows[0], so the table must have at least one row.
        /// </summary>
        private bool UpdateVip(System.Data.DataTable dtVipType)
        {
            decimal saleintergral = 0;
            decimal sumMoney = tBxNeedPay.Text.Trim().TryDec();
            decimal saleAmt = dtVipType.Rows[0]["ralvibex_amt"].ToString().TryDec();
            saleintergral = sumMoney * saleAmt;

            return true;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void FrmPayscore_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Escape:
                    btnEsc_Click(null, null);
                    break;
                // In mode 0, btnOK_Click runs only after PayAmt has passed and filled the return
                // values.
                case Keys.Enter:
                    switch (_operType)
                    {
                        case 0:
                            if (PayAmt())
                            {
                                btnOK_Click(null, null);
                            }
                            break;
                        case 1:
                            break;
                        case 2:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        private void RefreshVipInfo()
        {
            tBxNeedPay.Focus();
            accamt = _vipinfo.ralvibex_amt;
            saleamt = _vipinfo.sale_amt;
            // Close does not leave this method, so the labels below are still filled.
            if (_vipinfo.now_ralvibex_num < saleamt)
            {
                MsgBox.Show("消费额度不够，无法使用积分付款!");
                _isCancel = true;
                Close();
            }

            lbRule.Text = accamt.ToString("0.00") + " 积分兑换一元人民币";

            decimal usedScore = 0;

            if (_listPayFlow != null && _listPayFlow.Count > 0)
            {
                foreach (t_rm_payflow item in _listPayFlow)
                {
                    if (item.pay_way.ToUpper() == "VIP")
                    {
                        // convert_amt * accamt turns each earlier VIP payment back into points.
                        // Example: 10 yuan at 100 points per yuan uses 1000 points.
                        usedScore += item.convert_amt * accamt;
                    }
                }
            }
            // Example: 5000 points less 1000 used gives 4000, which shows as 40.00元 at 100 points
            // per yuan.
            decimal currScore = (_vipinfo.now_ralvibex_num - usedScore);
            lbScore.Text = currScore.ToString("0.00");
            if (accamt != 0)
                lbTranRMB.Text = (currScore / accamt).ToString(GParam.FormatMoney) + "元";

            lbMaxAmt.Text = _needPay.ToString(GParam.FormatMoney) + "元";

            // The proposed amount is the smaller of the amount due and the cash value of the
            // points. Example: 50 due with 40.00 available proposes 40.00.
            if (_needPay > lbTranRMB.Text.Trim().Replace("元", "").TryDec())
            {
                tBxNeedPay.Text = lbTranRMB.Text.Trim().Replace("元", "");
            }
            else
            {
                tBxNeedPay.Text = _needPay.ToString(GParam.FormatMoney);
            }

        }

    }
}
