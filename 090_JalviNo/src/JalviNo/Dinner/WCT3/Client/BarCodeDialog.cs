/*
 * Generates QR code PNG files, one per table or one counter code, in a folder beside the
 * executable, shows progress while it works, then opens the folder. Load starts the
 * BackgroundWorker. DoWork builds the table list and skips all file work when an MD5 of its inputs
 * matches the stored one and the folder exists; otherwise it rewrites every image and reports the
 * running count. ProgressChanged moves the bar and the done/total label. RunWorkerCompleted either
 * shows a failure message or opens the folder, and closes the dialog in both cases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Web;
using System.IO.Ports;
using System.Net.Mail;
using QRCoder;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 二维码生成
    /// </summary>
    public partial class BarCodeDialog : Form
    {
        /// <summary>
        /// The output folder is set in Load and read by DoWork and by the completion handler.
        /// </summary>
        string path;
        public BarCodeDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BarCodeDialog_Load(object sender, EventArgs e)
        {
            // This is set before RunWorkerAsync, so the worker and the completion handler both use
            // this same folder.
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "二维码");
            progressBar1.Value = 0;
            backgroundWorker1.RunWorkerAsync();

        }
        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var strCode = ConfigHelper.BarCode;
                QRCodeGenerator qrGenerator = new QRCodeGenerator();

                IUploadDataService svc = ClientServiceContainer.Instance.GetService<IUploadDataService>();

                IOrderClientService orderSvc = ClientServiceContainer.Instance.GetService<IOrderClientService>();
                //判断模式
                var res = orderSvc.GetConfig();
                ClientConfigModel ccm = res.Data as ClientConfigModel;

                List<TableInfo> list = null;
                // A single counter code with table number Q000 is made only when both config
                // values are "0"; any other combination asks the upload service for the real
                // tables. If the as-cast yields null, this line throws NullReferenceException,
                // which the catch logs and rethrows, so the dialog reports failure.
                if (ccm.ShopMode == "0" && ccm.ScanCodeFastFoodMode == "0")
                {
                    list = new List<TableInfo>();
                    list.Add(new TableInfo
                    {
                        tableno = "Q000",
                        tablename = "柜台码"
                    });
                }
                else
                    list = svc.GetTableInfo();
                max = list.Count;
                // An empty list returns before any file work and without saving a hash. The
                // completion handler then reports success only if a folder from an earlier run
                // still exists.
                if (max == 0) return;
                
                string savedMD5 = ConfigMgr.GetQRCodeMD5();
                //计算当前桌台md5值
                MD5 md5Hash = MD5.Create();
                //生成当前MD5值  
                string json = string.Join("|", strCode, ClientContext.Current.ShopId, ClientContext.Current.RealBranchNo, JsonConvert.SerializeObject(list));
                //先将字符串转化为字节数组  
                Byte[] bytes = Encoding.UTF8.GetBytes(json);
                byte[] retVal = md5Hash.ComputeHash(bytes);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("X2"));
                }
                // The hash covers the base code address, shop id, branch number and the JSON of the
                // whole table list, as 32 uppercase hex
                // characters. Any change in number, name, count or order regenerates every image,
                // and an unchanged list keeps the existing folder.
                if (savedMD5 == sb.ToString() && Directory.Exists(path))
                {
                    return;
                }
                if (Directory.Exists(path))
                {
                    // The recursive delete removes images of tables that are no longer in the
                    // list.
                    Directory.Delete(path, true);
                }
                ClientLogger.Info("桌台信息条数：" + max);
                int count = 0;
                list.ForEach(p =>
                {
                    // For example, shop 12, branch 3 and table A01 named Hall give
                    // mno=12&sno=3&tno=A01&tname=Hall. The whole string is then URL-encoded,
                    // turning & into %26 and = into %3d, and appended to the base code.
                    string txt = string.Format("mno={0}&sno={1}&tno={2}&tname={3}",
                        ClientContext.Current.ShopId, ClientContext.Current.RealBranchNo, p.tableno, p.tablename);
                    string codestr = HttpUtility.UrlEncode(txt, Encoding.UTF8);
                    ClientLogger.Info(codestr);
                    // ECC level Q lets a scanner recover about a quarter of damaged data.
                    // GetGraphic(5) draws each module as 5 by 5 pixels.
                    QRCodeData qrCodeData = qrGenerator.CreateQrCode(strCode + codestr, QRCodeGenerator.ECCLevel.Q);
                    var qr = new QRCode(qrCodeData);
                    Bitmap qrCodeImage = qr.GetGraphic(5);
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // Files are named by table number, for example A01.png. A duplicate number
                    // overwrites the earlier image, but count still rises for both tables.
                    qrCodeImage.Save(Path.Combine(path, $"{p.tableno}.png"));
                    qrCodeImage.Dispose();
                    count++;
                    // This reports the running count, not a percentage. ProgressChanged uses it
                    // directly as the bar value.
                    backgroundWorker1.ReportProgress(count);
                });
                // The hash is saved only after every image is written. A failure partway keeps the
                // old hash, so the next run regenerates everything.
                ConfigMgr.SaveQRCodeMD5(sb.ToString());
            }
            catch (Exception ex)
            {
                ClientLogger.Error("二维码生成失败", ex);
                // Rethrowing makes BackgroundWorker pass the exception to RunWorkerCompleted as
                // e.Error, which shows the failure message.
                throw;
            }

        }
        /// <summary>
        /// init lets ProgressChanged set Maximum only once. max is written on the worker thread
        /// before its first ReportProgress, so it already holds the list count when that first
        /// report arrives.
        /// </summary>
        bool init = false;
        int max = 0;
        /// <summary>
        /// 生成进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!init)
            {
                progressBar1.Maximum = max;
                init = true;
            }
            progressBar1.Value = e.ProgressPercentage;
            labCount.Text = $"{progressBar1.Value}/{progressBar1.Maximum}";
        }
        /// <summary>
        /// 打开文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Failure is shown when DoWork threw or when no folder exists, for example after an
            // empty table list with no earlier output.
            if (e.Error != null || !Directory.Exists(path))
            {
                MessageBox.Show("二维码生成失败，请重新生成");
                this.Close();
            }
            else
            {
                // This opens the folder in the shell and closes the dialog. If the folder is
                // missing, the dialog closes after the message.
                Process.Start(path);
                this.Close();
            }
        }
    }
}
