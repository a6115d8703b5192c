/*
 * Shows a document from the application startup folder in an embedded web browser. A red tip label
 * takes its place when the file is missing or navigation throws.
 */
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Common;
using System;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmViewDoc : FrmBase
    {
        private string _fileName = string.Empty;
        public FrmViewDoc(String fileName)
        {
            InitializeComponent();
            _fileName = fileName;
        }

        private void FrmSysLog_Load(object sender, EventArgs e)
        {
            String path = Application.StartupPath + "\\" + _fileName;
            // A missing file swaps the browser for the tip label and returns, so Navigate is never
            // called.
            if (!File.Exists(path))
            {
                lblTip.Text = "文档：" + _fileName + "不存在！";
                lblTip.Visible = true;
                webBrowser.Visible = false;
                return;
            }
            try
            {
                webBrowser.Navigate(path);
                lblTip.Visible = false;
                webBrowser.Visible = true;
            }
            catch (Exception)
            {
                // An exception from Navigate is shown as a load failure rather than leaving the
                // Load handler.
                lblTip.Text = "文档加载失败！";
                lblTip.Visible = true;
                webBrowser.Visible = false;
            }
        }
    }
}
