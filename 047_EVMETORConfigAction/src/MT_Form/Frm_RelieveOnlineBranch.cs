namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 门店解绑 (stand-in: see FrmStandIn)
    /// </summary>
    public class Frm_RelieveOnlineBranch : FrmStandIn
    {
        public Frm_RelieveOnlineBranch()
            : base("门店解绑")
        {
        }
    }
}
