namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 扫码支付（接口225）：同 FrmPayFlb125，确定后由 FrmWaitFlb225 发起交易，结果写入 bankinfos.ini
    /// </summary>
    public class FrmPayFlb225 : FrmPayFlb125
    {
        public FrmPayFlb225(decimal amount) : base(amount)
        {
        }

        protected override void ShowWait(string payCode, string amount)
        {
            using (FrmWaitFlb225 wait = new FrmWaitFlb225(payCode, amount))
            {
                wait.ShowDialog();
            }
        }
    }
}
