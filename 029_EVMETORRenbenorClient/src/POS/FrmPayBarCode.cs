/*
 * Runs an Alipay barcode charge or refund from a POS dialog and passes the result back to the
 * caller through ReturnMoney and ReturnMemo. The mode depends on _flowNo: when it is empty the
 * form charges a scanned phone barcode, and when it is set the form refunds that earlier flow
 * number. btnOk_Click checks the configuration and the amounts, then builds a PayInfo. It copies
 * part of that PayInfo into a second one whose request_data carries an RSA-encrypted sign string,
 * and hands both to BarCodePay or BarCodeReturn. Those methods POST the copy as JSON to the pay
 * server at GParam.WCFIP and close the form on success; otherwise they show the reason in
 * lblMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;
using Newtonsoft.Json;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.POS
{
	public class FrmPayBarCode :EVMETOR.FOOD.Base.FrmChild
	{
		/// <summary>
		/// After a successful call this holds the sale's flow_no, or the refund's out_request_no.
		/// </summary>
		private string _returnMemo = "";
		/// <summary>
		/// During validation this holds the signed amount parsed from txtAmount. After success it
		/// holds the absolute amount sent to the server.
		/// </summary>
		private decimal _returnMoney;
		private string _payCardNo = string.Empty;
		/// <summary>
		/// Set at the start of btnOk_Click and cleared by the Enter-key path after that call
		/// returns, so a repeated Enter press cannot start a second request while one is running.
		/// </summary>
		private bool isBusy = false;
		private IContainer components;
		private Label label2;
		private EVMETOR.Win.Controls.NumKeyBoard keyBoard1;
		private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
		private Label label4;
		private TextBoxEx txtAmount;
		private TextBoxEx txtBarCode;
		private TextBoxEx txtRemark;
		private Label label3;
		private TextBoxEx txtPayMoney;
		private Label label1;
		private Label lblMessage;
		/// <summary>
		/// Flow number of the sale being refunded. A non-empty value switches the whole form into
		/// refund mode.
		/// </summary>
		private string _flowNo = string.Empty;

		public string ReturnMemo
		{
			get { return _returnMemo; }
		}
		public decimal ReturnMoney
		{
			get { return _returnMoney; }
		}
		public string PayCardNo
		{
			get { return _payCardNo; }
		}

		/// <summary>
		/// 支付单号（储值卡充值给出；没有时取 GFunc.GetFlowNo）
		/// </summary>
		public string PayFlowNo { get; set; }

		/// <summary>
		/// Both amount boxes start at payAmt. For a refund the caller is expected to pass a
		/// negative payAmt, because btnOk_Click rejects refund amounts that are zero or above.
		/// </summary>
		public FrmPayBarCode(decimal payAmt,string flowNo)
		{
			InitializeComponent();
			this.Text = "支付宝条码支付";
			this.lbTitle.Text = "支付宝条码支付";
            this.txtPayMoney.Text = payAmt.ToString("0.00");
			this.txtAmount.Text = payAmt.ToString("0.00");
            _flowNo = flowNo;
		}

        /// <summary>
        /// _flowNo stays empty here, so a form built this way always runs as a sale.
        /// </summary>
        public FrmPayBarCode(string defaultPayWay, decimal payAmt, bool selectEnbale)
        {
            InitializeComponent();
            this.Text = "支付宝条码支付";
            this.lbTitle.Text = "支付宝条码支付";
            this.txtPayMoney.Text = payAmt.ToString("0.00");
            this.txtAmount.Text = payAmt.ToString("0.00");
        }

        private void FrmTextInput_Load(object sender, EventArgs e)
        {
            KeyPreview = true;
            // In refund mode the refund is keyed by _flowNo, so the barcode box is locked and no
            // scan is needed.
            if (!string.IsNullOrEmpty(_flowNo))
            {
                txtBarCode.Enabled = false;
            }
        }

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Every early return below leaves isBusy true. Only the Enter-key caller resets it.
			isBusy = true;
			//判断配置文件是否正确
			if (string.IsNullOrEmpty(EVMETOR.Renbenor.Common.Global.GParam.WCFIP))
			{
				lblMessage.Text = "服务地址未设置，支付宝付款失败！"; lblMessage.Visible = true;
				return;
			}

			if (string.IsNullOrEmpty(EVMETOR.Renbenor.Common.Global.GParam.UserPID))
			{
				lblMessage.Text = "商户ID未设置，支付宝付款失败！"; lblMessage.Visible = true;
				return;
			}

			if (string.IsNullOrEmpty(EVMETOR.Renbenor.Common.Global.GParam.MD5Key))
			{
				lblMessage.Text = "商户支付宝账号交易安全校验码未设置，支付宝付款失败！"; lblMessage.Visible = true;
				return;
			}

            // isInsert is true for a sale and false for a refund. It decides the validation rules,
            // which flow number is sent, and which server endpoint is called.
            bool isInsert = string.IsNullOrEmpty(_flowNo) ;
            string barCode = txtBarCode.Text.Trim();
            if (isInsert && string.IsNullOrEmpty(barCode))
			{
				lblMessage.Text = "手机条码不能为空！"; lblMessage.Visible = true;
				txtBarCode.Focus();
				txtBarCode.SelectAll();
				return;
			}
			_returnMemo = this.txtRemark.Text.ToString();
			// Text that fails to parse gives a value that then runs into the sign checks below.
			_returnMoney = SIString.TryDec(txtAmount.Text.Trim());
			if (isInsert && _returnMoney <= 0)
			{
				lblMessage.Text = "销售支付宝付款金额不能小于等于0";lblMessage.Visible = true;
				txtAmount.Focus();txtAmount.SelectAll();
				return;
			}
            // A refund must be negative. For example, txtAmount "-30.00" passes this check and
            // later becomes pay_amt 30.
            if (!isInsert && _returnMoney >= 0)
            {
                lblMessage.Text = "退货支付宝付款金额不能大于等于0";
                lblMessage.Visible = true;
                txtAmount.Focus(); txtAmount.SelectAll();
                return;
            }
            // The check compares absolute values so that it works for both signs. For example, a
            // due amount of 50.00 with an amount of -60.00 fails because 50 < 60.
            if (Math.Abs(SIString.TryDec(txtPayMoney.Text.Trim())) < Math.Abs(_returnMoney))
            {
                lblMessage.Text = "支付宝付款金额不能大于应付金额" + txtPayMoney.Text.Trim() + "！";
                lblMessage.Visible = true;
                txtAmount.Focus(); txtAmount.SelectAll();
                return;
            }
            try
            {
                string lockNO = EVMETOR.Renbenor.Common.LockInfo.LockNo;
                // A blank or whitespace-only lock number is replaced with a fixed fallback. The
                // same value is also sent as softdog_id.
                if (string.IsNullOrEmpty(lockNO) || (string.IsNullOrEmpty(lockNO.Trim())))
                {
                    lockNO = "00000000";
                }
                string billNOTemp = string.IsNullOrEmpty(PayFlowNo) ? EVMETOR.Renbenor.Client.Common.GFunc.GetFlowNo() : PayFlowNo;
                //生成随机数
                Random rd = new Random();
                string randomStr = string.Empty;
                // Builds a five-character suffix, one rd.Next(9) digit (0 to 8) per pass.
                for (int i = 1; i <= 5; i++)
                {
                    randomStr += rd.Next(9);
                }
                // The flow number is lock number + branch number + bill number + suffix. For
                // example, "12345678" + "01" + "A100" + "30718" gives "1234567801A10030718".
                string flowNo = lockNO + EVMETOR.Renbenor.Common.Global.GSale.BranchNo
                    + billNOTemp 
                    + randomStr;
                PayInfo payinfo = new PayInfo();
                payinfo.app_name = "烘焙9";
                payinfo.bar_code = barCode;
                // A sale sends the newly built number. A refund sends the original sale's flow
                // number and uses the new number as its request number further down.
                if (isInsert)
                {
                    payinfo.flow_no = flowNo;//交易流水号
                }
                else
                {
                    payinfo.flow_no = _flowNo;
                }
                payinfo.order_title = "条码支付-" + EVMETOR.Renbenor.Client.Common.GPAR2.Cus_Name;
                // The server always receives a positive amount, whatever the sign of the sale or
                // refund.
                payinfo.pay_amt = Math.Abs(_returnMoney);

                //商户编号partner和商户md5密钥，统一通过SISS.Renbenor.Common.Global.GParam.UserPID、EVMETOR.Renbenor.Common.Global.GParam.MD5Key获取
                payinfo.partner = EVMETOR.Renbenor.Common.Global.GParam.UserPID;
                payinfo.md5key = EVMETOR.Renbenor.Common.Global.GParam.MD5Key;

                //加密狗id
                payinfo.softdog_id = lockNO;

                // Each refund attempt gets a fresh out_request_no, because of the random suffix,
                // while flow_no still points at the original sale.
                if (isInsert)
                {
                    payinfo.out_request_no = string.Empty;
                }
                else {
                    payinfo.out_request_no = flowNo;
                }
                //复制对象
                PayInfo copyPay = new PayInfo();
                // Only these fields go into copyPay in the clear. partner, md5key, flow_no and
                // pay_amt reach the server only inside the encrypted request_data.
                copyPay.softdog_id = payinfo.softdog_id;
                copyPay.order_title = payinfo.order_title;
                copyPay.bar_code = payinfo.bar_code;
                copyPay.app_name = payinfo.app_name;
                copyPay.out_request_no = payinfo.out_request_no;

                StringBuilder sbVer = new StringBuilder(2048);
                // LibVersion fills sbVer with the library version string.
                Client.Common.RsaHelper.LibVersion(sbVer, 2048);
                //版本号
                copyPay.version = sbVer.ToString();

                //sign字段转化
                string brk = "\n";
                // Sign string layout is partner, md5key, flow_no and pay_amt, separated by
                // newlines, in this order.
                string str = payinfo.partner + brk + payinfo.md5key + brk + payinfo.flow_no + brk + payinfo.pay_amt;
                // sbVer is reused as the output buffer here. That is why version was read from it
                // above, before this call.
                Client.Common.RsaHelper.RsaEncrypt(str, sbVer, 2048);
                copyPay.request_data = sbVer.ToString();

                if (isInsert)
                {
                    //条码付
                    BarCodePay(payinfo, copyPay);
                }
                else {
                    //退货
                    BarCodeReturn(payinfo, copyPay);
                }
            }
            catch (Exception er)
            {
                // Exceptions from building the request appear in a message box rather than in
                // lblMessage.
                MsgBox.Show(er.Message);
            }
		}

        /// <summary>
        /// Load turns on KeyPreview, so these shortcuts work even while a text box has focus.
        /// </summary>
        private void FrmPayWay_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.F1:
					txtAmount.Focus();
					txtAmount.SelectAll();
					break;
				case Keys.F2:
					txtBarCode.Focus();
					txtBarCode.SelectAll();
					break;
				case Keys.F3:
					txtRemark.Focus();
					txtRemark.SelectAll();
					break;
				case Keys.Enter:
                    // On the amount box, Enter first moves focus to the barcode box instead of
                    // submitting. This applies only when that box is enabled, which means only in
                    // sale mode.
                    if (txtAmount.Focused && txtBarCode.Enabled)
					{
						txtBarCode.Focus();
                        return;
					}
                    if (isBusy) { return; }
					btnOk_Click(sender, e);
                    // Clears the busy flag whatever btnOk_Click did, including its early
                    // validation returns.
                    isBusy = false;
					break;
				case Keys.Escape:
					// Escape is also caught by the form's CancelButton, which the designer sets to
					// btnEsc.
					btnEsc_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// 销售支付宝支付
		/// </summary>
		/// <param name="payinfo"></param>
		/// <param name="copyPay"></param>
		public void BarCodePay(PayInfo payinfo, PayInfo copyPay)
		{
			try
			{
				// The request is sent synchronously, so the dialog blocks until the server answers
				// or the call throws.
				WebClient wc = new WebClient();
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;

                string jsonStr = JsonConvert.SerializeObject(copyPay);
                string payUrl = EVMETOR.Renbenor.Common.Global.GParam.WCFIP;

				//等待返回数据
                string responseJsonText = wc.UploadString(@"http://" + payUrl + ":18911/PayServer/CreatAndPay1", "POST", jsonStr);

                //将json数据转化为对象类型
				ReturnPayInfo response = JsonConvert.DeserializeObject<ReturnPayInfo>(responseJsonText);

                //如果对象存在
                if (response != null)
                {
                    //异常信息判断true成立，进行判断
                    if (response.is_success == "T")
                    {
                        //订单创建成功并且支付成功
                        if (response.result_code == "ORDER_SUCCESS_PAY_SUCCESS")
                        {
                            // Immediate success: stores the amount and flow number for the caller,
                            // resets the ZFBPay flow_sn entry in the local ini file, and closes
                            // the form.
                            _returnMoney = payinfo.pay_amt;

                            //支付流水
                            _returnMemo = payinfo.flow_no;
                            _isCancel = false;

                            //更新流水号
                            SIIniFile.SetLocalSysParam("ZFBPay", "flow_sn", "0", EVMETOR.Renbenor.Common.Global.GSys.InitFile);

                            this.Close();
                        }
                        else if (response.result_code == "ORDER_SUCCESS_PAY_INPROCESS")
                        {
                            //人工等待
                            FrmWait fw = new FrmWait(copyPay);
                            fw.ShowDialog();
                            if (fw.trade_status.Equals(EVMETOR.Renbenor.Model.Pos.Enums.TradeStatus.TRADE_SUCCESS))
                            {
                                _returnMoney = payinfo.pay_amt;

                                _returnMemo = payinfo.flow_no;
                                _isCancel = false;
                            }
                            else
                            {
                                _isCancel = true;
                            }

                            this.Close();
                        }
                        else
                        {
                            // is_success "T" with any other result code shows the server's
                            // detail_error_des.
                            lblMessage.Text = "支付失败，失败原因:" + response.detail_error_des;
                            lblMessage.Visible = true;
                        }
                    }
                    else
                    {
                        // is_success other than "T" shows the server's error field instead.
                        lblMessage.Text = "支付失败，失败原因:" + response.error;
                        lblMessage.Visible = true;
                    }
                }
                else
                {
                    // A null result from deserialization, such as an empty response body, is
                    // reported as a connection failure.
                    lblMessage.Text = "支付失败，失败原因:未能连接到服务。";
                    lblMessage.Visible = true;
                }
			}
			catch (Exception er)
			{
				// Network and parse exceptions stay in the dialog so the user can retry.
				lblMessage.Text = "支付失败" + er.Message;
				lblMessage.Visible = true;
			}
		}

        /// <summary>
        /// 退货支付宝支付
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="copyPay"></param>
        public void BarCodeReturn(PayInfo payinfo, PayInfo copyPay)
        {
            // Follows the same request flow as BarCodePay but posts to Refund1. It has a single
            // success code and no waiting step.
            try
            {

                WebClient wc = new WebClient();
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;

                string jsonStr = JsonConvert.SerializeObject(copyPay);
                string payUrl = EVMETOR.Renbenor.Common.Global.GParam.WCFIP;

                //等待返回数据
                string responseJsonText = wc.UploadString(@"http://" + payUrl + ":18911/PayServer/Refund1", "POST", jsonStr);

                //将json数据转化为对象类型
                ReturnPayInfo response = JsonConvert.DeserializeObject<ReturnPayInfo>(responseJsonText);

                //如果对象存在
                if (response != null)
                {
                    //异常信息判断true成立，进行判断
                    if (response.is_success == "T")
                    {
                        if (response.result_code == "SUCCESS")
                        {
                            _returnMoney = payinfo.pay_amt;

                            //支付流水
                            _returnMemo = payinfo.out_request_no;
                            // On a refund the memo returned to the caller is the new
                            // out_request_no, not the original sale's flow_no.
                            _isCancel = false;

                            this.Close();
                        }
                        else
                        {
                            lblMessage.Text = "退款失败，失败原因:" + response.detail_error_des;
                            lblMessage.Visible = true;
                        }
                    }
                    else
                    {
                        lblMessage.Text = "退款失败，失败原因:" + response.error;
                        lblMessage.Visible = true;
                    }
                }
                else
                {
                    lblMessage.Text = "退款失败，失败原因:未能连接到服务。";
                    lblMessage.Visible = true;
                }
            }
            catch (Exception er)
            {
                // Unlike BarCodePay, exceptions here appear in a message box and the label is left
                // unchanged.
                MsgBox.Show(er.Message);
            }
        }

        private void txtAmount_Click(object sender, EventArgs e)
        {
            txtAmount.SelectAll();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created controls that were built with a container,
            // such as the TextBoxEx boxes and panelFrameEx1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPayBarCode));
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.keyBoard1 = new EVMETOR.Win.Controls.NumKeyBoard();
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtPayMoney = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtAmount = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtBarCode = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtRemark = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(362, 35);
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.Location = new System.Drawing.Point(263, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(170, 15);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 353);
            this.plBottom.Size = new System.Drawing.Size(362, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Size = new System.Drawing.Size(362, 318);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "金    额(F1)：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(373, 323);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "备注信息(F3)：";
            this.label3.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "手机条码(F2)：";
            // 
            // keyBoard1
            // 
            this.keyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.keyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoard1.BackgroundImage")));
            this.keyBoard1.Location = new System.Drawing.Point(21, 140);
            this.keyBoard1.Name = "keyBoard1";
            this.keyBoard1.Size = new System.Drawing.Size(305, 164);
            this.keyBoard1.TabIndex = 12;
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.lblMessage);
            this.panelFrameEx1.Controls.Add(this.txtPayMoney);
            this.panelFrameEx1.Controls.Add(this.label4);
            this.panelFrameEx1.Controls.Add(this.txtAmount);
            this.panelFrameEx1.Controls.Add(this.txtBarCode);
            this.panelFrameEx1.Controls.Add(this.txtRemark);
            this.panelFrameEx1.Controls.Add(this.keyBoard1);
            this.panelFrameEx1.Controls.Add(this.label2);
            this.panelFrameEx1.Controls.Add(this.label1);
            this.panelFrameEx1.Controls.Add(this.label3);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(362, 318);
            this.panelFrameEx1.TabIndex = 2;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(27, 119);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 17;
            this.lblMessage.Visible = false;
            // 
            // txtPayMoney
            // 
            this.txtPayMoney.Enabled = false;
            this.txtPayMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayMoney.Location = new System.Drawing.Point(104, 9);
            this.txtPayMoney.Name = "txtPayMoney";
            this.txtPayMoney.Size = new System.Drawing.Size(234, 26);
            this.txtPayMoney.TabIndex = 15;
            this.txtPayMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPayMoney.TextType = EVMETOR.Renbenor.ExControls.TextBoxEx.TextInputTypeConst.RealNumber;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "应 付  金 额：";
            // 
            // txtAmount
            // 
            this.txtAmount.Enabled = false;
            this.txtAmount.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAmount.Location = new System.Drawing.Point(104, 45);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(234, 26);
            this.txtAmount.TabIndex = 2;
            this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmount.TextType = EVMETOR.Renbenor.ExControls.TextBoxEx.TextInputTypeConst.RealNumber;
            this.txtAmount.Click += new System.EventHandler(this.txtAmount_Click);
            // 
            // txtBarCode
            // 
            this.txtBarCode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarCode.Location = new System.Drawing.Point(104, 82);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(234, 26);
            this.txtBarCode.TabIndex = 1;
            // 
            // txtRemark
            // 
            this.txtRemark.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRemark.Location = new System.Drawing.Point(468, 316);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(234, 26);
            this.txtRemark.TabIndex = 2;
            this.txtRemark.Visible = false;
            // 
            // FrmPayBarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnEsc;
            this.ClientSize = new System.Drawing.Size(362, 353);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmPayBarCode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FixedDialog";
            this.Load += new System.EventHandler(this.FrmTextInput_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayWay_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
