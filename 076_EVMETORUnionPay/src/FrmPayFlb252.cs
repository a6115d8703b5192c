namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 扫码支付（接口252）：同 FrmPayFlb125，确定后由 FrmWaitFlb252 发起交易（附商品明细 goodlist）；
    /// 交易结果（rescode、orderno、type、returnmsg）在 str_outputret 中交回
    /// </summary>
    public class FrmPayFlb252 : FrmPayFlb125
    {
        public retInfor str_outputret = new retInfor();

        private readonly string _goodlist;

        public FrmPayFlb252(decimal amount, string goodlist) : base(amount)
        {
            _goodlist = goodlist;
        }

        protected override void ShowWait(string payCode, string amount)
        {
            using (FrmWaitFlb252 wait = new FrmWaitFlb252(payCode, amount, _goodlist))
            {
                wait.ShowDialog();
                str_outputret = wait.str_output;
            }
        }
    }
}
