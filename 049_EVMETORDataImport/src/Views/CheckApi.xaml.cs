/*
 * Dialog that asks for the management backend address and accepts it only after the server passes
 * a check request. Pressing Enter in the text box runs the OK handler. On success, DialogResult is
 * set to true and the dialog closes.
 */
using System;
using System.Windows;
using System.Windows.Input;
using EVMETOR.DataImport.Utils;
using EVMETOR.Toolkit;
using System.Text;
using System.Net;

namespace EVMETOR.DataImport.Views
{
    public partial class CheckApi
    {
        public CheckApi()
        {
            this.InitializeComponent();

            this.InitializeComponent();
            this.txtApi.Focus();
            this.txtApi.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Return)
                {
                    btnOK_Click(btnOK, new RoutedEventArgs());
                }
            };

        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The address is stored before any check, so a blank or rejected entry still replaces
            // the earlier value of App.ApiUrl.
            App.ApiUrl = this.txtApi.Text;

            if (string.IsNullOrWhiteSpace(App.ApiUrl))
            {
                this.Information("请输入烘焙e家管理后台地址！");
                return;
            }
            try
            {
                var str = GetRequest(App.ApiUrl + "/API/DataConverter/Check");
                // The body must be exactly success wrapped in double quotes, as a JSON string
                // literal. Any other reply, or any exception such as a failing HTTP status, shows
                // the same rejection message.
                if (!str.Equals("\"success\""))
                {
                    this.Information("地址验证不通过！");
                    return;
                }

            }
            catch (Exception)
            {
                this.Information("地址验证不通过！");
                return;
            }

            this.DialogResult = true;
            this.Close();
        }
        private string GetRequest(string url)
        {
            string str = null;
            try
            {
                WebClient _wc = new WebClient { Encoding = Encoding.UTF8 };
                // DownloadString sends a GET request and decodes the response body as UTF-8.
                str = _wc.DownloadString(url);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return str;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
