namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 扫码支付（接口119）：同 FrmPayFlb125，确定后由 FrmWaitFlb1 发起交易，结果写入 bankinfos.ini
    /// </summary>
    public class FrmPayFlb1 : FrmPayFlb125
    {
        public FrmPayFlb1(decimal amount) : base(amount)
        {
        }

        protected override void ShowWait(string payCode, string amount)
        {
            using (FrmWaitFlb1 wait = new FrmWaitFlb1(payCode, amount))
            {
                wait.ShowDialog();
            }
        }
    }
}
