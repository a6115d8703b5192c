namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 406 for a sale without a pay code: UnionPay card or points pay
    /// ("积分付"); the terminal reads the card.
    /// </summary>
    public class FrmBankchoose406 : FrmBankchooseBase
    {
        public FrmBankchoose406(bool isPay)
            : base(new PayMode { Label = "银联卡", Value = "银联卡" },
                   new PayMode { Label = "积分付", Value = "积分付" })
        {
        }
    }
}
