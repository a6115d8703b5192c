using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 等待提示：长时间处理（下传、盘点初始化）时显示在窗体上的提示条
    /// </summary>
    public class Waiting : UserControl
    {
        private readonly Label lbInfo = new Label();

        public Waiting()
        {
            lbInfo.Dock = DockStyle.Fill;
            lbInfo.TextAlign = ContentAlignment.MiddleCenter;
            lbInfo.Text = "请稍候...";
            this.Controls.Add(lbInfo);
        }

        /// <summary>
        /// 提示文字
        /// </summary>
        public string showInfo
        {
            set
            {
                lbInfo.Text = value;
                lbInfo.Refresh();
            }
            get
            {
                return lbInfo.Text;
            }
        }
    }
}
