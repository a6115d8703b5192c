namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 扫码支付（接口159）：同 FrmPayFlb187，确定后由 FrmWaitFlb159 发起交易；
    /// RetInfo 为 FrmWaitFlb159 的结果（未扫码或取消时 status 为 "03"）
    /// </summary>
    public class FrmPayFlb159 : FrmPayFlb187
    {
        public new XinHeMis.RetParam RetInfo = new XinHeMis.RetParam { status = "03", Msg = "取消交易" };

        public FrmPayFlb159(BankParm input) : base(input)
        {
        }

        protected override void ShowWait(BankParm input, string payCode)
        {
            using (FrmWaitFlb159 wait = new FrmWaitFlb159(input, payCode))
            {
                wait.ShowDialog();
                RetInfo = wait.Ret;
            }
        }
    }
}
