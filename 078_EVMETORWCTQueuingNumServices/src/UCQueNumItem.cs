using System.Windows.Forms;

namespace EVMETOR.WCTQueuingNumServices
{
    /// <summary>
    /// 排队屏上的一个排队号：取号号码、手机号、人数
    /// </summary>
    public class UCQueNumItem : UserControl
    {
        /// <summary>
        /// 排队号(ch_getfoodno)
        /// </summary>
        public string GoodsNo { get; set; }

        /// <summary>
        /// 手机号(ch_mobile)
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 人数(num_preson)
        /// </summary>
        public int Preson { get; set; }
    }
}
