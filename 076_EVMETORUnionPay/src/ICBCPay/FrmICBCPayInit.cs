namespace EVMETOR.UnionPay.ICBCPay
{
    /// <summary>
    /// 工银E支付（接口264、274）：同 FrmPayFlb125 扫入顾客付款码，确定后由 FrmICBCPayManager 发起付款；
    /// 结果为 RetInfo，未扫码或取消时其 Msg 为 "取消交易"
    /// </summary>
    public class FrmICBCPayInit : FrmPayFlb125
    {
        private readonly BankParm _input;

        public ICBCPayRetParam RetInfo { get; private set; } = new ICBCPayRetParam { Msg = "取消交易", parCode = "" };

        public FrmICBCPayInit(BankParm input) : base(input.Amount)
        {
            _input = input;
        }

        protected override void ShowWait(string payCode, string amount)
        {
            using (FrmICBCPayManager manager = new FrmICBCPayManager(_input, payCode))
            {
                manager.ShowDialog();
                RetInfo = manager.Ret;
            }
        }
    }
}
