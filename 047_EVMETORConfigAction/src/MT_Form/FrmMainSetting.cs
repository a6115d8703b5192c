namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 门店映射 (stand-in: see FrmStandIn)
    /// </summary>
    public class FrmMainSetting : FrmStandIn
    {
        public FrmMainSetting()
            : base("门店映射")
        {
        }
    }
}
