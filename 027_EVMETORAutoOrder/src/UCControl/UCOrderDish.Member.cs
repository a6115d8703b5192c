/*
 * Holds the member and checkout helpers of the self-order control. They clear discounts from an
 * order's dishes, switch dish prices between normal and take-out prices, encrypt a string through
 * one of two libraries, print the checkout bill, and find a member from a scanned code or a face
 * id. ChangePrice keeps the price from before a switch in NumPriceOrg and the special flag in
 * RenbenorSpecFlag, so a "NumOutprice" call must come before the matching "NumPriceOrg1" call that
 * restores them. InitVildMember calls GetWebInfo_Wct3 and treats the string "error" as its failure
 * signal. PosPrint works on a serialized deep copy of the order, so splitting dishes for printing
 * leaves the caller's order untouched.
 */
using Microsoft.WinControls;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Hardware.Device;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Win;
using ObneNex;
using GalriNex;
using DalreVo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.AutoOrder.UCControl
{
	public partial class UCOrderDish : UserControl
	{
		/// <summary>
		/// Strips member discounts from every table of curOrder. It clears the checkout's discount
		/// type and drops the member number on all dishes, then resets price and discount only on
		/// the dishes the filters select. It returns silently when either argument is null.
		/// </summary>
		private void ClearDiscount(CheckoutMasterModel checkoutMaster, OrderMasterModel curOrder)
		{
			if (checkoutMaster == null || curOrder == null)
			{
				return;
			}
			checkoutMaster.DiscountType = "";
			((IEnumerable<OrderTableModel>)curOrder.Tables).ToList().ForEach(delegate(OrderTableModel x)
			{
				((IEnumerable<OrderDishModel>)x.OrderDishes).ToList().ForEach(delegate(OrderDishModel d)
				{
					d.VchMemberno = null;
				});
			});
			List<OrderDishModel> listDetail = new List<OrderDishModel>();
			((IEnumerable<OrderTableModel>)curOrder.Tables).ToList().ForEach(delegate(OrderTableModel x)
			{
				// A dish is reset only if it passes every filter. It is not a present, unless it
				// is both a dish and a present. It is discounted (IntDiscount not 100) and has
				// ChConsult outside "1" and "2". It is not favourable, special, "H", "P" or
				// allowance, and it has no non-suit child whose ParentFlowid equals its IntId.
				// "12".IndexOf returns 0 for an empty ChConsult, so dishes with an empty consult
				// value are excluded too.
				listDetail.AddRange(from orderDish in x.OrderDishes
				where !orderDish.ChPresentflag.IsTrue() || (orderDish.ChDishflag == "Y" && orderDish.ChPresentflag == "Y")
				select orderDish into orderDish
				where orderDish.IntDiscount != 100
				select orderDish into orderDish
				where "12".IndexOf(orderDish.ChConsult) < 0
				select orderDish into orderDish
				where !orderDish.ChFaviurable.IsTrue()
				select orderDish into orderDish
				where !orderDish.ChSpecialflag.IsTrue() && !orderDish.ChSpecialflag.ToUpper().Equals("H")
				select orderDish into orderDish
				where !"P".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase)
				select orderDish into orderDish
				where !orderDish.ChAllowanceflag.IsTrue()
				select orderDish into orderDish
				where x.OrderDishes.Count((OrderDishModel d) => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0
				select orderDish);
			});
			listDetail.ForEach(delegate(OrderDishModel d)
			{
				var dishStatus = d.Dish.DiscountStatus;
				// Suit dishes keep their current NumPrice and only get their discount set back to
				// 100. Other dishes also get their original price back, e.g. NumPriceOrg 30,
				// NumPrice 27, IntDiscount 90 becomes price 30, discount 100.
				if (!d.ChSuitflag.IsTrue())
				{
					d.NumPrice = d.NumPriceOrg;
				}
				d.IntDiscount = 100;
			});
		}

		/// <summary>
		/// Applies priceName to each normal dish in _ListCurrentOrderDish that has no DishfavNo.
		/// "NumOutprice" switches the dish to the take-out price and "NumPriceOrg1" restores the
		/// saved price and flag; any other name changes nothing. Dishes with a VchSpec are priced
		/// from their spec rows, and other dishes from AllDishes.
		/// </summary>
		public void ChangePrice(string priceName)
		{
			((IEnumerable)_ListCurrentOrderDish).OfType<OrderDishModel>().GetNormalOrderDishesForTaKeAwayOrg().ToList()
				.ForEach(delegate(OrderDishModel item)
				{
					if (string.IsNullOrEmpty(item.DishfavNo))
					{
						if (string.IsNullOrEmpty(item.VchSpec))
						{
							// SingleOrDefault throws if two entries in AllDishes share the trimmed
							// dish number; when nothing matches, the item is skipped.
							DishModel dish = AllDishes.Where((DishModel d) => d.ChDishno.Trim().Equals(item.ChDishno.Trim())).SingleOrDefault();
							if (dish != null)
							{
								if (priceName == "NumPriceOrg1")
								{
									item.ChSpecialflag = item.RenbenorSpecFlag;
									item.NumPrice = item.NumPriceOrg;
								}
								if (priceName == "NumOutprice")
								{
									if (!"N".Equals(item.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
									{
										// The special flag is saved in RenbenorSpecFlag so the restore
										// path can put it back after it is forced to "N".
										item.RenbenorSpecFlag = item.ChSpecialflag;
										item.ChSpecialflag = "N";
									}
									// NumPriceOrg is overwritten with the current price, so two
									// "NumOutprice" calls without a restore in between replace the
									// first saved price.
									item.NumPriceOrg = item.NumPrice;
									// Falls back to NumPrice1 when the out price is zero:
									// NumOutprice 0 with NumPrice1 25 gives 25, while NumOutprice
									// 22 gives 22.
									item.NumPrice = ((!(dish.NumOutprice == 0m)) ? Convert.ToDecimal(dish.NumOutprice) : Convert.ToDecimal(dish.NumPrice1));
								}
							}
						}
						else
						{
							// The spec rows are fetched from the service once for each spec item
							// in the loop.
							IList<DishSpecModel> dishSpecModel = ServiceProxy.Create<IDishSpecService>().GetDishSpecs(item.ChDishno.Trim(), true);
							if (dishSpecModel != null && dishSpecModel.Count > 0)
							{
								// The trimmed spec name is compared with item.VchSpec as it
								// stands, and a null spec counts as empty.
								DishSpecModel dishSpec = dishSpecModel.Where((DishSpecModel x) => ((x.VchSpec == null) ? "" : x.VchSpec.Trim()).Equals(item.VchSpec)).SingleOrDefault();
								if (dishSpec != null)
								{
									if (priceName == "NumPriceOrg1")
									{
										item.ChSpecialflag = item.RenbenorSpecFlag;
										item.NumPrice = item.NumPriceOrg;
									}
									if (priceName == "NumOutprice")
									{
										if (!"N".Equals(item.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
										{
											item.RenbenorSpecFlag = item.ChSpecialflag;
											item.ChSpecialflag = "N";
										}
										item.NumPriceOrg = item.NumPrice;
										// The spec price is chosen in order: a nonzero
										// NumOutprice, then NumPrice1, then 0.00 when both are
										// missing.
										item.NumPrice = (dishSpec.NumOutprice.HasValue && dishSpec.NumOutprice.Value != 0m) ? Convert.ToDecimal(dishSpec.NumOutprice) : (dishSpec.NumPrice1.HasValue ? Convert.ToDecimal(dishSpec.NumPrice1) : 0.00m);
									}
								}
							}
						}
					}
				});
		}

		/// <summary>
		/// Encrypts str with the embedded key XML through the DllChecker of the library named by
		/// payType, compared in lower case. Any other payType returns an empty string.
		/// </summary>
		public string RsaEncryptStr(string payType, string str)
		{
			string realModulus = "<RSAKeyValue><Modulus>jwDTGTipWmpJFo30j9taGaM5Be799yfEc7DB/t9OEAqygAgkBJPrFx7Kidpygf/djaaBgYfkQz0qd3fzTkARIaUCaMvVDpsy367lecCZKa1oWMHLIX17ac3wRYQvArgiBXsg83ycyYhcW4e8sA+9RX6Adxkl0qWosrEK4l7lbpM=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
			string secrectTmp = string.Empty;
			string payTypeLower = payType.ToLower();
			if (!(payTypeLower == "dalrevo"))
			{
				if (payTypeLower == "obnenex")
				{
					secrectTmp = ObneNex.DllChecker.RsaEncryptStr(str, realModulus);
				}
			}
			else
			{
				secrectTmp = DalreVo.DllChecker.RsaEncryptStr(str, realModulus);
			}
			return secrectTmp;
		}

		/// <summary>
		/// Opens the cash drawer when one is configured, then prints the checkout bill PrintBillNum
		/// times. It returns without printing when the first table has no dishes or the printer
		/// fails to initialise. Only Order.Tables[0] is read.
		/// </summary>
		private void PosPrint(OrderMasterModel Order, CheckoutMasterModel _checkout)
		{
			SysSettingModel.CashierSettingModel cashierSet = SysSettingModel.CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
			DeviceSetting deviceSet = GSysParams.GetSysXmlParms("DeviceSetting");
			IList<OrderDishModel> listData = Order.Tables[0].OrderDishes;
			if (listData == null || listData.Count < 1)
			{
				return;
			}
			if (!GPosDevice.InitPrinter(false, false))
			{
				return;
			}
			GPosDevice._billSetting.PrintPaperWidth = AutoAppContext._autoSetting.PrintPaperWidth;
			// The drawer is handled only when a port other than "NONE" and a drawer command are
			// both set.
			if (!string.IsNullOrEmpty(deviceSet.DrawerPort) && !(deviceSet.DrawerPort == "NONE") && !string.IsNullOrEmpty(deviceSet.DrawerOrd))
			{
				// With NoOpenCash set, the drawer opens only when payments whose PayMode type is
				// "1" add up to a nonzero total; e.g. 50 and -50 sum to 0 and leave it shut.
				// Otherwise any payment whose mode has IsOpenMoneyBox "Y" opens it.
				if (cashierSet.NoOpenCash)
				{
					decimal totalPay = 0m;
					_checkout.Details.ToList().FindAll((CheckoutDetailModel x) => x.PayMode != null && x.PayMode.Type == "1")
						.ForEach(delegate(CheckoutDetailModel y)
						{
							totalPay += y.Payamount;
						});
					if (totalPay != 0m)
					{
						GPosDevice.OpenCash();
					}
				}
				else if (_checkout.Details.ToList().FindAll((CheckoutDetailModel x) => x.PayMode != null && x.PayMode.IsOpenMoneyBox == "Y").Count() > 0)
				{
					GPosDevice.OpenCash();
				}
			}
			OrderMasterModel orderCloned = null;
			List<OrderDishModel> orderDishesSplit = null;
			// The byte serialization round trip gives a deep copy, so clearing its dish list below
			// does not touch Order.
			orderCloned = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(SerializationHelper.SerializeObjectToBytes(Order));
			bool splitDishPrint = false;
			if (AutoAppContext._autoSetting.IsSplitDish_PosPrint == "1")
			{
				splitDishPrint = true;
				// A separate copy of the dishes is kept because orderCloned's list is emptied and
				// refilled for each dish.
				orderDishesSplit = SerializationHelper.DeserializeObjectFromBytes<List<OrderDishModel>>(SerializationHelper.SerializeObjectToBytes(Order.Tables[0].OrderDishes));
			}
			// The dish type name flag is set only in split mode.
			if (splitDishPrint && AutoAppContext._autoSetting.IsPrintDishTypeName_PosPrint == "1")
			{
				orderCloned.AutoOderPrintTypeName = true;
				if (AutoAppContext._autoSetting.IsBigFontPrintDishTypeName_PosPrint == "1")
				{
					GPosDevice._billSetting.TypeNameBigFont = true;
				}
				else
				{
					GPosDevice._billSetting.TypeNameBigFont = false;
				}
			}
			// In split mode each copy prints one bill per dish, so PrintBillNum 2 with 3 dishes
			// gives 6 prints, each holding a single dish.
			for (int i = 0; i < cashierSet.PrintBillNum; i++)
			{
				if (splitDishPrint)
				{
					List<OrderDishModel> orderDishesSplitItemList = orderDishesSplit;
					for (int j = 0; j < orderDishesSplitItemList.Count; j++)
					{
						orderCloned.Tables[0].OrderDishes.Clear();
						orderCloned.Tables[0].OrderDishes.Add(orderDishesSplitItemList[j]);
						GPosDevice.PrintData(orderCloned, _checkout, "结账单");
					}
				}
				else
				{
					GPosDevice.PrintData(orderCloned, _checkout, "结账单");
				}
			}
		}

		private void btnXJ_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Escape leaves the member pay panel when it is shown and otherwise acts as the back
		/// button. The key is consumed either way, and other keys go to the base handler.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				if (tlpMain.Controls.Contains(_ucMemberPay))
				{
					MemberPayExitAction(_ucMemberPay);
				}
				else
				{
					btnBack.PerformClick();
				}
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Returns true and sets memberNo only when the code starts with "695" and the lookup does
		/// not return "error". Every failure, exceptions included, shows a message box and returns
		/// false. A blank lookup result is still accepted and copied to memberNo.
		/// </summary>
		public bool InitVildMember(string ScanBarCode, ref string memberNo)
		{
			try
			{
				Logger.AutoOrderLog($"通过扫微餐厅3.0会员条码获取会员信息，条码：{ScanBarCode}");
				string code = ScanBarCode;
				if (string.IsNullOrEmpty(code))
				{
					MessageBoxEX.Show("扫码获取会员卡号失败，未获取到付款码！");
					return false;
				}
				string memberNoStr = string.Empty;
				if (code.Length >= 3 && code.Substring(0, 3) == "695")
				{
					memberNoStr = GetWebInfo_Wct3(ScanBarCode);
				}
				else
				{
					MessageBoxEX.Show("被扫付款码非微餐厅3.0会员付款码，请出示微餐厅3.0会员付款码！");
					return false;
				}
				if (!string.IsNullOrWhiteSpace(memberNoStr) && memberNoStr.ToLower() == "error")
				{
					MessageBoxEX.Show("扫码获取会员卡号失败，付款码无效或者过期，请在微会员上重新生成付款码进行扫码！");
					return false;
				}
				memberNo = memberNoStr;
			}
			catch (Exception ex)
			{
				MessageBoxEX.Show(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Looks up a member number for the scanned code online and returns it, or "error" on any
		/// failure. The "WSTest" value in HidePara.ini picks the test host ("true", which is also
		/// the default written when the file is missing) or the live host. The shop id comes from
		/// the server for the client's branch.
		/// </summary>
		public string GetWebInfo_Wct3(string ScanBarCode)
		{
			try
			{
				string WSTest = "true";
				string code = ScanBarCode;
				string shopID = string.Empty;
				string method = "POST";
				if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
				{
					IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
				}
				else
				{
					WSTest = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
				}
				ISystemInfoService sysClient = ServiceProxy.Create<ISystemInfoService>(ClientConfig.Current.ServerAddress);
				string url = string.Empty;
				string memberID = "";
				shopID = sysClient.GetWCT3ShopID(ClientConfig.Current.BranchNo, out memberID);
				if (WSTest.ToLower() == "true")
				{
					url = $"https://member-test.example/api/vip/MemberCard/{code}/{shopID.Trim()}";
				}
				else
				{
					url = $"http://member.example/wct3//api/vip/MemberCard/{code}/{shopID.Trim()}";
				}
				Logger.AutoOrderLog($"请求微餐厅3.0会员Url：{url}");
				// With method set to "Get", the request goes through
				// HttpClient.CreateGetHttpResponse and the reply is parsed as JSON below.
				method = "Get";
				string strData = "{'code':'" + code + "'}";
				Stream response = null;
				byte[] requestBytes = Encoding.Default.GetBytes(strData);
				HttpWebRequest WebReq = WebRequest.Create(string.Format(url)) as HttpWebRequest;
				WebReq.Method = method;
				WebReq.KeepAlive = true;
				if (method.ToUpper().Equals("POST"))
				{
					WebReq.Headers.Add("ContentLength", requestBytes.Length.ToString());
					WebReq.ContentType = "application/text";
					using (StreamWriter writer = new StreamWriter(WebReq.GetRequestStream()))
					{
						writer.Write(strData);
					}
					response = (WebReq.GetResponse() as HttpWebResponse).GetResponseStream();
				}
				else
				{
					response = HttpClient.CreateGetHttpResponse(url);
				}
				string retString = "";
				using (StreamReader stream = new StreamReader(response))
				{
					retString = stream.ReadToEnd();
				}
				Logger.Info("微餐厅请求线上返回结果：" + retString);
				// The reply may come back as a quoted string with escaped quotes. Removing
				// backslashes and one outer pair of quotes turns "{\"State\":true}" into
				// {"State":true}.
				retString = retString.Replace("\\", "");
				if (retString.StartsWith("\""))
				{
					retString = retString.Substring(1);
				}
				if (retString.EndsWith("\""))
				{
					retString = retString.Substring(0, retString.Length - 1);
				}
				if (method.ToUpper().Equals("POST"))
				{
					return retString;
				}
				VipMicorOnlineResponse result = Newtonsoft.Json.JsonConvert.DeserializeObject<VipMicorOnlineResponse>(retString);
				if (result == null)
				{
					return "error";
				}
				// A false State gives "error"; otherwise the trimmed Data is returned as the
				// member number.
				return result.State ? result.Data.Trim() : "error";
			}
			catch (Exception ex)
			{
				Logger.AutoOrderLog($"请求微餐厅3.0会员异常：{ex.ToString()}");
				return "error";
			}
		}

		/// <summary>
		/// Finds the single member bound to faceId in the owner branch. No match, several matches
		/// or an empty StateName each show a notice, clear and focus txtBarCode, and return null.
		/// Exceptions are logged and also return null.
		/// </summary>
		public VipMemberModel GetCardInfo(string faceId)
		{
			try
			{
				List<VipMemberModel> vips = _vipMember.GetMultMemberByFaceId(faceId, ClientConfig.Current.OwnerBranch.ChBranchno, true);
				if (vips == null || vips.Count <= 0)
				{
					MsgBox.Information("您尚未绑定人脸识别，找不到对应的会员卡！", "提示");
					txtBarCode.Text = "";
					txtBarCode.Focus();
					return null;
				}
				if (vips.Count > 1)
				{
					MsgBox.Information("您通过人脸识别绑定了多个会员，自助点餐不支持此类会员！", "提示");
					txtBarCode.Text = "";
					txtBarCode.Focus();
					return null;
				}
				if (vips[0].StateName == "")
				{
					MsgBox.Information("当前会员状态异常，请到前台收银处核对！", "提示");
					txtBarCode.Text = "";
					txtBarCode.Focus();
					return null;
				}
				Logger.LogFaceManager($"人脸识别查询结果：{vips[0].Memberno}--{vips[0].Member}");
				return vips[0];
			}
			catch (Exception ex)
			{
				Logger.LogFaceManager(ex.ToString());
				return null;
			}
		}
	}
}
