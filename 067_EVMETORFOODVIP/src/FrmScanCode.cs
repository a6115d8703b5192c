/*
 * Turns a scanned code into a member number or into voucher details by posting it to a remote
 * service, and can also post a voucher as used. On Enter, txtCodeNo_KeyDown picks the path from
 * OptState: "SHP" fetches voucher JSON into dvr, anything else fetches a member number into
 * CodeNo. The three service methods build the request the same way. An ini flag chooses the test
 * or live host, and a shop id is appended when one is configured. The body is a JSON object
 * holding the code. The reply has its first and last characters stripped before it is checked.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using Newtonsoft.Json;
using System.Net;
using System.Text;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.VIP
{
	public partial class FrmScanCode : FrmChild
	{
		/// <summary>
		/// Stays empty unless a lookup succeeds; FrmInputVip checks for empty before submitting.
		/// </summary>
		private string _codeNo = string.Empty;
		public string CodeNo
		{
			get { return _codeNo; }
		}

		/// <summary>
		/// Set by the caller before showing the dialog; only the exact value "SHP" selects the
		/// voucher path.
		/// </summary>
		public string OptState = string.Empty;
		public DVResult dvr = new DVResult();

		public FrmScanCode()
		{
			InitializeComponent();
		}

		private void txtCodeNo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				string strCodeNo = txtCodeNo.Text.Trim();
				if (strCodeNo == string.Empty)
				{
					MsgBox.Show("请输入会员扫码！");
					return;
				}

				if (OptState == "SHP") {
					try
					{
						string dvrstr = string.Empty;
						bool isGetIt = GetDiscountVoucherInfo(strCodeNo, ref dvrstr);
						if (!isGetIt)
							return;
						// In voucher mode CodeNo holds the scanned code itself, not a member
						// number.
						_codeNo = strCodeNo;
						// dvrstr is the unstripped reply, so it must parse as DVResult JSON; a
						// parse error is shown by the catch and the form stays open.
						dvr = JsonConvert.DeserializeObject<DVResult>(dvrstr);
						// Both dates are moved forward 8 hours after parsing.
						dvr.starttime = dvr.starttime.AddHours(8);
						dvr.endtime = dvr.endtime.AddHours(8);
						
						this.Close();
					}
					catch (Exception ex)
					{
						MsgBox.Show(ex.Message);
						return;
					}
					return;
				}

				string strMemberNo = string.Empty;
				// On failure the helper has already shown a message, and the form stays open for
				// another scan.
				bool isGet = GetCodePayInfo(strCodeNo, ref strMemberNo);
				if (!isGet)
					return;

				_codeNo = strMemberNo;
				this.Close();
			}
		}

		/// <summary>
		/// 根据会员扫码获取会员卡号
		/// </summary>
		private bool GetCodePayInfo(string code, ref string memberno)
		{
			try
			{
				string strUrl = string.Empty;

				string operation = "getpaycodeinfo";
				string qr_code = code;


				string testConfigFilePath = Application.StartupPath + "\\zmbal3.ini"; // 本地测试标志
				// Only the exact string "true" under weixin/member_code_test selects the test
				// host; a missing key falls back to "false".
				if ("true" == SIIniFile.GetLocalSysParam("weixin", "member_code_test", "false", testConfigFilePath))
				{
					strUrl = "http://store.memberhub.example/OperAtion/C?operation="+operation+"&code="+qr_code;
				}
				else
				{
					strUrl = "http://shop.memberhub.example/OperAtion/C?operation="+operation+"&code="+qr_code;
				}

				//新加入解决多分店问题
				string wxShopid = string.IsNullOrEmpty(GPAR2.wx_shopid)?GCommonBll.GetSysParm("000","wx_shopid",""):GPAR2.wx_shopid;
				// The shop id comes from GPAR2.wx_shopid, or from system parameter wx_shopid when
				// that is empty; it is added to the URL only if non-empty.
				if (!string.IsNullOrEmpty(wxShopid))
				{
					strUrl += "&shopid=" + wxShopid;
				}

				string data = "{\"code\":\"" + qr_code + "\"}";

				System.Net.WebClient wc = new WebClient();
				wc.Headers["Content-Type"] = "application/json";
				wc.Encoding = Encoding.UTF8;
				// Synchronous POST; network or HTTP errors go to the catch, which shows the
				// message and returns false.
				string responseData = wc.UploadString(strUrl, "POST", data);

				// The reply is treated as a quoted string: "\"A1001\"" becomes A1001.
				string retCardId = responseData.Substring(1, responseData.Length - 2);

				// A literal "error" or an empty remainder means the code was rejected.
				if (retCardId == "error" || string.IsNullOrEmpty(retCardId))
				{
					MsgBox.Show("扫码获取会员卡号失败,付款码无效或过期,请在微会员上重新生成付款码进行扫码!");
					return false;
				}

				memberno = retCardId;

				return true;
			}
			catch (Exception ex)
			{
				MsgBox.Show("会员扫码失败："+ex.Message);
				return false;
			}
		}


		/// <summary>
		/// 获取优惠券信息
		/// </summary>
		private bool GetDiscountVoucherInfo(string code, ref string info)
		{
			try
			{
				string strUrl = string.Empty;

				string operation = "getdiscountvoucherinfo";
				string qr_code = code;


				string testConfigFilePath = Application.StartupPath + "\\zmbal3.ini"; // 本地测试标志
				if ("true" == SIIniFile.GetLocalSysParam("weixin", "member_code_test", "false", testConfigFilePath))
				{
					strUrl = "http://store.memberhub.example/OperAtion/C?operation=" + operation + "&code=" + qr_code;
				}
				else
				{
					strUrl = "http://shop.memberhub.example/OperAtion/C?operation=" + operation + "&code=" + qr_code;
				}

				//新加入解决多分店问题
				string wxShopid = string.IsNullOrEmpty(GPAR2.wx_shopid)?GCommonBll.GetSysParm("000","wx_shopid",""):GPAR2.wx_shopid;
				if (!string.IsNullOrEmpty(wxShopid))
				{
					strUrl += "&shopid=" + wxShopid;
				}

				string data = "{\"code\":\"" + qr_code + "\"}";

				System.Net.WebClient wc = new WebClient();
				wc.Headers["Content-Type"] = "application/json";
				wc.Encoding = Encoding.UTF8;
				string responseData = wc.UploadString(strUrl, "POST", data);

				// A blank reply gives an empty string and so fails the check below.
				string retCardId = responseData.Trim()==""?"":responseData.Substring(1, responseData.Length - 2);

				if (retCardId == "error" || string.IsNullOrEmpty(retCardId))
				{
					MsgBox.Show("扫码获取优惠券信息失败，或优惠券已失效，请重试!");
					return false;
				}

				// The whole reply is returned, not the stripped text, because the caller parses it
				// as JSON.
				info = responseData;

				return true;
			}
			catch (Exception ex)
			{
				MsgBox.Show("扫码失败：" + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 使用优惠券
		/// </summary>
		public static bool UseDiscountVoucherInfo(string code, ref string info)
		{
			try
			{
				string strUrl = string.Empty;

				string operation = "usediscountvoucher";
				string qr_code = code;


				string testConfigFilePath = Application.StartupPath + "\\zmbal3.ini"; // 本地测试标志
				if ("true" == SIIniFile.GetLocalSysParam("weixin", "member_code_test", "false", testConfigFilePath))
				{
					strUrl = "http://store.memberhub.example/OperAtion/C?operation=" + operation + "&code=" + qr_code;
				}
				else
				{
					strUrl = "http://shop.memberhub.example/OperAtion/C?operation=" + operation + "&code=" + qr_code;
				}

				//新加入解决多分店问题
				string wxShopid = string.IsNullOrEmpty(GPAR2.wx_shopid)?GCommonBll.GetSysParm("000","wx_shopid",""):GPAR2.wx_shopid;
				if (!string.IsNullOrEmpty(wxShopid))
				{
					strUrl += "&shopid=" + wxShopid;
				}

				string data = "{\"code\":\"" + qr_code + "\"}";

				System.Net.WebClient wc = new WebClient();
				wc.Headers["Content-Type"] = "application/json";
				wc.Encoding = Encoding.UTF8;
				string responseData = wc.UploadString(strUrl, "POST", data);

				string retCardId = responseData.Trim()==""?"":responseData.Substring(1, responseData.Length - 2);

				// Only a stripped reply of exactly "ok" counts as success; anything else is
				// reported through info.
				if (retCardId != "ok")
				{
					info = "使用优惠券时错误，线上调用失败!";
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				// Exceptions are both written to info and shown in a message box.
				info = "优惠券状态提交失败：" + ex.Message;
				MsgBox.Show("优惠券状态提交失败：" + ex.Message);
				return false;
			}
		}
	}

	/// <summary>
	/// 优惠券相关信息
	/// </summary>
	[Serializable]
	public class DVResult
	{
		public decimal fullmoney { get; set; }
		public decimal discountmoney { get; set; }
		public DateTime starttime { get; set; }
		public DateTime endtime { get; set; }
		public string voucherid { get; set; }
		public string vouchername { get; set; }
		public DVResult()
		{ }
	}
}
