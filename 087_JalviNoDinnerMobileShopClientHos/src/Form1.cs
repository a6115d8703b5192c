/*
 * A test form that starts the local Web API host and the socket client on a background worker when
 * the button is clicked.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;


namespace JalviNo.Dinner.MobileShop.ClientHost
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            string port = ConfigurationManager.AppSettings["localport"];
            if (string.IsNullOrEmpty(port))
                port = "5872";

            string ip = txtIP.Text;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // IsBusy keeps a second click from starting the host again while the worker is still
            // running.
            if (!bgWorker4Localhost.IsBusy)
                bgWorker4Localhost.RunWorkerAsync();
        }

        private void bgWorker4Localhost_DoWork(object sender, DoWorkEventArgs e)
        {
            // The port comes from the localport app setting and defaults to 5872 when that setting
            // is missing or empty.
            string port = ConfigurationManager.AppSettings["localport"];
            if (string.IsNullOrEmpty(port))
                port = "5872";

            LocalEPosHost.StartHost(port);

            //手动启动，暂时
            ClientHostMgr.StartSocketClient("test", "1.0.0.1");
        }
    }
}
