namespace EVMETOR.FOOD.Promote
{
    /// <summary>
    /// Gift choice for the cross-item rules (MQ, MA): the plan's gift list of FrmSend, offered once
    /// (no multiple).
    /// </summary>
    public class FrmSendForCrossCB : FrmSend
    {
        public FrmSendForCrossCB(EVMETOR.FOOD.Base.t_rm_plan_master master)
            : base(master, 1)
        {
        }
    }
}
