using System.Drawing;
using System.Windows.Forms;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 在线页面: a page of the merchant console shown inside the main window. The pages are web
    /// pages shown in the embedded browser (MB); the browser is not had here, so the view is a
    /// plain stand-in that names the page and the console address.
    /// </summary>
    public class OnlineView : Form
    {
        private readonly Label labPage;

        public OnlineViewType ViewType { get; private set; }

        public OnlineView(OnlineViewType type)
        {
            ViewType = type;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            BackColor = Color.White;
            labPage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(labPage);
            OnlineViewRefresh();
        }

        /// <summary>
        /// 刷新页面
        /// </summary>
        public void OnlineViewRefresh()
        {
            labPage.Text = string.Format("{0}\r\n{1}", ViewType, ClientContext.Current.WebUrl);
        }
    }
}
