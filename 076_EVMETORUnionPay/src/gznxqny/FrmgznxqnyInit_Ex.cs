namespace EVMETOR.UnionPay.gznxqny
{
    /// <summary>
    /// 黔农云支付（接口244）：同 FrmPayFlb125 扫入顾客付款码，确定后由 FrmgznxqnyManager 发起付款；
    /// 结果为 RetInfo，未扫码或取消时其 Msg 为 "取消交易"
    /// </summary>
    public class FrmgznxqnyInit_Ex : FrmPayFlb125
    {
        private readonly BankParm _input;

        public gznxqnyRetParam RetInfo { get; private set; } = new gznxqnyRetParam { Msg = "取消交易" };

        public FrmgznxqnyInit_Ex(BankParm input) : base(input.Amount)
        {
            _input = input;
        }

        protected override void ShowWait(string payCode, string amount)
        {
            using (FrmgznxqnyManager manager = new FrmgznxqnyManager(_input, payCode))
            {
                manager.ShowDialog();
                RetInfo = manager.Ret;
            }
        }
    }
}
