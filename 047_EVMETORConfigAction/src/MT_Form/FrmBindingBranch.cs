namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 绑定线下门店 (stand-in: see FrmStandIn)
    /// </summary>
    public class FrmBindingBranch : FrmStandIn
    {
        /// <summary>
        /// 线上餐厅编号
        /// </summary>
        public string _ePoiID;

        public FrmBindingBranch()
            : base("绑定线下门店")
        {
        }
    }
}
