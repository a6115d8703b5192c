namespace EVMETOR.UnionPay.SelreNorMis
{
    /// <summary>
    /// What the scan-pay waiting windows FrmWaitFlb187, FrmWaitFlb188 and FrmWaitFlb235 hand back;
    /// the same fields as XinHeMis.RetParam, which adapter 187 takes it as.
    /// </summary>
    public class RetParam : XinHeMis.RetParam
    {
    }
}
