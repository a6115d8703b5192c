/*
 * Runs one payment-gateway operation (pay, refund, QR precreate or status query) on background
 * workers, while a borderless window shows a countdown and guards against early cancel. The Load
 * handler starts the worker that matches _TradeType. A pay request goes through CreateTrans and
 * bwTrans_RunWorkerCompleted, which either finishes, closes with a failure message, or switches to
 * polling, where bwQuery re-arms itself until QueryRstPorc reports a final outcome or a cancel
 * flag stops it. Pay and query requests carry a random AES key, IV and nonce under RSA plus an
 * AES-encrypted business body; each response's signature and echoed nonces are checked. Results
 * reach the caller through RT, LabelReturnMsg, trade_status and DialogResult, and a last-order INI
 * plus a daily history file record the pending order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZalreNo;
using GalriNex;
using RenmeTo;
using Newtonsoft.Json;
using Jalvino.V2Https;
using EVMETOR.Renbenor.Util;
using LibBarCodePay;
using JalvinoPayModels;
using System.Collections;
using swiftpass.utils;

namespace AliV2CR
{
	//tip: 主程序提交了请求
    public class FrmWaitEvmetor : Form
    {
        #region 字段
		//实例化时就赋值了，基本不会变化
		private ZalreNoInfo _copypay;
		/// <summary>
		/// IsProc is not read or written anywhere else in this form.
		/// </summary>
		private bool IsProc = false;
        //tip: 交易类型，付款，退款，付款查询；主程序提交了请求
		public MyTradeType _TradeType = MyTradeType.payment;
		private string strRst = null;
        
		/// <summary>
		/// Read-only for the caller. It becomes TRADE_SUCCESS on a paid or refunded result, or
		/// NOTPAY, PAYERROR, TRADE_CLOSED or REVOKED from a query. It keeps WAIT_BUYER_PAY when the
		/// form closes on any other path.
		/// </summary>
		public ZalreNoTradeStatus trade_status
		{
			get { return _trade_status; }
		}
		private ZalreNoTradeStatus _trade_status = ZalreNoTradeStatus.WAIT_BUYER_PAY;
    	
		DateTime dtiStart = DateTime.Now;
		/// <summary>
		/// 标签要显示的返回值
		/// </summary>
		public string LabelReturnMsg { get; set; }

        //*********************
        private string QueryRst  = String.Empty;
        //判断是手动取消
        public bool ManualCancel { get; set; }
        	
		/// <summary>
		///201803031044 1：phonepos扫码;2:支付宝;3:微信;4:辉联银行卡;5:会员卡
		/// </summary>
		public string _EvmetorMobilePayWay { get; set; }
		
        /// <summary>
		/// 201900929需求：UNIONPAY 不固定
		/// </summary>
		public string _ZalreNoChannel { get; set; }
		#endregion
		//tip: 具体实现

        private int queryCount = 0;
		/// <summary>
		/// Written by bwQuery_DoWork on the worker thread and read by bwQuery_RunWorkerCompleted on
		/// the UI thread. It is reset to null before each query, so a query that throws leaves null
		/// rather than the previous result.
		/// </summary>
		private ZalreNoRetInfo _queryretinfo;
		/// <summary>
		/// Set by bwAgainQuery_RunWorkerCompleted when the confirm-query found no final outcome. If
		/// a bwQuery completion arrives afterwards, it sets DialogResult to Cancel instead of
		/// re-arming.
		/// </summary>
		private bool _exit = false;
		private ZalreNoInfo _payinfo;
		private string _preMsg = "顾客需要在手机上输入密码（或因余额不足，需要绑定新银行卡或选择蚂蚁花呗\r\n来支付），请提醒顾客。\r\n绑定或开通耗时较长，请耐心等待！正在查询交易";
		private PayReturnToProduct RT;
		/// <summary>
		/// These four fields hold any exception caught in a DoWork handler. The workers never
		/// rethrow, so each completion handler checks its own field instead of e.Error.
		/// </summary>
		private Exception _exTradePay;
		private Exception _exTradeQuery;
		private Exception _exTradeRefund;
		private Exception _exRefundQuery;
		/// <summary>
		/// Counts presses of the OK button that did not find a final result; the count is shown in
		/// red in lblLoading.
		/// </summary>
		private int _btnClick = 0;
		/// <summary>
		/// Starting value of countDown. The difference _flagCountDown - countDown gives the seconds
		/// elapsed, which timer1_Tick compares with the cancel-enable trigger.
		/// </summary>
		private int _flagCountDown = 120;
		/// <summary>
		/// Decremented once per timer tick and clamped at 0, so the elapsed-seconds value used for
		/// the cancel button never exceeds 120.
		/// </summary>
		private int countDown = 120;
		/// <summary>
		/// Set in the constructor according to pay_way. It is shown while polling, both from Load
		/// in payquery mode and when a pay returns WAIT_BUYER_PAY.
		/// </summary>
		private string _queryingDetMsg = "";
		
		/// <summary>
		/// Set by the first cancel press. The query already in flight still completes and is
		/// processed, but its completion handler then returns without starting another round.
		/// </summary>
		private bool _stopQueryBw=false;
		//是否立即停止bw_query
		
		private string _strRefund = "";
		/// <summary>
		/// Raw response text of the precreate request; _strRefund likewise holds the raw refund
		/// response, parsed later as plain JSON without decryption.
		/// </summary>
		private string _strPrecreate = "";
		/// <summary>
		/// A display-only 30-second countdown. When it reaches 0, both cancel-hint labels are
		/// hidden; enabling the cancel button is decided separately in timer1_Tick.
		/// </summary>
		private int _cancel30cnt = 30;
		
		/// <summary>
		/// When true in payquery mode, the first query runs without the usual sleep and the cancel
		/// controls are hidden. After one round that ends without a final result, the form closes
		/// instead of polling again.
		/// </summary>
		public bool QueryThenCloseWin{get;set;}
        
		/// <summary>
		/// payin supplies the fields copied into pay and query requests. copypay is serialized
		/// whole for the precreate and refund-query calls, and its pay_way picks which waiting
		/// message is shown while polling.
		/// </summary>
		public FrmWaitEvmetor(ZalreNoInfo payin,ZalreNoInfo copypay, MyTradeType tradeType, PayReturnToProduct rtin)
        {
            // The designer controls must exist before lblTick is written below.
            InitializeComponent();
			_copypay = copypay;
			_TradeType = tradeType;
			this._payinfo=payin;
			this.RT=rtin;
			lblTick.Text = this.countDown.ToString();
			if( copypay.pay_way==EvmetorMobilePayWay.ALI.ToString())
			{
				// The ALI variant lists two extra steps the customer may be performing; every
				// other pay_way gets the shorter list.
				_queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、绑定新银行卡\r\n3、选择开通蚂蚁花呗\r\n4、...\r\n请与顾客确认支付结果！以微信/支付宝账单为准！\r\n(按ESC取消)\r\n";
			}
			else
			{
				_queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、...\r\n请与顾客确认支付结果！以微信/支付宝账单为准！\r\n(按ESC取消)\r\n";
			}
			
			
        }

        private void FrmInitData_Load(object sender, EventArgs e)
        {
			// Only the exact value "1" maximizes the window; any other value or an empty value
			// keeps the designed 640x468 size.
			if (!string.IsNullOrEmpty(GParam.WindowMax) && GParam.WindowMax == "1")
			{
				this.WindowState = FormWindowState.Maximized;
				// The panel is centred by hand because maximizing does not move it. For example, a
				// 1920x1080 window with the 560x353 panel gives x = 1360/2 = 680 and y = 727/2 =
				// 363.5, which MidpointRounding.AwayFromZero turns into 364.
				int x = int.Parse(   Math.Round(Convert.ToDecimal((this.Width-this.pnlMain.Width)/(decimal)2),0, MidpointRounding.AwayFromZero).ToString("F0")    );
				int y = int.Parse( Math.Round( Convert.ToDecimal((this.Height - this.pnlMain.Height) /(decimal)2),0, MidpointRounding.AwayFromZero).ToString("F0") )  ;
				pnlMain.Location = new Point(x, y);
			}

			// Sets the initial texts for each trade type. Refund and precreate hide the cancel
			// button for the whole operation, so Escape and N do nothing in those modes.
			if (this._TradeType == MyTradeType.payment)
            {
				this.lblLoading.Text = "正在创建交易，请稍等";
                lblMsg.Visible = true;
            }
			if (this._TradeType == MyTradeType.refund)
            {
				this.lblLoading.Text = "正在退款，请稍等";
				this.btnExit.Visible=false;
			}
			if (this._TradeType == MyTradeType.precreate)
            {
				this.lblLoading.Text = "正在创建二维码交易，请稍等";
				this.btnExit.Visible=false;
			}
			if (this._TradeType == MyTradeType.payquery)
            {
                lblMsg.Text = _queryingDetMsg;
				lblMsg.Visible = true;
				
				
				// QueryThenCloseWin overrides the payquery texts set just above and hides the
				// cancel controls, because this mode closes by itself after one query.
				if (this.QueryThenCloseWin)
				{
					lblMsg.Text = "正在查询交易状态！";
					this.lblLoading.Text = "正在查询交易状态！";
					this.btnExit.Visible=false;
					this.lbl30CancelCnt.Visible=false;
					this.lbl30CancelTip.Visible=false;
				}
            }
			
			
			
            // The timer starts before the worker, so the countdown runs while the first request is
            // in flight. Exactly one worker is then started for the four known trade types; any
            // other value starts none and leaves the form waiting.
            timer1.Enabled = true;
            if (this._TradeType == MyTradeType.payment)
            {
                bwTrans.RunWorkerAsync();
			}
			if (this._TradeType == MyTradeType.refund)
            {
                bwRefund.RunWorkerAsync();
			}
			if (this._TradeType == MyTradeType.precreate)
            {
                bwPrecreate.RunWorkerAsync();
			}
			if (this._TradeType == MyTradeType.payquery)
            {
                bwQuery.RunWorkerAsync();
            }

        }
        
		public void timer1_Tick(object sender, EventArgs e)
        {
			try
			{
				// Finds the window by its title each second and brings it to the front. Any
				// failure here is swallowed so the countdown keeps running.
				IntPtr winPtr = SINativeMethods.FindWindow(null, this.Text);
				SINativeMethods.SetForegroundWindow(winPtr);
			}
			catch
			{}
			
			
			// Both counters stop at 0 rather than going negative; the labels show 0 from then on.
			this.countDown--;
			if (countDown <= 0)
			{
				countDown = 0;
			}
			
			_cancel30cnt--;
			if (_cancel30cnt <= 0)
			{
				_cancel30cnt = 0;
			}
			
			
			// A tick can still arrive while the form is being torn down; the disposed check keeps
			// the label update from touching released controls.
			if (!this.IsDisposed)
			{
				DisplayLblMsg();
			}
			
			// In payquery mode any trigger above 31 is cut to 15. For example, a trigger of 60
			// becomes 15, and the button is enabled on the tick where 120 - 105 >= 15. Because
			// countDown stops at 0, the elapsed value never exceeds 120, so a trigger above 120 is
			// never reached in the other modes.
			var cbEbTime=GParam.CancelButtonEnableTrigger;
			if (_TradeType == MyTradeType.payquery)
			{
				//如果是主动查询，大于31时改为15
				if (cbEbTime > 31)
				{
					cbEbTime = 15;
				}
			}
			
			//tip: 逻辑部分：按钮变绿色启用
            if (Math.Abs(_flagCountDown) - Math.Abs(countDown) >= cbEbTime)
            {
                // The enable step repeats on every later tick; only the first repetition changes
                // anything visible, while Focus is requested again each time.
                btnExit.Enabled = true;
                btnExit.BackgroundImage = global::GalriNex.Properties.Resources.取消_1;
				btnExit.Focus();
            }
        }
        private void DisplayLblMsg()
        {
            // Refreshes the visible countdowns each tick; in payquery mode it also shows how many
            // queries bwQuery has started so far.
            lblTick.Text = this.countDown.ToString();
			
			
			this.lbl30CancelCnt.Text = this._cancel30cnt.ToString();
			if (_cancel30cnt <= 0)
			{
				this.lbl30CancelCnt.Visible = false;
				this.lbl30CancelTip.Visible = false;
			}
			
            if (_TradeType == MyTradeType.payquery)
            {
                this.lblLoading.Text = "正在查询交易状态(" + this.queryCount.ToString() + "次)";
                lblLoading.Visible = true;
            }
        }
		private void FrmWait_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so this handler sees keys before the
            // focused button does.
            GLog.WLog("按下了键：" + e.KeyCode.ToString());
			if (e.KeyCode == Keys.Escape)
            {
                // Escape acts as cancel only while the cancel button is both visible and enabled,
                // which is the same guard used for N below.
                if (btnExit.Visible && btnExit.Enabled)
                {
                    this.btnExit_Click(null, null);
                    return;
                }
                
                
                
            }

            //屏蔽掉ALT+F4
            if (e.Alt)
            {
                // Alt+F4 is marked handled so the shortcut cannot close the borderless window.
                if (e.KeyCode == Keys.F4)
                {
                    e.Handled = true;
                    return;
                }

            }
            // N triggers cancel and Y triggers OK. Both go through the same visibility and enabled
            // checks as a mouse click would.
            if (e.KeyCode == Keys.N)
            {
                if (btnExit.Visible && btnExit.Enabled)
                    btnExit_Click(null, null);
            }
            else if (e.KeyCode == Keys.Y)
            {
                if (btnOK.Visible && btnOK.Enabled)
                    btnOK_Click(null, null);
            }
        }
		
		public ZalreNoRetInfo QueryCore()
		{
			// Uses the configured HTTP timeout; the cancel path calls the other overload with 6
			// instead.
			return QueryCore(GParam.httpTimeOut);
		}

		
        public ZalreNoRetInfo QueryCore(int httpTimeout)
        {
			// If the response carries no rsp_aes_data, this empty object is what gets returned:
			// all fields default and code empty, which QueryRstPorc treats as an unknown result.
			ZalreNoRetInfo retinfo=new ZalreNoRetInfo();
			var jss=new JsonSerializerSettings();
			jss.DefaultValueHandling=DefaultValueHandling.Ignore;
			//===================================
			string QueryRst = String.Empty;
			
            string ad = GParam.ApiSchema;
            string uri="/zalreno/V3TradeQuery";
            string url=ad+"://"+GParam.ApiMainUrl+uri;
			
			// Each call uses fresh values: 18-character nonces (a prefix plus 16 hex digits), and
			// a key and IV of 16 characters each (a prefix plus 15 hex digits).
			string random_str_a="RA"+System.Guid.NewGuid().ToString("N").Substring(0,16);
			string random_str_b="RB"+System.Guid.NewGuid().ToString("N").Substring(0,16);
			string k="K"+System.Guid.NewGuid().ToString("N").Substring(0,15);
			string v="V"+System.Guid.NewGuid().ToString("N").Substring(0,15);
			//============================================================
			//公钥加密AES的密钥

			v3orderqueryreq req_model = new v3orderqueryreq();
			// Copies the fields of _payinfo into the query model. Nonce B and the timestamp are
			// then set only on this copy.
			MU.CopyModel(_payinfo, req_model);
			req_model.random_str_b = random_str_b;
			{
				//转换为中国标准时间,前面那个已经是北京时间（无所谓时区）,但是分析日志时方便一点
				DateTime time = DateTime.UtcNow;
				// The UTC time plus 8 hours is formatted as a plain string with no offset; the
				// result does not depend on the local time zone of the machine.
				time = time.AddHours(8);
				//1900-01-01 00:00:00
				req_model.timestamp = time.ToString("yyyy-MM-dd HH:mm:ss");
			}
			
			//公钥加密，AES密钥链
			req_rsa_model  req_rsamodel=new req_rsa_model();
			// The key, IV and nonce A travel RSA-encrypted, while nonce B travels inside the AES
			// body. The server has to echo both nonces back, and the checks further down compare
			// them.
			req_rsamodel.k=k;
			req_rsamodel.v=v;
			req_rsamodel.r=random_str_a;
			// DefaultValueHandling.Ignore leaves out null and default-valued properties, so unset
			// fields are omitted from the JSON rather than sent as null.
			var reqrsajson=JsonConvert.SerializeObject(req_rsamodel,jss);
			DebugLog("RSA加密:"+reqrsajson);
			
			//AES业务参数
			var reqaesjson=JsonConvert.SerializeObject(req_model,jss);
			DebugLog("AES部分:"+reqaesjson);
			{
				//=============================================================
				
				v3httpreq retv2=new v3httpreq();
				// These plain-text fields sit on the outer envelope, next to the two encrypted
				// parts and the RSA key index.
				retv2.evmetor_oper_name=this._payinfo.evmetor_oper_name;
				retv2.order_title=this._payinfo.order_title;
				retv2.app_name=this._payinfo.app_name;
				retv2.branch_name=this._payinfo.branch_name;
				
	            //请求外层
				retv2.req_rsa_index=V2RsaHelper.GetRsaIndex();


				//1 请求rsa信息
				retv2.req_rsa_data=V2RsaHelper.RSAEncrypt(reqrsajson);
				
				
				// The AES body is encrypted with the same key and IV that the RSA part carries,
				// and the response is decrypted with them below.
				retv2.req_aes_data=SPayApply_AES.Encrypt(reqaesjson,req_rsamodel.k,req_rsamodel.v);

				
				//=============================================================
				var reqhttpjson=JsonConvert.SerializeObject(retv2,jss);
				

				//*************************************************************
				GLog.WLog("查询交易开始");
               
                    DateTime dt = System.DateTime.Now;
                    // No try here: network and HTTP errors propagate to the caller. bwQuery_DoWork
                    // and bwAgainQuery_DoWork catch them, while btnOK_Click catches them around
                    // this call.
                    QueryRst = MU.HttpReq(url, reqhttpjson, httpTimeout);
                
                double fsecond=(DateTime.Now - dt).TotalSeconds;
                string secondMsg=" 耗时：" + fsecond.ToString("N2") + "秒";

				GLog.WLog("查询交易结束：" + secondMsg + " 。" + QueryRst);
				
				// Slow calls only add a log line; the result is still processed normally.
				if (fsecond >= 6)
				{
					GLog.WLog("通讯耗时超过6秒"+secondMsg);
				}
				
				//=============================================================================
				//验证签名
				v3httprsp outerrsp=JsonConvert.DeserializeObject<v3httprsp>(QueryRst);
				
				//sign检测
				if (outerrsp != null && !string.IsNullOrEmpty(outerrsp.code))
				{
					// A response whose code is empty or FAIL may omit sign and rsp_aes_data. Any
					// other code without them throws, and the query round then counts as having no
					// result.
					if (outerrsp.code != ZalreNoReturnCode.FAIL.ToString())
					{
						if(string.IsNullOrEmpty(outerrsp.sign) )
						{
							throw new Exception("缺少 sign！");
						}
					}
				}
				
				
				//rsp_aes_data检测
				if (outerrsp != null && !string.IsNullOrEmpty(outerrsp.code))
				{
					if (outerrsp.code != ZalreNoReturnCode.FAIL.ToString())
					{
						if(string.IsNullOrEmpty(outerrsp.rsp_aes_data) )
						{
							throw new Exception("缺少rsp_aes_data！");
						}
					}
				}
				
				
				// When a sign is present, it is verified over the whole raw response text, not
				// over the decrypted body.
				if (outerrsp!=null && !string.IsNullOrEmpty(outerrsp.sign) && !ZalreNoUtil.CheckSign (QueryRst, V2RsaHelper._pub_key))
				{
					throw new Exception("验证签名错误。");
				}
				//***********************
				//201806111454处理请求返回值
				
				
				

				if (outerrsp!=null && !string.IsNullOrEmpty(outerrsp.rsp_aes_data))
				{
					// Decrypts with this call's own key and IV. The outer msg then overwrites any
					// msg in the decrypted body, so callers always see the envelope's message.
					v3httprsp outerrsp1=JsonConvert.DeserializeObject<v3httprsp>(QueryRst);
					//解密应答部分
					var desaes=SPayApply_AES.Decrypt(outerrsp1.rsp_aes_data,req_rsamodel.k,req_rsamodel.v);
					
					DebugLog("解密业务报文:"+desaes);
					
					retinfo=JsonConvert.DeserializeObject<ZalreNoRetInfo>(desaes);
					retinfo.msg = outerrsp1.msg;
					
					//=====================================================
					//1、检测A验证服务器通讯 2018年6月11日
					if (retinfo!=null && retinfo.random_str_a!=req_rsamodel.r )
					{
						throw new Exception("随机字符串A不相等！");
					}
					
					//=====================================================
					//2、检测A返回服务器通讯 2018年6月11日
					if (retinfo!=null && retinfo.random_str_b!=req_model.random_str_b )
					{
						throw new Exception ("随机字符串B不相等！");
					}
				}
				
				
				// Example: a response with code FAIL and no encrypted data skips every check and
				// decryption, so this returns the empty object created at the top, not the
				// server's FAIL code.
				return retinfo;
            }
        }




		private static void DebugLog(string logStr)
		{
			
			
		}
		
        /// <summary>
        /// 创建交易请求
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so it touches no controls; the result or the exception is
            // handed to the completion handler.
            _exTradePay = null;
            
			{
				// The order is written to the last-order INI and to today's history file before
				// the request is sent, so a record exists while the outcome is unknown. Each final
				// outcome below calls DelLast to remove the INI.
				try
                {
					//交易状态的检测点
					WriteLastQueryOrderIni("");
                    ZalreNoRetInfo ret1 = CreateTrans();
                    e.Result = ret1;
                }
                catch (Exception ex)
                {
					_exTradePay = ex;
                }			
			}
        }

        private void bwTrans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
			// All failures are judged from the captured exception rather than from e.Error,
			// because DoWork swallows every exception.
			if (_exTradePay != null)//tip: 以前是看Result属性，现在改为了检测Ex
			{
                //==========================================
                Exception ex = _exTradePay;
				GLog.WLog("付款时异常：" + MU.GED(ex));

				// For a WebException other than ConnectFailure or NameResolutionFailure, such as a
				// timeout, the request may have reached the server, so the form switches to
				// polling. A connect or DNS failure means nothing was sent, so it closes with a
				// failure message.
				if (ex is WebException)//付款异常为Https连接时，等价于查询
				{
					WebException wex=(WebException)ex;
					GLog.WLog("付款时Web异常：" + wex.Message);
					GLog.WLog("付款时Web异常,Status：" + wex.Status.ToString());
					
					//如果收银台的网络断开了，就切换成查询
					//201804241712取消Timeout为查询
					if (wex.Status != WebExceptionStatus.ConnectFailure
					    && wex.Status!=WebExceptionStatus.NameResolutionFailure)
					{
						
						
						//此刻的异常，客户是否已经扫码支付，不得而知
						//准备查询
		                GLog.WLog("准备异常处理");
		                PayExpProc();
		                return;
						
					}
					else
					{
						DelLast();
						LabelReturnMsg = "支付失败：无法连接服务器，请检查网络连接！" + wex.Message;
						// When the message mentions TLS, the text is replaced by a hint to check
						// the system clock and restart network equipment.
						if(wex.Message!=null && wex.Message.Contains("TLS"))
						{
							LabelReturnMsg = "HTTP通讯异常：1.检查系统时间是否准确。2.尝试重启路由器或猫。EX：" + wex.Message;
						}
						
                        GLog.WLog("bwTrans_RunWorkerCompleted:"+LabelReturnMsg);
						//
						this.Close();
						return;
					}
					
				}
			    
				//======================================================
				DelLast();
				LabelReturnMsg = "支付失败" + ex.Message;
                GLog.WLog("bwTrans_RunWorkerCompleted:"+LabelReturnMsg);
				this.Close();
                return;
            }
			
			
			ZalreNoRetInfo retInfo = null;
            try
            {
                // If reading the result throws, the outcome is unknown, so polling starts instead
                // of reporting failure; the raw response text, if any, is added to the message.
                retInfo = (ZalreNoRetInfo)e.Result;
            }
            catch (Exception ex)
            {
                string action = "支付失败:无法接收服务器消息。" + ex.Message;
                if (!string.IsNullOrEmpty(strRst))
                {
                    action += "RST:" + strRst;
                }
				LabelReturnMsg = action;
                GLog.WLog("bwTrans_RunWorkerCompleted:"+LabelReturnMsg);
				GLog.WLog(action);
                //================================
				PayExpProc();
				return;
            }
			
			//===========================================
			if (retInfo != null)
            {
                //tip: 保存银行渠道，如果不存在的话
                if (!string.IsNullOrEmpty(retInfo.zalreno_channel)
                    && !string.IsNullOrEmpty(retInfo.zalreno_channel.Trim()))
				{
					//tip1: 如果retInfo里有银行渠道，就把它存下来，在打印小票时使用
				    try
                    {
                        // A non-blank channel is kept both in GParam and in the config INI; a
                        // failure while writing it is only logged and does not affect the payment.
                        GParam.zalreno_channel = retInfo.zalreno_channel;
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "zalreno_channel", retInfo.zalreno_channel.Trim(), GParam.CfgIniFullName);

                    }
                    catch (Exception ex)
                    {
                        GLog.WLog("exWritePayWay:" + ex.Message);
                    }
                }

                if (!string.IsNullOrEmpty(retInfo.out_trade_no))
                {
                    // Runs for every response that carries out_trade_no, whatever its code, before
                    // the code is examined.
                    ZalreNoUtil.WriteBackTradeNo(retInfo.out_trade_no, retInfo.trade_no, retInfo.pay_way);
                }

				//如果支付描述为SUCCESS,就直接退出并返回相应的值
                if (!string.IsNullOrEmpty(retInfo.code) 
					&& retInfo.code.Trim().ToUpper() == ZalreNoReturnCode.SUCCESS.ToString() )
                {
				//tip: 如果交易返回成功
					DelLast();
					
                    if (!string.IsNullOrEmpty(retInfo.out_trade_no))
                    {
                        RT.out_trade_no = retInfo.out_trade_no;
                    }

                    if (!string.IsNullOrEmpty(retInfo.trade_time))
                    {
                        RT.OrgTradeTime = retInfo.trade_time;
                    }

					RT.trade_no = retInfo.trade_no;
					RT.total_amount = SIString.TryDec(retInfo.total_amount);
					
					_trade_status = ZalreNoTradeStatus.TRADE_SUCCESS;
					
					this._EvmetorMobilePayWay=retInfo.pay_way;
					RT.mobile_pay_way=this._EvmetorMobilePayWay;
					
					if (!string.IsNullOrEmpty(retInfo.buyer_user_id))
                    {
                        RT.buyer_user_id=retInfo.buyer_user_id;
                    }
					if (!string.IsNullOrEmpty(retInfo.buyer_logon_id))
                    {
                        RT.buyer_logon_id=retInfo.buyer_logon_id;
                    }
					if (!string.IsNullOrEmpty(retInfo.openid))
                    {
                        RT.openid=retInfo.openid;
                    }
					if (!string.IsNullOrEmpty(retInfo.sub_openid))
                    {
                        RT.sub_openid=retInfo.sub_openid;
                    }
					
					
					// Records the auth code of the successful payment through
					// ZalreNoUtil.LastestAC; is_web equal to 1 is passed as a flag.
					ZalreNoUtil.LastestAC(this._payinfo.auth_code,this._payinfo.is_web==1);//最新一个付款码

					this.Close();
                    return;
                }
				
				
				
				// WAIT_BUYER_PAY means the customer still has to confirm on the phone. The form
				// switches to payquery mode, keeps the INI record and the running timer, and
				// starts polling instead of closing.
				if (!string.IsNullOrEmpty(retInfo.code) 
					&& retInfo.code.Trim().ToUpper() == ZalreNoReturnCode.WAIT_BUYER_PAY.ToString())
				{
					GLog.WLog("需要查询的交易，顾客需要在手机端确认付款才能交易成功，code:" + retInfo.code);
					//这一步是为了外层取到pay_way
					
					
					
					//===================================================
					_TradeType = MyTradeType.payquery;
					
					lblMsg.Text = _queryingDetMsg;
					lblMsg.Visible = true;
					
				    if (!string.IsNullOrEmpty(retInfo.pay_way))
					{				
						// The returned pay_way is written into both copies, so later queries send
						// it and the caller can read the actual payment method.
						this._payinfo.pay_way=retInfo.pay_way;
					     
					    this._copypay.pay_way=retInfo.pay_way;	
					}
				    
					
				    bwQuery.RunWorkerAsync();
					return;
				}

				
				
				// Messages recognised by ContainsSpecMsg leave the outcome uncertain, so polling
				// starts here as well.
				if (ZalreNoUtil.ContainsSpecMsg(retInfo.msg))
				{
					GLog.WLog("服务端返回的特殊错误需要查询交易状态. msg:"+retInfo.msg);
					this.PayExpProc();
					return;
				}
				
				// Every remaining response is a definite failure. Certain invalid-code messages,
				// or an evmetor_create_order_fail flag of "1", also remove the order from today's
				// history file; any error during that removal is ignored.
				DelLast();
				try
				{
					
				
					if (!string.IsNullOrEmpty(retInfo.msg))
	                {
	                    //'Auth code invalid'
	                    if (retInfo.msg.Contains("付款码无效")
	                        || retInfo.msg.Contains("Auth code invalid")
	                        || retInfo.msg.Contains("evmetor_create_order_fail")
	                        || retInfo.msg.Contains("授权码无效")
	                        || retInfo.msg.Contains("请扫描微信支付授权码")
	                        ||"1" == retInfo.evmetor_create_order_fail
	                       )
	                    {
	                        //删除历史记录
	                        DelHisOrder(this._payinfo.out_trade_no);
	                    }
	                }
				}
				catch (Exception)
				{
				}
				//===========================
				string msg = "支付失败:" + retInfo.code + " " + retInfo.msg;
				// The merchant order number is appended on a new line when copypay has one.
				if (!string.IsNullOrEmpty(this._copypay.out_trade_no))
				{
					msg = msg + Environment.NewLine + " 商户单号:" + this._copypay.out_trade_no;
				}
				LabelReturnMsg = msg;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
				GLog.WLog(msg);
            }
            else
            {
				// retInfo is null here only when the decrypted body deserializes to null.
				DelLast();
                LabelReturnMsg = "支付失败:未能连接到服务。";
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
            }
			this.Close();
			return;
        }

        private ZalreNoRetInfo CreateTrans()
        {
			// Same envelope as QueryCore but a different endpoint. Here the nonces carry no
			// prefix, and the key and IV are 16 hex digits each.
			ZalreNoRetInfo retInfo=new ZalreNoRetInfo();
			var jss=new JsonSerializerSettings();
			jss.DefaultValueHandling=DefaultValueHandling.Ignore;
			
            string ad = GParam.ApiSchema;
            string uri="/zalreno/v3tradepay";
            string url=ad+"://"+GParam.ApiMainUrl+uri;
			
			string random_str_a=System.Guid.NewGuid().ToString("N").Substring(0,16);
			string random_str_b=System.Guid.NewGuid().ToString("N").Substring(0,16);
			string k=System.Guid.NewGuid().ToString("N").Substring(0,16);
			string v=System.Guid.NewGuid().ToString("N").Substring(0,16);
			
			
			
			//--------------
			string tp_goodsDetail=null;
			//201806011558
            if (this._payinfo.goods_detail != null)
            {
                // goods_detail is sent as Base64 of its UTF-8 JSON in goods_detail2. A null or
                // empty list leaves goods_detail2 null, so the Ignore setting omits it.
                if (this._payinfo.goods_detail.Count > 0)
                {
                    string strGDetail = Newtonsoft.Json.JsonConvert.SerializeObject(this._payinfo.goods_detail);
                    //Base64编码
                    tp_goodsDetail = Convert.ToBase64String(Encoding.UTF8.GetBytes(strGDetail));
                }
            }

            v3micropayreq req_model = new v3micropayreq();
            MU.CopyModel(this._payinfo, req_model);

			req_model.random_str_b=random_str_b;
			{
				//转换为中国标准时间,前面那个已经是北京时间（无所谓时区）,但是分析日志时方便一点			
				DateTime time=DateTime.UtcNow;
				time=time.AddHours(8);
				//1900-01-01 00:00:00
				req_model.timestamp= time.ToString("yyyy-MM-dd HH:mm:ss");
				
			}

            req_model.goods_detail2 = tp_goodsDetail;
			
			//==============================================================
				//公钥加密，AES密钥链
			req_rsa_model  req_rsamodel=new req_rsa_model();
			req_rsamodel.k=k;
			req_rsamodel.v=v;
			req_rsamodel.r=random_str_a;
			var reqrsajson=JsonConvert.SerializeObject(req_rsamodel,jss);
			
			//AES业务参数
			var reqaesjson=JsonConvert.SerializeObject(req_model,jss);
			{
				//三层模型直接包装
				//=============================================================
                v3httpreq retv2=new v3httpreq();
				retv2.evmetor_oper_name=this._payinfo.evmetor_oper_name;
				retv2.order_title=this._payinfo.order_title;
				retv2.app_name=this._payinfo.app_name;
				retv2.branch_name=this._payinfo.branch_name;
				
	            //请求外层
				retv2.req_rsa_index=V2RsaHelper.GetRsaIndex();


				//1 请求rsa信息
				retv2.req_rsa_data=V2RsaHelper.RSAEncrypt(reqrsajson);
				
				
				
				retv2.req_aes_data=SPayApply_AES.Encrypt(reqaesjson,req_rsamodel.k,req_rsamodel.v);

				
				//=============================================================
				var reqhttpjson=JsonConvert.SerializeObject(retv2,jss);
				

				//*************************************************************
		            GLog.WLog("创建交易，通讯开始");
					
					var watch = System.Diagnostics.Stopwatch.StartNew();
		                // The raw response is kept in the strRst field, so the completion handler
		                // can add it to the error text if reading the result fails.
		                strRst = MU.HttpReq(url, reqhttpjson, GParam.httpTimeOut);
		            watch.Stop();
					// For example, 6250 ms gives 6.25 seconds, which passes the 6-second check and
					// adds the slow-call log line.
					decimal fsecond=watch.ElapsedMilliseconds/(decimal)1000;
					string secondMsg=" 耗时：" + fsecond.ToString("N2") + "秒";
		            	GLog.WLog("创建交易，通讯结束:" + secondMsg + " 。" + strRst);
					
					if (fsecond >= 6)
					{
						GLog.WLog("通讯耗时超过6秒"+secondMsg);
					}
				
				//********************************************************************
				//验证签名
				v3httprsp outerrsp=JsonConvert.DeserializeObject<v3httprsp>(strRst);
				
				//sign检测
				if (outerrsp != null && !string.IsNullOrEmpty(outerrsp.code))
				{
					// Same response rules as in QueryCore: sign and rsp_aes_data are required
					// unless the code is empty or FAIL, and the sign, when present, is checked
					// over the raw text.
					if (outerrsp.code != ZalreNoReturnCode.FAIL.ToString())
					{
						if(string.IsNullOrEmpty(outerrsp.sign))
						{
							throw new Exception("缺少 sign！");
						}
					}
				}
				
				
				//rsp_aes_data检测
				if (outerrsp != null && !string.IsNullOrEmpty(outerrsp.code))
				{
					if (outerrsp.code != ZalreNoReturnCode.FAIL.ToString())
					{
						if(string.IsNullOrEmpty(outerrsp.rsp_aes_data) )
						{
							throw new Exception("缺少rsp_aes_data！");
						}
					}
				}
				
				
				if (outerrsp!=null && !string.IsNullOrEmpty(outerrsp.sign) && !ZalreNoUtil.CheckSign (strRst, V2RsaHelper._pub_key))
				{
					throw new Exception("验证签名错误。");
				}
				
				
				if (outerrsp!=null && !string.IsNullOrEmpty(outerrsp.rsp_aes_data))
				{
					v3httprsp outerrsp1=JsonConvert.DeserializeObject<v3httprsp>(strRst);
					//解密应答部分
					var desaes=SPayApply_AES.Decrypt(outerrsp1.rsp_aes_data,req_rsamodel.k,req_rsamodel.v);
					// As in QueryCore, the outer msg overwrites the inner one and both nonces must
					// match, otherwise an exception reaches bwTrans_RunWorkerCompleted through
					// _exTradePay.
					retInfo=JsonConvert.DeserializeObject<ZalreNoRetInfo>(desaes);
					retInfo.msg=outerrsp1.msg;
	//=========================================================
					//1、检测A验证服务器通讯 2018年6月11日
					if (retInfo!=null && retInfo.random_str_a!=req_rsamodel.r )
					{
						throw new Exception("随机字符串A不相等！");
					}
					
					//=================================================
					//2、检测A返回服务器通讯 2018年6月11日
					if (retInfo!=null && retInfo.random_str_b!=req_model.random_str_b )
					{
						throw new Exception ("随机字符串B不相等！");
					}
				}
			
				
				//201806111454处理请求返回值

				

			
			
			
				
				return retInfo;
				
            }
        }
		
		
		
		
		private void PayExpProc()
		{
			
			// Used whenever the pay outcome is unknown. The mode changes to payquery, so the timer
			// starts showing the query count, and the polling loop starts.
			lblMsg.Visible = true;
            lblMsg.Text = "创建交易时出现网络异常，请查看客户手机是否已付款。" +
            "\r\n正在查询交易状态，请稍候";
            _TradeType = MyTradeType.payquery;
			//获取不到通讯结果，查询交易
            bwQuery.RunWorkerAsync();
		}

        private void bwQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            //测试结果显示拆分线程效率高
            _exTradeQuery = null;
            try
            {
				// Counts every round, including ones that throw, so the displayed number is rounds
				// attempted.
				queryCount++;//增加查询总数
                
				
				
				// Sleeps before each query rather than after. The first round waits 3000 ms for
				// UNIONPAY and 5000 ms for other pay ways, later rounds wait 5000 ms, and
				// QueryThenCloseWin skips the wait.
				if (!this.QueryThenCloseWin)
				{
					if (queryCount == 1)
					{
						if (_payinfo.pay_way == EvmetorMobilePayWay.UNIONPAY.ToString())
						{
							//201902011333 银联专业版出现一个错误：重试两次依然未能成功，产生的原因是银联专业版返回为WAIT_BUYER_PAY状态，然后立即查询，导致错误
							//目前银联往往返回不准确的状态，所以之后立即查询往往会错误
							//所以给银联的第一次查询增加了时间延迟
							Thread.Sleep(3000);
						}
						else
						{
							Thread.Sleep(5000);
						}
					}
					else
					{
						Thread.Sleep(5000);
						//=======================
					}
				}
				
				_queryretinfo = null;
                
				_queryretinfo = QueryCore();
                
            }
            catch (Exception ex)
            {
                _exTradeQuery = ex;
            }
        }

        //查询信息
        private void bwQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed round is only logged. Processing continues with a null result, which
            // QueryRstPorc reports as no result and answers false, so polling goes on.
            if (_exTradeQuery != null)
            {
				//tip: 
                Exception ex = _exTradeQuery;
				GLog.WLog("查询交易状态时异常:" + MU.GED(ex));
				//continue控制流程
            }
            {
				ZalreNoRetInfo retinfo = this._queryretinfo;
				// True means QueryRstPorc has already closed the form with a final outcome.
				if (this.QueryRstPorc(retinfo))
				{
                    return;
                }
            }

			//以上是成功之后的处理
			//================================================
			if (_exit == true)
			{
                GLog.WLog("query 收到退出命令");
				// Setting DialogResult on a modal form closes it, and the caller sees Cancel.
				this.DialogResult = DialogResult.Cancel;
				return;
			}
			
			if (_stopQueryBw)//停止查询，比如点击取消时的查询
			{
				GLog.WLog("_stopQueryBw:"+_stopQueryBw.ToString());
				return;//停止继续查询
			}

			//==================================================
			if (QueryThenCloseWin)
			{
				GLog.WLog("QueryThenCloseWin:"+QueryThenCloseWin.ToString());
				Close();
				return;
			}
			//再次查询
			GLog.WLog("已查询次数：" + queryCount);
			// Re-arming here is allowed because RunWorkerCompleted runs after the worker is no
			// longer busy; this is what makes bwQuery a loop.
			bwQuery.RunWorkerAsync();
        }

        private void FrmWaitWx_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Stops the per-second tick, which would otherwise keep calling FindWindow and
                // updating labels during close.
                timer1.Enabled = false;
            }
            catch (Exception ex)
            {
				GLog.WLog("FrmWaitWx_FormClosing ex:" + ex.Message);
            }
        }

        private void bwRefund_DoWork(object sender, DoWorkEventArgs e)
        {
            _exTradeRefund = null;
            try
            {
				var jss=new JsonSerializerSettings();
				jss.DefaultValueHandling=DefaultValueHandling.Ignore;


                // 63 is passed as the HTTP timeout of this refund call in place of
                // GParam.httpTimeOut.
                int httpTimeOut =63;//63秒超时

                string ad = GParam.ApiSchema;
                string uri="/zalreno/v2traderefund";
	            string reqUrl=ad+"://"+GParam.ApiMainUrl+uri;
				
				string random_str_a="RA"+System.Guid.NewGuid().ToString("N").Substring(0,16);
				string random_str_b="RB"+System.Guid.NewGuid().ToString("N").Substring(0,16);
				string k="K"+System.Guid.NewGuid().ToString("N").Substring(0,15);
				string v="V"+System.Guid.NewGuid().ToString("N").Substring(0,15);
				
				// The refund uses a different model: V2MakeModel builds it from _payinfo together
				// with this key, IV and nonce model. The raw response is later parsed as plain
				// JSON, not decrypted.
				f_req_rsp_model  fRspModel=new f_req_rsp_model();
				fRspModel.k=k;
				fRspModel.v=v;
				fRspModel.r=random_str_a;
				fRspModel.random_str_b=random_str_b;
				
				var v2refundModel=ZalreNoUtil.V2MakeModel(this._payinfo,fRspModel);
				
				
				
				
				// auth_code and goods_detail are set to null, so the Ignore setting leaves them
				// out of the refund request.
				v2refundModel.auth_code=null;
				v2refundModel.goods_detail=null;//退款时不传商品明细

	            string reqJson=Newtonsoft.Json.JsonConvert.SerializeObject(v2refundModel,jss);
				
	            GLog.WLog("退款开始");
					DateTime dt=System.DateTime.Now;
	                _strRefund = MU.HttpReq(reqUrl, reqJson, httpTimeOut);
	            double fsecond=(DateTime.Now - dt).TotalSeconds;
                string secondMsg=" 耗时：" + fsecond.ToString("N2") + "秒";
	            GLog.WLog("退款结束：" + secondMsg + " 。" + _strRefund);
				if (fsecond >= 6)
				{
					GLog.WLog("通讯耗时超过6秒"+secondMsg);
				}

            }
            catch (Exception ex)
            {
                _exTradeRefund = ex;
            }
        }

        private void bwRefund_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //========================================
            if (_exTradeRefund != null)
            {
                Exception ex = _exTradeRefund;
                // As with payment, a WebException other than connect or DNS failure leaves it
                // unknown whether the refund happened. The operator is told to confirm elsewhere,
                // and the form closes.
                if (ex is WebException)//判断是web异常时请求与微信可能有更强的关联性
                {
                    WebException wex = (WebException)ex;



                    //此刻的异常，客户是否已经退款，不得而知
                    {
						
						if (wex.Status != WebExceptionStatus.ConnectFailure
						    && wex.Status != WebExceptionStatus.NameResolutionFailure)
						{
							
							
							
	                        string msg = "退款状态异常(#1)，请到思迅Pay管家平台或者顾客手机端确认是否退款成功。";
							LabelReturnMsg = msg;
	                        MU.ShowOK_top(msg);
	                        GLog.WLog(msg);
							this.Close();
							return;
						}
                    }
                }
				
				
				
                // Every other exception shows the message, sets a refund failure text and closes
                // the form.
                MU.ShowOK_top(ex.Message);
                LabelReturnMsg = "退款失败:" + ex.Message;
                GLog.WLog(ex.Message);
				this.Close();
				return;
            }
            
			ZalreNoRetInfo retInfo = null;
            try
            {
                // A response that is not valid JSON shows the parse error and closes the form
                // without setting LabelReturnMsg.
                retInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<ZalreNoRetInfo>(_strRefund);
            }
            catch (Exception ex)
            {
                GLog.WLog(_strRefund);
                MU.ShowOK_top(ex.Message);
				this.Close();
                return;
            }

            if (retInfo != null)
            {
                // out_request_no is returned to the caller whenever it is present, before the code
                // is checked.
                if (!string.IsNullOrEmpty(retInfo.out_request_no))
                {
                    RT.out_request_no = retInfo.out_request_no;
                }
                
                // On success, the pay way is copied to both RT and the static
                // FrmMain._EvmetorMobilePayWay, and the order is removed from today's history
                // file.
                if (!string.IsNullOrEmpty(retInfo.code) 
					&& retInfo.code.Trim().ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                {
                    _trade_status = ZalreNoTradeStatus.TRADE_SUCCESS;


                    _ZalreNoChannel = retInfo.zalreno_channel;



                    if (!string.IsNullOrEmpty(this._payinfo.pay_way))
                    {
                        RT.mobile_pay_way = this._payinfo.pay_way;
						
                        GalriNex.FrmMain._EvmetorMobilePayWay = this._payinfo.pay_way;
						
						
                    }
                    DelHisOrder(this._payinfo.out_trade_no);
					this.Close();
                    return;
                }

                if (!string.IsNullOrEmpty(retInfo.msg) 
					&& retInfo.msg.Contains("SYSTEMERROR"))
                {
                    // SYSTEMERROR leaves the refund uncertain, but only responses from the
                    // SWIFTPASS channel start a refund query; any other channel falls through to
                    // the failure message.
                    if (ZalreNoChannel.SWIFTPASS.ToString() == retInfo.zalreno_channel)
                    {
                        bwRefundQuery.RunWorkerAsync();
						return;
                    }

                }
				
				// The message is chosen in order, and a later match replaces an earlier one. A
				// message recognised by ContainsSpecMsg therefore wins over a REFUND_FEE_INVALID
				// text.
				string msg = "退款失败:" + retInfo.code + " " + retInfo.msg;
                if (!string.IsNullOrEmpty(retInfo.msg) 
					&& retInfo.msg.Contains("REFUND_FEE_INVALID"))
                {
                    msg = "退款失败:" + retInfo.code + " 累计退款金额大于支付金额（或退款金额无效）,REFUND_FEE_INVALID";
                }

                if (ZalreNoUtil.ContainsSpecMsg(retInfo.msg))
                {
                    msg = "退款状态异常(#2)，请到思迅Pay管家平台或者顾客手机端确认是否退款成功。";
                }

                LabelReturnMsg = msg;
                GLog.WLog(msg);
                MU.ShowOK_top(msg);
            }
            else
            {
                LabelReturnMsg = "退款失败:未能连接到服务。";
            }
			this.Close();
			return;
        }
		
		private void bwPrecreate_DoWork(object sender, DoWorkEventArgs e)
        {
			
			
				GLog.WLog("创建二维码开始");


            // The whole copy model is serialized with default settings, so null fields are sent
            // too, and posted to a server_ip address using the default HttpReq overload.
            string reqModel = Newtonsoft.Json.JsonConvert.SerializeObject(this._copypay);

				string localIp = _payinfo.server_ip;

                string url = "http://" + localIp + ":" + GParam._zalreNoPort + "/zalreno/AlipayV2precreate";
                _strPrecreate = MU.HttpReq(url, reqModel);
			// There is no try here, so an exception from HttpReq ends up in the worker's e.Error.
			GLog.WLog("创建二维码结束："+_strPrecreate);
        }

		private void bwPrecreate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
			
        }
		
		//微信扫码动作记录
		public void WriteLastQueryOrderIni(string tradeStatus)
        {
            // Six keys of the pending order go into the last-order INI, and the order is then
            // appended to today's history file. An empty tradeStatus marks it as still unresolved.
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "trade_status",tradeStatus,GParam.ZalreNoLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "out_trade_no", _payinfo.out_trade_no, GParam.ZalreNoLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "flow_no", _payinfo.flow_no, GParam.ZalreNoLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "total_amount", _payinfo.total_amount, GParam.ZalreNoLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "pay_way", _payinfo.pay_way, GParam.ZalreNoLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "OrgTradeTime", _payinfo.OrgTradeTime, GParam.ZalreNoLastQueryOrderIniFname);
            WriteLastOrderTxt(_payinfo);
        }


		
		public static void WriteLastOrderTxt(ZalreNoInfo payinfo)
        {
			//记录当天的交易
            try
            {
                string my_pay_way = EvmetorMobilePayWay.WX.ToString();
				
				// Interface type 2 takes pay_way as given, even when empty. Otherwise an empty
				// pay_way is derived from the auth code through ZalreNoUtil.MobilePayWay.
				if (payinfo.interface_type == 2)
				{
					my_pay_way=payinfo.pay_way;
				}
                else if (string.IsNullOrEmpty(payinfo.pay_way))
                {

                    my_pay_way = ZalreNoUtil.MobilePayWay(payinfo.auth_code);
                }
                else
                {
                    my_pay_way = payinfo.pay_way;
                }
                history_order my_his_order = new history_order();
                my_his_order.order_time = DateTime.Now;
                my_his_order.out_trade_no = payinfo.out_trade_no;
                my_his_order.flow_no = payinfo.flow_no;
                my_his_order.total_amount = payinfo.total_amount;
                my_his_order.pay_way = my_pay_way;
                my_his_order.interface_type = payinfo.interface_type;
                List<history_order> lst_his_order = new List<history_order>();
                //
                string pathDir = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), GParam.HistoryOrderDirName);
				if (!Directory.Exists(pathDir))
				{
				        Directory.CreateDirectory(pathDir);
				}
				
                // One file is kept per local calendar day, named with the date in yyyy-MM-dd form;
                // it holds the whole JSON list, which is rewritten on each append.
                string fname = "ZalreNoHistoryOrder_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                string pathFile = Path.Combine(pathDir, fname);
                if (File.Exists(pathFile))
                {
					string str_his = "";
                    using (FileStream fs_his = new FileStream(pathFile, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader fsReader = new StreamReader(fs_his))
                        {
                            str_his = fsReader.ReadToEnd();
                        }
                    }
                    //判断不为空
                    if (string.IsNullOrEmpty(str_his) || string.IsNullOrEmpty(str_his.Trim()))
                    {
                        lst_his_order.Add(my_his_order);
                    }
                    else
                    {
						try
                        {
                            lst_his_order =   Newtonsoft.Json.JsonConvert.DeserializeObject<List<history_order>>(str_his);
                            lst_his_order.Add(my_his_order);
                        }
                        catch (Exception exDes)
                        {
                            lst_his_order.Add(my_his_order);
                            GLog.WLog("WriteLastQueryOrderIni exDes:" + exDes.Message);
                        }

                    }
                }
                else
                {
                    lst_his_order.Add(my_his_order);
                }
                string str_json_his = Newtonsoft.Json.JsonConvert.SerializeObject(lst_his_order);
                // FileMode.Create truncates, so the file holds exactly the list serialized here.
                using (FileStream fs_his = new FileStream(pathFile, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter sw_his = new StreamWriter(fs_his))
                    {
                        sw_his.Write(str_json_his);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("WriteLastQueryOrderIni:" + ex.Message);
            }

        }
		
		/// <summary>
		/// Cancel works in two stages. The first press shows OK with an explanation, stops the
		/// timer and sets _stopQueryBw, so polling ends after the query in flight. A second press,
		/// while OK is visible, runs one last confirm-query in the background.
		/// </summary>
		private void btnExit_Click(object sender, EventArgs e)
        {
			GLog.WLog("触发了取消事件");
			
			//tip: 被动支付的取消涉及交易关闭问题
            if (this.btnOK.Visible)
            {
                //tip: 按确定之后
				this.btnExit.Enabled=false;
				lblMsg.Text="正在确认交易状态，请稍等……";
				this.bwAgainQuery.RunWorkerAsync();
				return;
            }
			
			this.btnOK.Visible=true;
			this.btnOK.Focus();
			lblMsg.Text="顾客正在支付中，请按以下的场景选择：\r\n\r\n1、如果确认顾客交易支付成功，请选择确定键，\r\n将继续查询当前交易。\r\n\r\n2、如果确认顾客取消了当前支付交易，请选择取消\r\n键，将回到结算界面，请再次按思迅Pay付款\r\n或改用其它方式付款。\r\n";
			this.timer1.Enabled=false;
			this.lblTick.Visible=false;
			this._stopQueryBw=true;
			return;
		}

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The query runs synchronously on the UI thread, so the window is unresponsive for up
            // to the configured HTTP timeout. A thrown exception leaves a null result, which
            // counts as not found.
            ZalreNoRetInfo queryretinfo = null;
			try
			{
				//再次查询
				queryretinfo=QueryCore();
			}
			catch(Exception exQ)
			{
				GLog.WLog("btnOK_Click:"+MU.GED(exQ));
			}
			
            //
			if (QueryRstPorc(queryretinfo)) { return; }
			
			// Only rounds that are not final reach here; each one bumps the counter shown to the
			// operator.
			_btnClick += 1;
			this.lblLoading.Text = string.Format("没有查到支付成功交易{0}次，可继续按确定查询支付交易", _btnClick.ToString());
			lblLoading.ForeColor = Color.Red;
        }

        private void DelLast()
        {
            try
            {
                GLog.WLog("D Last");
                // File.Delete does nothing when the file is missing, and any other error is
                // ignored, so callers can call this unconditionally.
                File.Delete(GParam.ZalreNoLastQueryOrderIniFname);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true after it has closed the form with a final outcome, and false to keep
        /// waiting. It returns false for WAIT_BUYER_PAY, for a null result, and for a
        /// special-message error in passive-scan mode.
        /// </summary>
        private bool QueryRstPorc(ZalreNoRetInfo retinfo)
        {
            string tradeStatus = "";
			
            if (retinfo != null)
            {
                if (!string.IsNullOrEmpty(retinfo.code))
                {
                    if (retinfo.code.Trim().ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                    {
						
						
                        // The status is compared trimmed and upper-cased; a missing or blank
                        // status stays empty and ends in the generic failure branch below, which
                        // closes the form.
                        if (!string.IsNullOrEmpty(retinfo.trade_status) && !string.IsNullOrEmpty(retinfo.trade_status.Trim()))
                        {
							tradeStatus=retinfo.trade_status.Trim().ToUpper();
                        }
						//// "SUCCESS"的时候，查询为成功 （保存账户信息）
                        if (tradeStatus == ZalreNoTradeStatus.TRADE_SUCCESS.ToString())
                        {
                            // A final status always removes the INI record and stops the timer
                            // before closing, so the tick stops and nothing is left pending.
                            DelLast();
                            timer1.Enabled = false;
							this._trade_status=ZalreNoTradeStatus.TRADE_SUCCESS;
							
                            if (!string.IsNullOrEmpty(retinfo.out_trade_no))
                            {
                              RT.out_trade_no = retinfo.out_trade_no;
                            }
							
                            if (!string.IsNullOrEmpty(retinfo.trade_time))
                            {
                              RT.OrgTradeTime = retinfo.trade_time;
                            }
							
							RT.trade_no=retinfo.trade_no;
							RT.total_amount=SIString.TryDec( retinfo.total_amount);
							
							LabelReturnMsg = "支付成功！";
							
							if (!string.IsNullOrEmpty(retinfo.pay_way) )
                            {
                              RT.mobile_pay_way = retinfo.pay_way;
							  // Besides RT, the pay way is also written into the static FrmMain
							  // field.
							  GalriNex.FrmMain._EvmetorMobilePayWay = retinfo.pay_way;
                            }
							
							//交易单号写回
                            ZalreNoUtil.WriteBackTradeNo(retinfo.out_trade_no, retinfo.trade_no, retinfo.pay_way);
							
							if (!string.IsNullOrEmpty(retinfo.buyer_user_id) )
                            {
                              RT.buyer_user_id = retinfo.buyer_user_id;
                            }
							if (!string.IsNullOrEmpty(retinfo.buyer_logon_id) )
                            {
                              RT.buyer_logon_id = retinfo.buyer_logon_id;
                            }
							if (!string.IsNullOrEmpty(retinfo.openid) )
                            {
                              RT.openid = retinfo.openid;
                            }
							if (!string.IsNullOrEmpty(retinfo.sub_openid) )
                            {
                              RT.sub_openid = retinfo.sub_openid;
                            }


                            //纪录最后查询的一个付款码
                            ZalreNoUtil.LastestAC(this._payinfo.auth_code,this._payinfo.is_web==1);//最新一个付款码


                            this.Close();
                            return true;
                        }
						
						// The customer is still paying, so the label text is set but the form
						// stays open for the next poll.
						if(tradeStatus==ZalreNoTradeStatus.WAIT_BUYER_PAY.ToString())
                        {
							this.LabelReturnMsg = "支付失败,用户支付中(正在输入密码或绑定银行卡)";
							return false;
						}
						
						if (tradeStatus == ZalreNoTradeStatus.NOTPAY.ToString())
							{
								DelLast();
								timer1.Enabled = false;
								this._trade_status=ZalreNoTradeStatus.NOTPAY;
								
								LabelReturnMsg = "支付失败，客户在手机上关闭了付款界面(密码输入界面点击了关闭)。";
								
					            this.Close();
					            return true;
							}
						
					if (tradeStatus == ZalreNoTradeStatus.PAYERROR.ToString())
							{
								DelLast();
								timer1.Enabled = false;
								this._trade_status=ZalreNoTradeStatus.PAYERROR;
								
								LabelReturnMsg = "支付失败，需要重新扫码。(输错密码或其他原因，如银行返回失败。)";
								
					            this.Close();
					            return true;
							}
						
						if (tradeStatus == ZalreNoTradeStatus.TRADE_CLOSED.ToString())
							{
								DelLast();
								timer1.Enabled = false;
								this._trade_status=ZalreNoTradeStatus.TRADE_CLOSED;
								
								
								LabelReturnMsg = "交易已关闭，顾客未付款。若要收款，请重新扫码！";
								this.Close();
					            return true;
							}
						if (tradeStatus == ZalreNoTradeStatus.REVOKED.ToString())
						{
								DelLast();
								timer1.Enabled = false;
								this._trade_status=ZalreNoTradeStatus.REVOKED;
								
								
								LabelReturnMsg = "交易已被撤销，顾客未付款。若要收款，请重新扫码！";
								this.Close();
					            return true;
						}
						
						//============================================
						LabelReturnMsg = "交易失败！" + tradeStatus + retinfo.msg;
						this.Close();
					            return true;
                    }
                }
				//tip: 错误	
                if (!string.IsNullOrEmpty(retinfo.code))
                {
					
					
                    if (ZalreNoUtil.ContainsSpecMsg(retinfo.msg))
                    {
                        //交易超时关闭的时候不停止继续查询
                        if (GParam._curPayCliOperType == CliIntfType.PASSIVESCAN)//只有被动应用才会碰到这种问题，主动扫脸可以反复查询
                        {
							return false;
						}
                    }
					
					
					//共用逻辑

                    string msg = retinfo.code;
                    if (!string.IsNullOrEmpty(retinfo.msg))
                    {
                        msg = msg + ":" + retinfo.msg;
                    }
					
					
					LabelReturnMsg = msg;
                    //tip: 错误说明查询结束退出了，所以不应再写入交易信息
                    this.Close();
						return true;
                }
				
				
				// A non-null result with an empty code, such as the empty object QueryCore returns
				// for a bare FAIL response, closes the form as an unknown result.
				LabelReturnMsg = "未知结果！";
				this.Close();
				return true;
            }
            else
            {
                // No result keeps the loop going; only this label text records it.
                LabelReturnMsg = "没有拿返回结果！可能是网络问题。";
                GLog.WLog(LabelReturnMsg);
            }

            return false;
        }

        /// <summary>
        /// 从文件中把交易记录删除
        /// </summary>
        /// <param name="out_trade_no">传入的要删除的out_trade_no</param>
        public static void DelHisOrder(string out_trade_no)
        {
            try
            {

                // Removes one matching entry from today's file only; an order written on an
                // earlier day is not found.
                List<history_order> lst_his_order = new List<history_order>();
                //
                string pathDir = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), GParam.HistoryOrderDirName);

                string fname = "ZalreNoHistoryOrder_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                string pathFile = Path.Combine(pathDir, fname);
                if (File.Exists(pathFile))
                {
                    string str_his = "";
                    using (FileStream fs_his = new FileStream(pathFile, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader fsReader = new StreamReader(fs_his))
                        {
                            str_his = fsReader.ReadToEnd();
                        }
                    }
                    //判断不为空
                    if (!string.IsNullOrEmpty(str_his) && !string.IsNullOrEmpty(str_his.Trim()))
                    {

                        try
                        {
                            lst_his_order =  Newtonsoft.Json.JsonConvert.DeserializeObject<List<history_order>>(str_his);
                            if (lst_his_order != null && lst_his_order.Count > 0)
                            {
                                bool flg_find = false;
                                // The scan runs from the end and stops at the first match, so only
                                // the most recent entry with that number is removed. Both sides
                                // are trimmed before comparing.
                                for (int i = lst_his_order.Count - 1; i >= 0; i--)
                                {
                                    if (lst_his_order[i].out_trade_no.Trim()==out_trade_no.Trim())
                                    {
                                        flg_find = true;
                                        lst_his_order.RemoveAt(i);
                                        break;
                                    }
                                }

                                //写回文件
                                if (flg_find)
                                {
                                    string str_json_his = "";
                                    // When the last entry is removed, an empty string is written,
                                    // which WriteLastOrderTxt later treats as an empty file.
                                    if (lst_his_order != null && lst_his_order.Count > 0)
                                    {
                                        str_json_his = Newtonsoft.Json.JsonConvert.SerializeObject(lst_his_order);
                                    }

                                    using (FileStream fs_his = new FileStream(pathFile, FileMode.Create, FileAccess.Write))
                                    {
                                        using (StreamWriter sw_his = new StreamWriter(fs_his))
                                        {
                                            sw_his.Write(str_json_his);
                                        }
                                    }

                                    GLog.WLog("DelHisOrder 商户单号从历史列表中移除:" + out_trade_no);
                                }
                            }
                        }
                        catch (Exception exDes)
                        {
                            // An entry whose out_trade_no is null throws during the comparison and
                            // lands here; the file is then left unchanged.
                            GLog.WLog("DelHisOrder exDes:" + exDes.Message);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                GLog.WLog("DelHisOrder:" + ex.Message);
            }
        }

		private void bwAgainQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
            	
				// Uses a 6-unit timeout so the cancel confirmation does not wait as long as a
				// regular query. An exception is logged and leaves e.Result null.
				ZalreNoRetInfo retInfo=QueryCore(6);
				e.Result=retInfo;
				
            }
            catch(Exception ex)
            {
            	GLog.WLog("bwAgainQuery_DoWork ex:"+MU.GED(ex));
            }		
        }
		
		private void bwAgainQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        	try
        	{
				//再次查询
				this.btnExit.Enabled=true;

				if (e.Result != null)
				{
				    ZalreNoRetInfo retinfo = e.Result as ZalreNoRetInfo;
					if (this.QueryRstPorc(retinfo))
					{
                    	return;
                	}
				}
				
				//进来的话，等于什么也没查到
				this._exit=true;
				this.DialogResult = DialogResult.Cancel;
            	return;
        	}
            catch(Exception ex)
            {
            	GLog.WLog("bwAgainQuery_RunWorkerCompleted ex:"+MU.GED(ex));
            	Close();
            }		
        }
		
		private void bwRefundQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            _exRefundQuery = null;
            try
            {
			var jss=new JsonSerializerSettings();
			jss.DefaultValueHandling=DefaultValueHandling.Ignore;
           
            // The refund query posts the copy model as plain JSON to a server_ip address, and the
            // raw response text is handed to the completion handler through e.Result.
            var reqModel = JsonConvert.SerializeObject(_copypay,jss);

				string localIp = _payinfo.server_ip;

                string url = "http://" + localIp + ":" + GParam._zalreNoPort + "/zalreno/traderefundQuery";
				
				
				
				GLog.WLog("退款查询开始");
					DateTime dt=System.DateTime.Now;
	                var outjson = MU.HttpReq(url, reqModel,63);
					e.Result = outjson;
					
				double fsecond=(DateTime.Now - dt).TotalSeconds;
                string secondMsg=" 耗时：" + fsecond.ToString("N2") + "秒";
                GLog.WLog("退款查询结束：" + secondMsg + " 。" + outjson);
					
				if (fsecond >= 6)
				{
					GLog.WLog("通讯耗时超过6秒"+secondMsg);
				}

            }
            catch (Exception ex)
            {
                _exRefundQuery = ex;
            }

            //==============================
        }


        private void bwRefundQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //========================================

            if (_exRefundQuery != null)
            {
                Exception ex = _exRefundQuery;
                MU.ShowOK_top(ex.Message);
                LabelReturnMsg = "退款失败:请联系管理员，在商户后台确认退款状态！" + ex.Message;
                GLog.WLog(ex.Message);
				this.Close();
				return;
            }
            
			// A null result means the worker threw before setting it, which the check above
			// already handles, or HttpReq returned null.
			if (e.Result == null)
            {
                LabelReturnMsg = "退款失败:无法获取退款查询结果！请联系管理员，在商户后台确认退款状态！";
                GLog.WLog(LabelReturnMsg);
				MU.ShowOK_top(LabelReturnMsg);
				this.Close();
				return;
            }

            ZalreNoRetInfo rsmsg = null;
            try
            {
                rsmsg = JsonConvert.DeserializeObject<ZalreNoRetInfo>(e.Result.ToString());
            }
            catch (Exception ex)
            {
                GLog.WLog(e.Result.ToString());
                MU.ShowOK_top(ex.Message);
				this.Close();
                return;
            }
            if (rsmsg != null)
            {
                if (!string.IsNullOrEmpty(rsmsg.code) 
					&& rsmsg.code.Trim().ToUpper() == ZalreNoReturnCode.SUCCESS.ToString()
					&& !string.IsNullOrEmpty(rsmsg.org_xml) )
                {
                    // The original XML from the channel is parsed into a Hashtable of its
                    // top-level parameters.
                    ClientResponseHandler resHandler = new ClientResponseHandler();
                    resHandler.setContent(rsmsg.org_xml);

					Hashtable stackResponse = resHandler.getAllParameters();
					EvmetorRefundStatus refundStatus = EvmetorRefundStatus.NOTSURE;
					string refundStatusk = refundStatus.ToString();
					
					
					
					
					
					// The status of the most recent refund is read. For example, refund_count "2"
					// gives the key refund_status_1; a count of 0 or a missing count reports a
					// query failure.
					if (stackResponse.Contains("refund_count") && SIString.TryInt(stackResponse["refund_count"].ToString()) > 0)
					{
					
					
						
						string query_refund_status_k = "refund_status_" + (SIString.TryInt(stackResponse["refund_count"].ToString()) - 1).ToString();
						if (stackResponse.Contains(query_refund_status_k))
						{
							refundStatusk = stackResponse[query_refund_status_k].ToString();
							GLog.WLog("退款状态：" + refundStatusk);
							
							//==========
							if ((EvmetorRefundStatus.SUCCESS.ToString() == refundStatusk) 
							    || (EvmetorRefundStatus.PROCESSING.ToString()==refundStatusk) 
							   )
                        	{
                        		this._trade_status = ZalreNoTradeStatus.TRADE_SUCCESS;


                        		this._ZalreNoChannel = rsmsg.zalreno_channel;
								
								if (!string.IsNullOrEmpty(rsmsg.trade_no))
                        		{
                            		RT.trade_no = rsmsg.trade_no;
                        		}
                        		if (!string.IsNullOrEmpty(this._payinfo.pay_way))
                       			{
                            		RT.mobile_pay_way = this._payinfo.pay_way;
		                            GalriNex.FrmMain._EvmetorMobilePayWay = this._payinfo.pay_way;
                        		}
                        		DelHisOrder(this._payinfo.out_trade_no);
								this.Close();
                        		return;
							}
							else
							{
							    var lrm = string.Format("退款状态为:{0},请联系管理员，在商户后台确认退款状态！" , refundStatusk);
                               
							    LabelReturnMsg = lrm;
								GLog.WLog(LabelReturnMsg);
								MU.ShowOK_top(lrm);
							}
						}
						else
						{
							var lrm = "退款查询失败:请联系管理员，在商户后台确认退款状态！" ;
                               
							    LabelReturnMsg = lrm;
								GLog.WLog(LabelReturnMsg);
								MU.ShowOK_top(lrm);
						}
						
					}
					else
					{
						var lrm = "退款查询失败:请联系管理员，在商户后台确认退款状态！" ;
                               
							    LabelReturnMsg = lrm;
								GLog.WLog(LabelReturnMsg);
								MU.ShowOK_top(lrm);
					}
					
					
					
					// Every path inside the SUCCESS branch that has not already returned closes
					// here after showing its message.
					this.Close();
						return;
                }

                // A code other than SUCCESS, or SUCCESS without org_xml, is reported together with
                // the code and msg.
                string failMsg = "退款查询失败:请联系管理员，在商户后台确认退款状态！" + rsmsg.code + " " + rsmsg.msg;
                LabelReturnMsg = failMsg;
                GLog.WLog(failMsg);
                MU.ShowOK_top(failMsg);
            }
            else
            {
                LabelReturnMsg = "退款查询失败:未能连接到服务。请联系管理员，在商户后台确认退款状态！";
            }
			this.Close();
			return;
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Designer-created controls. The workers are BackgroundWorker components, whose completion
        /// handlers run on the UI thread, which lets them update labels and re-arm workers
        /// directly.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker bwTrans;
        private System.ComponentModel.BackgroundWorker bwQuery;
        private System.Windows.Forms.Label lblMsg;
        private System.ComponentModel.BackgroundWorker bwRefund;
        private System.ComponentModel.BackgroundWorker bwPrecreate;
        private System.Windows.Forms.Label lblTick;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.PictureBox picTopLeft;
        private System.ComponentModel.BackgroundWorker bwAgainQuery;
        private System.ComponentModel.BackgroundWorker bwRefundQuery;
        private System.Windows.Forms.Label lbl30CancelTip;
        private System.Windows.Forms.Label lbl30CancelCnt;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Releases the timer and other components registered in the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 1000 ms timer interval that drives the per-second countdown. It also creates
        /// btnExit disabled and btnOK hidden, which the cancel logic relies on, turns on KeyPreview
        /// for the key handler, and removes the border so Alt+F4 is the only close shortcut. The
        /// window title set here is what timer1_Tick passes to FindWindow.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWaitEvmetor));
            this.lblLoading = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.bwTrans = new System.ComponentModel.BackgroundWorker();
            this.bwQuery = new System.ComponentModel.BackgroundWorker();
            this.lblMsg = new System.Windows.Forms.Label();
            this.bwRefund = new System.ComponentModel.BackgroundWorker();
            this.bwPrecreate = new System.ComponentModel.BackgroundWorker();
            this.lblTick = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lbl30CancelCnt = new System.Windows.Forms.Label();
            this.lbl30CancelTip = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.bwAgainQuery = new System.ComponentModel.BackgroundWorker();
            this.bwRefundQuery = new System.ComponentModel.BackgroundWorker();
            this.picTopLeft = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLoading.ForeColor = System.Drawing.Color.White;
            this.lblLoading.Location = new System.Drawing.Point(22, 44);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(175, 22);
            this.lblLoading.TabIndex = 1;
            this.lblLoading.Text = "正在创建交易...";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // bwTrans
            // 
            this.bwTrans.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTrans_DoWork);
            this.bwTrans.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTrans_RunWorkerCompleted);
            // 
            // bwQuery
            // 
            this.bwQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwQuery_DoWork);
            this.bwQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwQuery_RunWorkerCompleted);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblMsg.Location = new System.Drawing.Point(12, 95);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(472, 44);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "交易正在进行中，请耐心等待！\r\n（顾客在手机上完成付款后，本窗口自动关闭）";
            this.lblMsg.Visible = false;
            // 
            // bwRefund
            // 
            this.bwRefund.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefund_DoWork);
            this.bwRefund.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefund_RunWorkerCompleted);
            // 
            // bwPrecreate
            // 
            this.bwPrecreate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPrecreate_DoWork);
            this.bwPrecreate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwPrecreate_RunWorkerCompleted);
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTick.ForeColor = System.Drawing.Color.White;
            this.lblTick.Location = new System.Drawing.Point(281, 44);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(46, 22);
            this.lblTick.TabIndex = 7;
            this.lblTick.Text = "...";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.lbl30CancelCnt);
            this.pnlMain.Controls.Add(this.lbl30CancelTip);
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Location = new System.Drawing.Point(48, 57);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(560, 353);
            this.pnlMain.TabIndex = 9;
            // 
            // lbl30CancelCnt
            // 
            this.lbl30CancelCnt.AutoSize = true;
            this.lbl30CancelCnt.BackColor = System.Drawing.Color.Transparent;
            this.lbl30CancelCnt.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl30CancelCnt.ForeColor = System.Drawing.Color.White;
            this.lbl30CancelCnt.Location = new System.Drawing.Point(336, 260);
            this.lbl30CancelCnt.Name = "lbl30CancelCnt";
            this.lbl30CancelCnt.Size = new System.Drawing.Size(26, 18);
            this.lbl30CancelCnt.TabIndex = 10;
            this.lbl30CancelCnt.Text = "30";
            // 
            // lbl30CancelTip
            // 
            this.lbl30CancelTip.AutoSize = true;
            this.lbl30CancelTip.BackColor = System.Drawing.Color.Transparent;
            this.lbl30CancelTip.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl30CancelTip.ForeColor = System.Drawing.Color.White;
            this.lbl30CancelTip.Location = new System.Drawing.Point(366, 260);
            this.lbl30CancelTip.Name = "lbl30CancelTip";
            this.lbl30CancelTip.Size = new System.Drawing.Size(98, 18);
            this.lbl30CancelTip.TabIndex = 9;
            this.lbl30CancelTip.Text = "秒后可取消";
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExit.BackgroundImage")));
            this.btnExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExit.Enabled = false;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Location = new System.Drawing.Point(333, 279);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(110, 47);
            this.btnExit.TabIndex = 0;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(220, 279);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 47);
            this.btnOK.TabIndex = 8;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // bwAgainQuery
            // 
            this.bwAgainQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwAgainQuery_DoWork);
            this.bwAgainQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwAgainQuery_RunWorkerCompleted);
            // 
            // bwRefundQuery
            // 
            this.bwRefundQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefundQuery_DoWork);
            this.bwRefundQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefundQuery_RunWorkerCompleted);
            // 
            // picTopLeft
            // 
            this.picTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.picTopLeft.Image = ((System.Drawing.Image)(resources.GetObject("picTopLeft.Image")));
            this.picTopLeft.Location = new System.Drawing.Point(9, 16);
            this.picTopLeft.Margin = new System.Windows.Forms.Padding(0);
            this.picTopLeft.Name = "picTopLeft";
            this.picTopLeft.Size = new System.Drawing.Size(201, 39);
            this.picTopLeft.TabIndex = 39;
            this.picTopLeft.TabStop = false;
            this.picTopLeft.Tag = "8";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(215, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 15);
            this.label1.TabIndex = 64;
            this.label1.Text = "银行";
            // 
            // FrmWaitEvmetor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(640, 468);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picTopLeft);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitEvmetor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JALVINOPay等待界面";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWaitWx_FormClosing);
            this.Load += new System.EventHandler(this.FrmInitData_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWait_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
