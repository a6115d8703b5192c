using System.Drawing;
using System.Windows.Forms;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 系统设置 page of the main window: the server addresses the helper uses.
    /// </summary>
    public class SysSetting : Form
    {
        public SysSetting()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
            Size = new Size(640, 480);
            var c = ClientContext.Current;
            string text = string.Format("服务器地址：{0}\r\n用户中心：{1}\r\n图片服务：{2}\r\n助手模式：{3}",
                c.APIUrl, c.WebUrl, c.WebSocketUrl, c.HelperMode);
            Controls.Add(new Label { Text = text, Location = new Point(30, 30), AutoSize = true });
        }
    }
}
