namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 设置订单接收地址 (stand-in: see FrmStandIn)
    /// </summary>
    public class FrmUploadUrl : FrmStandIn
    {
        /// <summary>
        /// 主窗口的线上门店表
        /// </summary>
        public System.Data.DataTable _dt;

        public FrmUploadUrl()
            : base("设置订单接收地址")
        {
        }

        public FrmUploadUrl(System.Data.DataTable dt)
            : this()
        {
            _dt = dt;
        }
    }
}
