using System.Drawing;
using System.Windows.Forms;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 门店配置 page of the main window: the account, shop, branch and mode the helper runs with.
    /// </summary>
    public class WCTConfig : Form
    {
        public WCTConfig()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
            Size = new Size(640, 480);
            var c = ClientContext.Current;
            string text = string.Format("商户编号：{0}\r\n门店编号：{1}\r\n账号：{2}\r\n运行模式：{3}\r\n产品：{4}\r\n数据库：{5}\r\n本地服务端口：{6}",
                c.ShopId, c.RealBranchNo, c.WCTUserMobile, c.OperatingMode, c.ProductCode, c.InitialCatalog, c.LocalPort);
            Controls.Add(new Label { Text = text, Location = new Point(30, 30), AutoSize = true });
        }
    }
}
