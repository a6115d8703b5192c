/*
 * Runs a payment through a web page hosted in a WebBrowser. On load the request object is
 * serialized to compact JSON, encrypted with CryptTools.DesEncryptFixKey, encoded as UTF-8 and
 * posted to KeZhiMemberSevice._payKeZhiUrl. The page reports back by calling payCallback or
 * payCancel on this form, which ObjectForScripting exposes to its script. A parsed result is kept
 * in KeZhiPaymentResult before the base OK handler runs; otherwise the base cancel handler runs.
 * The browser is disposed when the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Base.Model;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// ComVisible is required for the form to be assigned as ObjectForScripting; without it that
    /// assignment throws, and the page's window.external calls could not reach payCallback or
    /// payCancel.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class FrmPayKeZhi : FrmChild
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser wbPay;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.wbPay = new System.Windows.Forms.WebBrowser();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(534, 35);
            this.lbTitle.Text = "客至支付";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 602);
            this.plBottom.Size = new System.Drawing.Size(534, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.wbPay);
            this.plMain.Size = new System.Drawing.Size(534, 567);
            // 
            // wbPay
            // 
            this.wbPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPay.IsWebBrowserContextMenuEnabled = false;
            this.wbPay.Location = new System.Drawing.Point(0, 0);
            this.wbPay.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbPay.Name = "wbPay";
            this.wbPay.ScrollBarsEnabled = false;
            this.wbPay.Size = new System.Drawing.Size(534, 567);
            this.wbPay.TabIndex = 0;
            // 
            // FrmPayKeZhi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 652);
            this.Name = "FrmPayKeZhi";
            this.Text = "FrmPayKeZhi";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmPayKeZhi_FormClosed);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 支付请求参数
        /// </summary>
        public PayKeZhiParam PaymentParam { get; private set; }

        /// <summary>
        /// 返回的支付返回结果
        /// </summary>
        public PayKeZhiResult KeZhiPaymentResult { get; private set; }

        public FrmPayKeZhi(PayKeZhiParam paymentParam)
        {
            InitializeComponent();

            wbPay.ObjectForScripting = this;

            PaymentParam = paymentParam;


            // Suppressing script errors keeps the page's own errors from opening dialogs over the
            // form.
            wbPay.ScriptErrorsSuppressed = true;

            // The page decides when the payment ends, so the base OK and cancel buttons are
            // hidden.
            this.btnEsc.Visible = false;
            this.btnOK.Visible = false;

            this.Load += FrmPayKeZhi_Load;

            wbPay.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wbPay_DocumentCompleted);
        }

        void wbPay_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        void FrmPayKeZhi_Load(object sender, EventArgs e)
        {
            //将对象传递为JSON字符串
          string  parmas = JsonConvert.SerializeObject(PaymentParam,Newtonsoft.Json.Formatting.None);

          parmas = CryptTools.DesEncryptFixKey(parmas);

            // Navigate sends a non-null postData as an HTTP POST body, which is why the encrypted
            // string is converted to bytes.
            byte[] data = System.Text.Encoding.UTF8.GetBytes(parmas);

            FormBorderStyle = FormBorderStyle.Sizable;
             wbPay.Navigate(KeZhiMemberSevice._payKeZhiUrl, "",data,"");
        }

        /// <summary>
        /// javascript调用的方法
        /// </summary>
        /// <param name="payDetail"></param>
        public void payCallback(string payDetail)
        {

            // A JSON null gives null and goes to the cancel path, while malformed JSON throws from
            // this call.
            var ret = Newtonsoft.Json.JsonConvert.DeserializeObject<PayKeZhiResult>(payDetail);

            if (ret != null)
            {
                KeZhiPaymentResult = ret;
                this.btnOK_Click(btnOK, EventArgs.Empty);
            }
            else
            {
                this.btnEsc_Click(btnEsc, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 界面上取消时调用
        /// </summary>
        public void payCancel()
        {
            // This path sets _isCancel before handing off, which the null-result path in
            // payCallback does not.
            _isCancel = true;
            this.btnEsc_Click(btnEsc, EventArgs.Empty);
        }

        /// <summary>
        /// 支付关闭关闭WebBrowser
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPayKeZhi_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing here releases the browser control as soon as the form closes.
            wbPay.Dispose();
        }
    }
}
