/*
 * Shows a borderless waiting window while a payment transaction runs, and holds helpers and data
 * models that the surrounding payment code uses. Callers fill the public URL, key, order-number
 * and flag fields directly, because the constructor only builds the controls. The cancel button
 * does not close the window; it only sets a shared cancel flag in Config for other code to act on.
 * Two static and instance INI helpers call kernel32 for settings, and the nested *RetInfo classes
 * are shapes for Newtonsoft.Json to deserialize gateway responses into, with property names
 * matching the JSON keys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Runtime.InteropServices;
namespace EVMETOR.UnionPay
{
    public class FrmWaitFlb154 : Form
    {
        private int countDown;
        private decimal _payAmt;
        private string _paycode;
        private string ls_token;
        private string ls_merchantCode;
        private string ls_terminalCode;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblCloseWhenPay;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Label lblTick;
        private System.Windows.Forms.Label label1;

        #region  ini文件处理模块

        /// <summary>
        /// Reads one key from one INI section into retVal. The empty default passed by IniReadValue
        /// means a missing file, section or key yields an empty string rather than null.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, System.Text.StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);


        /// <summary>
        /// 读INI文件
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // The buffer and the size argument are both 255. Longer values come back cut to fit,
            // since the API needs room for the terminating null.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        /// 写Ini文件
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Always writes to jxnxs.ini in the application's startup folder, whereas IniReadValue
            // takes its path from the caller. A read must pass that same path to see values
            // written here.
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath +"\\jxnxs.ini");
        }
        #endregion
        /// <summary>
        /// Stores the amount exactly as assigned, with no range check, so zero or negative values
        /// pass through unchanged.
        /// </summary>
        public decimal PayAmt
        {
            get
            {
                return this._payAmt;
            }
            set
            {
                _payAmt =value;
            }
        }

        public string trade_status { get; set; }
        public string LabelReturnMsg { get; set; }
        public int timeout { get; set; }
        public decimal returnPayAmt { get; set; }
     
        public int kk = 1;

        /// <summary>
        /// Starts as "pay", so code reading it before anything assigns it sees the payment case.
        /// </summary>
        public string ls_flag = "pay";
        public string ls_orderno = "";
        public string lspayurl = "";
        public string lscancelurl = "";
        public string lsrefundurl = "";
        public string lsqueryurl = "";
        public string lsreverseurl = "";
        public string lssysid = "";
        public string lskey = "";
        public string ActiveterminalUrl = "";
        public string TokenaccessUrl = "";
        public string ls_flagnew = "0";

        /// <summary>
        /// Only builds the control tree. All other state keeps its field initializers or type
        /// defaults until the caller assigns the public fields and properties.
        /// </summary>
        public FrmWaitFlb154(string paycode, string payAmt)
        {
            InitializeComponent();
        }


        /// <summary>
        /// Only sets the shared cancel flag and leaves the window open. The button is created
        /// disabled in InitializeComponent, so this handler can only fire after other code enables
        /// it.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Config.IsCancelPay = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: every control sits on pnlMain, and the form has no border, so
        /// there is no title-bar close box; btnExit is the only cancel path offered. lblTick starts
        /// at "0" next to the elapsed-time caption in label1.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblCloseWhenPay = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblLoading = new System.Windows.Forms.Label();
            this.lblTick = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.lblCloseWhenPay);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Location = new System.Drawing.Point(1, 1);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(515, 343);
            this.pnlMain.TabIndex = 15;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.SystemColors.Control;
            this.btnExit.Enabled = false;
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(411, 295);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(90, 35);
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "取消(&N)";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblCloseWhenPay
            // 
            this.lblCloseWhenPay.AutoSize = true;
            this.lblCloseWhenPay.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseWhenPay.Font = new System.Drawing.Font("宋体", 12F);
            this.lblCloseWhenPay.ForeColor = System.Drawing.Color.Black;
            this.lblCloseWhenPay.Location = new System.Drawing.Point(39, 229);
            this.lblCloseWhenPay.Name = "lblCloseWhenPay";
            this.lblCloseWhenPay.Size = new System.Drawing.Size(360, 16);
            this.lblCloseWhenPay.TabIndex = 14;
            this.lblCloseWhenPay.Text = "(若顾客在手机上完成付款，本窗口会自动关闭！)\r\n";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblMsg.Location = new System.Drawing.Point(39, 202);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(256, 16);
            this.lblMsg.TabIndex = 17;
            this.lblMsg.Text = "交易正在进行中，请耐心等待...";
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("宋体", 12F);
            this.lblLoading.Location = new System.Drawing.Point(39, 79);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(168, 16);
            this.lblLoading.TabIndex = 15;
            this.lblLoading.Text = "正在创建交易，请稍等";
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 12F);
            this.lblTick.Location = new System.Drawing.Point(154, 32);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(16, 16);
            this.lblTick.TabIndex = 18;
            this.lblTick.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.Location = new System.Drawing.Point(39, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "交易所用时间:";
            // 
            // FrmWaitFlb154
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.ClientSize = new System.Drawing.Size(517, 345);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmWaitFlb154";
            this.Text = "FrmWaitFlb154";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }

    #region 下单返回模型

    /// <summary>
    /// One payment-method entry. All fields are strings, so Newtonsoft.Json accepts either JSON
    /// strings or numbers for them.
    /// </summary>
    public  class PayListRetInfo
    {
        public string pmt_name { get; set; }
        public string pmt_internal_name { get; set; }
        public string pmt_type { get; set; }
        public string pmt_icon { get; set; }
        public string pmt_ticket_icon { get; set; }
        public string pmt_tag { get; set; }
        
        public string pmt_currency { get; set; }
        public string pmt_split_refund { get; set; }
        public string ticket_name { get; set; }
    }
    /// <summary>
    /// Order-creation response. The amount breakdown fields are int while trade_amount is a string,
    /// so JSON amounts must be integers for the first three. The DateTime fields need date text
    /// that Newtonsoft.Json can parse.
    /// </summary>
    public class OrderRetInfo
    {
        public string pmt_name { get; set; }
        public string pmt_tag { get; set; }
        public string ord_name { get; set; }
        public int ord_id { get; set; }
        public string ord_no { get; set; }
        public int ord_type { get; set; }
        public DateTime add_time{ get; set; }
        public string trade_account { get; set; }
        public string trade_amount { get; set; }
        public DateTime trade_time{ get; set; }
        public string trade_no { get; set; }
        
        public string  trade_qrcode { get; set; }
        public DateTime trade_pay_time{ get; set; }
        public string remark { get; set; }
        public int original_amount { get; set; }
        public int discount_amount { get; set; }
        public int ignore_amount { get; set; }
        public string trade_result { get; set; }
        public string out_no{ get; set; }

    }
    #endregion

    #region 获取订单信息

    /// <summary>
    /// 订单详情返回模型
    /// </summary>
    public class ViewRetInfo
    {
        /// <summary>
        /// Order-detail response. Unlike OrderRetInfo, trade_amount here is an int, so a fractional
        /// or non-numeric JSON value fails deserialization of the whole object.
        /// </summary>
        public string pmt_name { get; set; }
        public string pmt_tag { get; set; }
        public int ord_mct_id { get; set; }
        public int ord_shop_id { get; set; }
        public string ord_no { get; set; }
        public int ord_type { get; set; }
        public int original_amount { get; set; }
        public int discount_amount { get; set; }
        public int ignore_amount { get; set; }
        public int trade_amount { get; set; }
        public  int trade_qrcode { get; set; }
        public DateTime trade_pay_time { get; set; }
        public int status { get; set; }
        public string trade_result { get; set; }
        public string out_no { get; set; }
    }
    #endregion

    #region 获取订单支付链接

    /// <summary>
    /// 获取订单支付链接返回模型
    /// </summary>
    public class PayOrderRetInfo
    {
        public string pmt_name { get; set; }
        public string pmt_tag { get; set; }
        public int ord_mct_id { get; set; }
        public int ord_shop_id { get; set; }
        public string ord_no { get; set; }
        /// <summary>
        /// 币种（CNY=人民币）
        /// </summary>
        public string ord_currency { get; set; }
        /// <summary>
        /// 币种符号
        /// </summary>
        public string currency_sign { get; set; }
        public string trade_no { get; set; }
        /// <summary>
        /// 最终成交价格
        /// </summary>
        public int trade_amount { get; set; }
        /// <summary>
        /// 优惠总金额
        /// </summary>
        public int trade_discout_amount { get; set; }
        /// <summary>
        /// 微信/支付宝支付链接
        /// </summary>
        public string trade_qrcode { get; set; }
        /// <summary>
        /// 0=等待付款，1=付款成功，2=支付超时
        /// </summary>
        public int status { get; set; }
        public string trade_result { get; set; }
        public string out_no { get; set; }
        /// <summary>
        /// 公众号及支付宝服务窗支付链接
        /// </summary>
        public string jsapi_pay_url { get; set; }
    }

    #endregion

    #region 查询订单支付状态

    /// <summary>
    /// 查询订单支付状态返回模型
    /// </summary>
    public class PayStatusRetInfo
    {
        public string pmt_name { get; set; }
        /// <summary>
        /// The JSON key pmt_tag is mapped onto a differently named property. Removing this
        /// attribute would leave omt_tag null after deserializing.
        /// </summary>
        [JsonProperty("pmt_tag")]
        public string omt_tag { get; set; }
        public int ord_mct_id { get; set; }
        public int ord_shop_id { get; set; }
        public string ord_no { get; set; }
        public int ord_type { get; set; }
        public int original_amount { get; set; }
        public int discount_amount { get; set; }
        public int ignore_amount { get; set; }
        /// <summary>
        /// This is a string here, while some sibling models use int, so both a JSON number and a
        /// JSON string are accepted, for example 100 becomes "100".
        /// </summary>
        public string trade_amount { get; set; }
    }
    #endregion

    #region 取消订单返回模型
    public  class PayCancelRetInfo
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string ord_no { get; set; }
        /// <summary>
        /// 订单状态： 2 已关闭
        /// </summary>
        public string ord_status { get; set; }
    }
    #endregion

    #region 发起退款返回模型
    public  class PayRefundRetInfo
    {
        public string ord_no { get; set; }
        public int ord_shop_id { get; set; }
        public int ord_mct_id { get; set; }
        public int trade_amount { get; set; }
        /// <summary>
        /// Although ord_no is a string, this field is an int. Deserializing therefore needs a JSON
        /// integer or an integer-valued string here.
        /// </summary>
        public int original_ord_no { get; set; }
        public int status { get; set; }
        public int trade_discout_amount { get; set; }
        /// <summary>
        /// Non-nullable, so a missing trade_time key leaves DateTime.MinValue rather than null.
        /// </summary>
        public DateTime trade_time { get; set; }
        public string ord_currency { get; set; }
        public string currency_sign { get; set; }
    }
    #endregion
    }

}
