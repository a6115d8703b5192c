/*
 * Opens a window for payment-card functions. Each of its six buttons, or keys F1 to F6, runs one
 * transaction through the shared InvokeFunc. InvokeFunc writes the transaction code, operator, POS
 * id and trimmed voucher number onto the single _bank object, gets a handler from
 * UnionPayFunc.GetFunc, runs it, shows any message and prints on success for some codes. Only the
 * cancel path checks for a voucher number first.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.UnionPay;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 银联卡功能
    /// </summary>
    public partial class FrmUnionPayFunc : Form
    {
        /// <summary>
        /// 当前的银联卡
        /// </summary>
        private Base.Model.Bank _bank = new Base.Model.Bank();

        public FrmUnionPayFunc()
        {
            InitializeComponent();
        }

        public FrmUnionPayFunc(Base.Model.Bank bank)
            : this()
        {
            // Runs after this(), so the controls already exist; the given object replaces the
            // default one for every later call.
            this._bank = bank;
        }

        /// <summary>
        /// 快捷键完成操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmUnionPayFunc_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so these keys reach the form even when the text
            // box has focus. KeyData includes modifiers, so Shift+F1 matches no case. The handlers
            // ignore their null arguments.
            switch (e.KeyData)
            {
                case Keys.F1: { btnSign_Click(null, null); break; }
                case Keys.F2: { btnSettle_Click(null, null); break; }
                case Keys.F3: { btnSearch_Click(null, null); break; }
                case Keys.F4: { btnRePrint_Click(null, null); break; }
                case Keys.F5: { btnPrintVoucher_Click(null, null); break; }
                case Keys.F6: { btnCancel_Click(null, null); break; }
                case Keys.Escape: { btnExit_Click(null, null); break; }
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InvokeFunc(string transType)
        {
            // The same _bank is reused, so each call overwrites the four values left by the
            // previous one.
            _bank.TransType = transType;
            _bank.OperId = GSale.Operator.oper_id;
            _bank.PosId = GSale.PosId;
            _bank.RefVoucherNo = this.txtVoucherNo.Text.Trim();
            UnionPayBase unionPay = UnionPayFunc.GetFunc(_bank);
            unionPay.Invoke();
            // Any message is shown whether or not the call succeeded.
            if (unionPay.Message.Length > 0)
            {
                MsgBox.Show(unionPay.Message);
            }
            if (unionPay.IsSuccess)
            {
                // Of the codes this form sends, "05" and "03" never print; for example, a
                // successful F2 sends "06" and prints.
                if (transType == "01" //消费、撤销
                    || transType == "06" //结算、重打印结算单
                    || transType == "04" //重打印交易单
                    || transType == "07" //重打印结算单
                    )
                {
                    unionPay.Print();//打印签购单或结算单
                }
            }

        }


        private void btnSign_Click(object sender, EventArgs e)
        {
            InvokeFunc("05");
        }

        private void btnSettle_Click(object sender, EventArgs e)
        {
            InvokeFunc("06");
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            InvokeFunc("03");
        }

        private void btnRePrint_Click(object sender, EventArgs e)
        {
            InvokeFunc("04");
        }

        private void btnPrintVoucher_Click(object sender, EventArgs e)
        {
            InvokeFunc("07");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Blank or spaces-only input stops here and puts focus back in the box.
            if (this.txtVoucherNo.Text.Trim().Length == 0)
            {
                MsgBox.Show("请输入凭证号！");
                this.txtVoucherNo.Focus();
                return;
            }
            InvokeFunc("01");
        }

        /// <summary>
        /// 回车执行撤销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVoucherNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter goes through the same blank check as the F6 key.
                btnCancel_Click(null, null);
            }
        }
    }
}
