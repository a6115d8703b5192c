namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 扫码支付（接口259/260）：同 FrmPayFlb125，确定后由 FrmWaitFlb259 发起交易，结果写入 bankinfos.ini
    /// </summary>
    public class FrmPayFlb259 : FrmPayFlb125
    {
        public FrmPayFlb259(decimal amount) : base(amount)
        {
        }

        protected override void ShowWait(string payCode, string amount)
        {
            using (FrmWaitFlb259 wait = new FrmWaitFlb259(payCode, amount))
            {
                wait.ShowDialog();
            }
        }
    }
}
