using System;
using System.IO;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 查看文档: a menu form (FrmMenu hosts it in its content area) showing the document its menu
    /// entry's parameter names, a file beside the program.
    /// </summary>
    public class FrmSysViewDoc : FrmBase
    {
        private WebBrowser wbDoc;
        private string _doc;

        public FrmSysViewDoc()
        {
            wbDoc = new WebBrowser();
            wbDoc.Dock = DockStyle.Fill;
            Controls.Add(wbDoc);
            Text = "查看文档";
            Load += FrmSysViewDoc_Load;
        }

        /// <summary>
        /// Opened from a settings screen with the document to show.
        /// </summary>
        public FrmSysViewDoc(string doc)
            : this()
        {
            _doc = doc;
        }

        private void FrmSysViewDoc_Load(object sender, EventArgs e)
        {
            string doc = _doc ?? (MenuModel == null ? null : MenuModel.FuncParam);
            if (string.IsNullOrEmpty(doc))
            {
                return;
            }
            string path = Path.Combine(Application.StartupPath, doc);
            if (File.Exists(path))
            {
                wbDoc.Navigate(path);
            }
        }
    }
}
