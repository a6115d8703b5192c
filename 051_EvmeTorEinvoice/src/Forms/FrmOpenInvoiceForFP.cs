using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using EvmeTor.Einvoice.FP;
using EvmeTor.Einvoice.Model;
using EVMETOR.Utility;
using ZXing;

namespace EvmeTor.Einvoice.Forms
{
    /// <summary>
    /// Issue dialog (call type 9). When shown it sends the bill to the platform: for 石基 the bill
    /// pushed by call types 2-4 (Config.Body) to Config.UploadURL, signed with the check word; for
    /// "诺诺" the seller and order of EinvoiceModel to its ConAdd address. The platform answers
    /// with the address the customer scans for the invoice; the dialog shows it as a QR code,
    /// saves the image under Config._QcPath and returns its path in _Result.Data (Code 1). Any
    /// failure leaves Code 0 with the reason in _Result.Message.
    /// </summary>
    public class FrmOpenInvoiceForFP : Form
    {
        public EResultModel _Result = new EResultModel();

        private readonly InputModel _info;
        private readonly Label lblMsg = new Label();
        private readonly PictureBox picQr = new PictureBox();
        private readonly Button btnClose = new Button();

        public FrmOpenInvoiceForFP(InputModel info)
        {
            _info = info;
            Text = "电子发票";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 330);
            lblMsg.Location = new Point(10, 10);
            lblMsg.Size = new Size(300, 40);
            lblMsg.Text = "正在开票，请稍候...";
            picQr.Location = new Point(60, 55);
            picQr.Size = new Size(200, 200);
            picQr.SizeMode = PictureBoxSizeMode.Zoom;
            btnClose.Text = "关闭";
            btnClose.Location = new Point(122, 280);
            btnClose.DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { lblMsg, picQr, btnClose });
            CancelButton = btnClose;
            Shown += (s, e) => OpenInvoice();
        }

        private void OpenInvoice()
        {
            Cursor = Cursors.WaitCursor;
            Refresh();
            try
            {
                string billNo;
                string url;
                if (_info != null && _info.EinvoiceName == "诺诺")
                {
                    EinvoiceModel m = EinvoiceModel.Instance;
                    InvoiceModelJosn order = new InvoiceModelJosn
                    {
                        saletaxnum = m.RateNo,
                        saleaddress = m.Address,
                        salephone = m.Tel,
                        saleaccount = m.BankNo,
                        clerk = m.clerk,
                        kptype = m.kptype,
                        orderno = m.orderno,
                        ordertotal = m.ordertotal,
                        invoicedate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                    };
                    billNo = m.orderno;
                    string rsp = PFRequest.Instance.HttpReq(m.ConAdd, JsonDataContractJsonSerializer.Instance.SerializeObject(order), 30);
                    FPLog.Info("诺诺开票返回：" + rsp);
                    url = (rsp ?? string.Empty).Trim();
                }
                else
                {
                    Config c = Config.Instance;
                    c.PushMode.Entid = c.EntId;
                    c.PushMode.Data = c.Body;
                    c.PushMode.Sign = Md5(JsonDataContractJsonSerializer.Instance.SerializeObject(c.Body) + c.CheckWord);
                    billNo = c.Body.sheetid;
                    string rsp = PFRequest.Instance.HttpReq(c.UploadURL, JsonDataContractJsonSerializer.Instance.SerializeObject(c.PushMode), 30);
                    FPLog.Info("开票返回：" + rsp);
                    FPStateModel state = JsonDataContractJsonSerializer.Instance.DeserializeObject<FPStateModel>(rsp);
                    if (state == null || state.code != 1)
                    {
                        Fail(state == null ? "开票无返回" : state.message);
                        return;
                    }
                    url = state.message;
                }
                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    Fail("开票返回的地址无效：" + url);
                    return;
                }
                BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE };
                writer.Options.Width = 200;
                writer.Options.Height = 200;
                Bitmap qr = writer.Write(url);
                picQr.Image = qr;
                Directory.CreateDirectory(c_QcPath);
                string file = Path.Combine(c_QcPath, billNo + ".jpg");
                qr.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
                _Result.Code = 1;
                _Result.Data = file;
                _Result.Message = "开票成功";
                lblMsg.Text = "开票成功，请扫码领取发票";
            }
            catch (Exception ex)
            {
                FPLog.Info("开票异常：" + ex);
                Fail("开票异常：" + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private static string c_QcPath
        {
            get { return Config.Instance._QcPath; }
        }

        private void Fail(string message)
        {
            _Result.Code = 0;
            _Result.Message = message;
            lblMsg.Text = message;
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
