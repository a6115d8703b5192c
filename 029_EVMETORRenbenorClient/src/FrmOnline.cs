using System;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client
{
    /// <summary>
    /// 在线: the web page FrmMainEx opens in a tab, at the address it is given.
    /// </summary>
    public class FrmOnline : Form
    {
        private WebBrowser wbOnline;
        private readonly string _url;

        public FrmOnline(string url)
        {
            _url = url;
            wbOnline = new WebBrowser();
            wbOnline.Dock = DockStyle.Fill;
            wbOnline.ScriptErrorsSuppressed = true;
            Controls.Add(wbOnline);
            FormBorderStyle = FormBorderStyle.None;
            Load += FrmOnline_Load;
        }

        private void FrmOnline_Load(object sender, EventArgs e)
        {
            wbOnline.Navigate(_url);
        }
    }
}
