using System.Windows.Forms;

namespace WCT3.PBWebBrowser
{
    /// <summary>
    /// 在窗口内打开网页（修改扫码订单）
    /// </summary>
    public class Form1 : Form
    {
        private WebBrowser m_browser;

        public Form1()
        {
            this.Text = "修改订单";
            this.Width = 1024;
            this.Height = 768;
            this.StartPosition = FormStartPosition.CenterScreen;
            m_browser = new WebBrowser();
            m_browser.Dock = DockStyle.Fill;
            m_browser.ScriptErrorsSuppressed = true;
            this.Controls.Add(m_browser);
        }

        public void OpenUrl(string url)
        {
            m_browser.Navigate(url);
        }
    }
}
