/*
 * Entry object for the host. The Open overload with arguments stores the shop, branch, table and
 * employee in the static Content settings. It then picks default test or production addresses,
 * lets the host's appSettings replace either one, and shows the shared Form2 modally. The
 * parameterless Open leaves Content as the last call set it, shows the form only when it is not
 * already visible, and keeps the form's ReturnData afterwards.
 */
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WCT3.PBWebBrowser
{
    /// <summary>
    /// No class interface is generated, so COM clients reach this object only through IBootUp.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class BootUp : IBootUp
    {
        /// <summary>
        /// Shared by every BootUp instance, so two instances open the same window.
        /// </summary>
        public static Form2 form = default(Form2);
        public object m_return;

        /// <summary>
        /// web to powerbuilder data interface
        /// </summary>
        public void Open(bool isTest, string shopid, string branchno, string tableno, string empno)
        {
            Content.shopid = shopid;
            Content.branchno = branchno;
            Content.tableno = tableno;
            Content.empno = empno;
            if (isTest)
            {
                Content.baseUrl = "http://test.example/wct3/";
                Content.websocketurl = "http://test.example/img/";
            }
            else
            {
                Content.baseUrl = "http://prod.example/";
                Content.websocketurl = "http://203.0.113.10:8089/";
            }
            // The host's appSettings may name the cloud's addresses.
            if (ConfigurationManager.AppSettings["WCT3BaseUrl"] != null)
            {
                Content.baseUrl = ConfigurationManager.AppSettings["WCT3BaseUrl"];
            }
            if (ConfigurationManager.AppSettings["WCT3WebSocketUrl"] != null)
            {
                Content.websocketurl = ConfigurationManager.AppSettings["WCT3WebSocketUrl"];
            }
            // A form closed after ShowDialog is hidden, not disposed, so the same instance is
            // reused; a new one is made only when none exists or it was disposed.
            if (form == null || form.IsDisposed)
            {
                form = new Form2();
            }
            form.ShowDialog();

        }
        public void Open()
        {
            if (form == null || form.IsDisposed)
            {
                form = new Form2();
            }
            if (!form.Visible)
            {
                form.ShowDialog();
                // Runs only after the modal dialog closes, because ShowDialog blocks until then.
                m_return = form.ReturnData;
            }
        }
    }
}
