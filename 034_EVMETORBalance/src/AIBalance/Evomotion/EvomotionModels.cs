using System.Windows.Forms;

namespace EVMETOR.Balance.AIBalance.Evomotion
{
    /// <summary>
    /// Evomotion识别模块GetImage的应答:Image是Base64编码的照片
    /// </summary>
    public class EvomotionResponse
    {
        public string Image { get; set; }
    }

    /// <summary>
    /// GetDeviceInfo的应答:序列号、绑定的门店(clientID、clientName、clientCheck绑定状态)与各版本号
    /// </summary>
    public class DeviceInfo
    {
        public string sn { get; set; }

        public string clientID { get; set; }

        public string clientName { get; set; }

        public string clientCheck { get; set; }

        public string firmware_version { get; set; }

        public string model_version { get; set; }

        public string online_version { get; set; }

        public string sdk_version { get; set; }
    }

    /// <summary>
    /// 检查固件升级的应答:status为升级状态,version为可升级的版本
    /// </summary>
    public class EvomotionUpdateResponse
    {
        public string status { get; set; }

        public string version { get; set; }
    }

    /// <summary>
    /// 固件下载进度的应答:总长度、已下载长度与状态
    /// </summary>
    public class EvomotionDownProResponse
    {
        public int totallength { get; set; }

        public int downloadedlength { get; set; }

        public string status { get; set; }
    }

    /// <summary>
    /// 设置窗口里“商品注册”页(放在其第二个选项卡中)。该页的内容不在任何文件中,这里是一张空白页。
    /// </summary>
    public class EvomotionRegItem : Form
    {
        public EvomotionRegItem()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.Dock = DockStyle.Fill;
        }
    }
}
