namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 扫码支付（接口117/137/202）：同 FrmPayFlb125，确定后由 FrmWaitFlb117 发起交易；
    /// 交易结果（rescode、orderno、type、returnmsg）在 str_outputret 中交回
    /// </summary>
    public class FrmPayFlb117 : FrmPayFlb125
    {
        public retInfor str_outputret = new retInfor();

        public FrmPayFlb117(decimal amount) : base(amount)
        {
        }

        protected override void ShowWait(string payCode, string amount)
        {
            using (FrmWaitFlb117 wait = new FrmWaitFlb117(payCode, amount))
            {
                wait.ShowDialog();
                str_outputret = wait.str_output;
            }
        }
    }
}
