/*
 * Runs the self-order member payment screen. A scanned payment code is turned into a card number
 * by an HTTP lookup. The card is then checked against branch, daily-use, expiry and status rules
 * and kept in InputMember. InitSaleInfo builds a one-table order and checkout from
 * ListCurrentOrderDish, applies the member discount and works out the amount due. Electronic
 * ticket buttons either page through tickets or toggle one ticket while clearing the others on the
 * page, and the checkout figures are then refreshed. Checkout compares the shown balance with the
 * shown due amount and passes member, checkout and order to OnSubmitPay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.AutoOrder.UCControl;
using System.IO;
using System.Drawing;
using System.Net;
using System.Text;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Core;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Win.Controls;
using EVMETOR.Middleware;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware.Models;
using Newtonsoft.Json;
using EVMETOR.Core.Utils;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCMemberPay : UserControl
    {

        #region Method
        /// <summary>
        /// Shared click handler for every electronic ticket button, including the paging button.
        /// Tag holds the ticket model and Tag1 marks the paging button.
        /// </summary>
        private void btnDZQ_Click(object sender, EventArgs e)
        {
            try
            {
                var candyButton = (ButtonForPos)sender;
                var ticketModel = candyButton.Tag as VipMemberTicketModel;
                // A button whose Tag1 is "TurnPage" pages through tickets and selects nothing.
                // Every other button toggles the ticket in its Tag.
                if (candyButton.Tag1 != null && candyButton.Tag1.TryStr("").Equals("TurnPage"))
                {
                    // A click on the right half of the paging button moves forward and a click on
                    // the left half moves back. This relies on the click arriving as a
                    // MouseEventArgs.
                    if ((e as MouseEventArgs).Location.X > candyButton.Width / 2)
                    {
                        // Forward paging wraps around: with _pageDZQCount 3 and index 3, the next
                        // click goes to page 1.
                        if (this._pageDZQIndex == this._pageDZQCount)
                        {
                            this._pageDZQIndex = 1;
                        }
                        else
                        {
                            this._pageDZQIndex++;
                        }
                    }
                    else
                    {

                        // Backward paging does not wrap. On page 1 a left-half click returns at
                        // once, and the ticket grid is not reloaded.
                        if (this._pageDZQIndex <= 1) return;
                        this._pageDZQIndex--;
                    }
                    this.LoadElecItem(this._pageDZQIndex);
                }
                else
                {

                    // Tickets can only be used while the pay mode "WW" is present in AllPayModes.
                    // It is matched case-insensitively and stored in _dzqPaymode for later
                    // payment.
                    if (AllPayModes != null && AllPayModes.Count > 0)
                    {
                        this._dzqPaymode = AllPayModes.Where(p => p.Paymodeno.Equals("WW", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                        if (this._dzqPaymode == null)
                        {
                            MessageBoxEX.Show("收银方式【电子券】未开启，无法使用电子券！");
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEX.Show("收银方式缺失，无法使用电子券！");
                        return;
                    }

                    // Walks the btnTicket1..btnTicketN buttons on the current page. Each selected
                    // ticket other than the clicked one gets the unselected look again and is
                    // cleared in _memberTicketModelList, so at most one ticket on the page stays
                    // selected.
                    for (int i = 0; i < this._CurPageShowDZQCnt; i++)
                    {
                        var button = this.tlpElecItems.Controls["btnTicket" + (i + 1)] as ButtonForPos;
                        var btnDishTicketModel = button.Tag as VipMemberTicketModel;
                        if (ticketModel != null && btnDishTicketModel != null && btnDishTicketModel.TicketNo.Equals(ticketModel.TicketNo))
                        {
                            continue;
                        }
                        if (btnDishTicketModel.Selected)
                        {
                            button.BackgroundImage = EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
                            button.MyForeColor = Color.Red;
                            button.MyUpForeColor = Color.FromArgb(237, 132, 52);
                            var selItem = this._memberTicketModelList.Where(t => t.TicketNo == btnDishTicketModel.TicketNo).FirstOrDefault();
                            if (selItem != null)
                            {
                                selItem.Selected = false;
                            }
                        }

                    }
                    // The clicked ticket toggles, so a second click on the same ticket deselects
                    // it.
                    ticketModel.Selected = !ticketModel.Selected;

                    if (ticketModel.Selected)
                    {
                        candyButton.BackgroundImage = EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new1;
                        candyButton.MyForeColor = Color.White;
                        candyButton.MyUpForeColor = Color.White;
                        // The chosen ticket's amount becomes the pending ticket discount.
                        // Deselecting resets it to 0 and clears _CurSelectedTicketModel, so
                        // InitCheckoutInfo stops applying it.
                        this._dzqYHAmount = ticketModel.TicketAmount;
                        this._CurSelectedTicketModel = ticketModel;
                    }
                    else
                    {
                        candyButton.BackgroundImage = EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
                        candyButton.MyForeColor = Color.Red;
                        candyButton.MyUpForeColor = Color.FromArgb(237, 132, 52);
                        this._dzqYHAmount = 0;
                        this._CurSelectedTicketModel = null;
                    }
                    // The description and checkout totals are refreshed after the selection fields
                    // are set, so they see the new ticket discount.
                    showTicketDescription();
                    this.InitCheckoutInfo(false);
                    // Copies the new Selected flag into the matching entry of
                    // _memberTicketModelList, which is found by TicketNo.
                    var vipTicketModel = this._memberTicketModelList.Where(t => t.TicketNo == ticketModel.TicketNo).FirstOrDefault();
                    if (vipTicketModel != null)
                    {
                        vipTicketModel.Selected = ticketModel.Selected;
                    }

                }

            }
            catch (Exception ec)
            {
                // Any failure is only logged, so a click that throws leaves the selection as far
                // as it got.
                Logger.AutoOrderLog(string.Format("btnDZQ_Click异常：{0}", ec.ToString()));
            }
        }

        /// <summary>
        /// Submits the member payment only when the card balance covers the amount due.
        /// </summary>
        private void btnCheckout_Click(object sender, EventArgs e)
        {
            try
            {
                // The variable named due actually holds the card balance read from lblYE, and
                // payAmount holds the amount due from lblDue. For example, a balance of 50 against
                // a due of 60 shows the top-up message and stops.
                var due = lblYE.Text.TryDec();
                var payAmount = lblDue.Text.TryDec();
                if (due < payAmount)
                {
                    MessageBoxEX.Show("卡内余额不足，请先充值！");
                    return;
                }
                // Recomputes the checkout just before submitting, so _checkout.Due reflects the
                // current ticket selection.
                this.InitCheckoutInfo(false);
                if (OnSubmitPay != null)
                {
                    // OnSubmitPay receives the member, the recomputed due amount, the checkout,
                    // the order, the pay mode and the dish list, all from this control's state.
                    OnSubmitPay(this.InputMember, this._checkout.Due, this._checkout, this._currentOrder, this.VipPayMode, this.ListCurrentOrderDish);
                }
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("字段点餐微会员结账：{0}", ex.ToString()));
            }

        }


        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the member before raising OnExitClick, so a later payment has to look the
                // card up again.
                this.InputMember = null;
                OnExitClick(this);
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("自助点餐会员结算退出异常：{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 初始会员
        /// </summary>
        /// <returns>是否继续初始化后续逻辑</returns>
        public bool InitVildMember()
        {
            try
            {
                // The scanned code must start with the fixed three-character prefix checked below.
                // Any other code is rejected with a message and false.
                string strMemberNo = this.ScanBarCode;
                if (string.IsNullOrEmpty(strMemberNo))
                {
                    MessageBoxEX.Show("扫码获取会员卡号失败，未获取到付款码！");
                    return true;
                }
                string strReturnCardCode = string.Empty;
                if (strMemberNo.Length >= 3 && strMemberNo.Substring(0, 3) == "695")
                {
                    // The code is resolved to a card number online. GetWebInfo_Wct3 returns
                    // "error" for an invalid, expired or failed lookup.
                    strReturnCardCode = GetWebInfo_Wct3();
                }
                else
                {
                    MessageBoxEX.Show("被扫付款码非微餐厅3.0会员付款码，请出示微餐厅3.0会员付款码！");
                    return false;
                }

                //线上返回error说明付款码无效或者过期
                if (!string.IsNullOrWhiteSpace(strReturnCardCode) && strReturnCardCode.ToLower() == "error")
                {
                    MessageBoxEX.Show("扫码获取会员卡号失败，付款码无效或者过期，请在微会员上重新生成付款码进行扫码！");
                    return false;
                }
                // On success the card number returned by the online lookup replaces the scanned
                // code as MemberNo.
                MemberNo = strReturnCardCode;
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and reported as false, so initialisation stops.
                MessageBoxEX.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 通过动态码微餐厅[3.0]获取卡信息
        /// </summary>
        public string GetWebInfo_Wct3()
        {
            // Returns the trimmed card number from the online response, or "error" when the
            // response has State false, cannot be parsed, or the request throws.
            try
            {
                string isTest = "true";//默认为测试接口
                string strMemberPower = this.ScanBarCode;//动态二维码
                string strCustom = string.Empty;//门店号
                string strMethod = "POST";
                #region 添加获取接口地址判断
                // If the hidden parameter file is missing, it is created with WSTest=true and
                // isTest keeps its default "true". Otherwise the stored value is read, with "true"
                // as the fallback.
                if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
                {
                    IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                }
                else
                {
                    isTest = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                }
                #endregion
                var sysService = ServiceProxy.Create<ISystemInfoService>(ClientConfig.Current.ServerAddress);
                string requestAddress = string.Empty;
                string wctWebmsg = "";
                // The shop id sent in the request path comes from the server for this branch. It
                // is trimmed before use.
                strCustom = sysService.GetWCT3ShopID(ClientConfig.Current.BranchNo, out wctWebmsg);
                //动态码
                if (isTest.ToLower() == "true")
                {
                    requestAddress = string.Format("https://wct3.vendor-cloud.example/api/vip/MemberCard/{0}/{1}", strMemberPower, strCustom.Trim());
                }
                else
                {
                    requestAddress = string.Format("http://cy.vendor.example/wct3//api/vip/MemberCard/{0}/{1}", strMemberPower, strCustom.Trim());
                }
                //卡号
                strMethod = "Get";
                string strParam = "{'code':'" + strMemberPower + "'}";
                Stream stream = null;
                byte[] postData = Encoding.Default.GetBytes(strParam);
                var request1 = WebRequest.Create(string.Format(requestAddress)) as HttpWebRequest;
                request1.Method = strMethod;
                request1.KeepAlive = true;
                if (strMethod.ToUpper().Equals("POST"))
                {
                    request1.Headers.Add("ContentLength", postData.Length.ToString());
                    request1.ContentType = "application/text";
                    using (StreamWriter sw = new StreamWriter(request1.GetRequestStream()))
                    {
                        sw.Write(strParam);
                    }
                    stream = (request1.GetResponse() as HttpWebResponse).GetResponseStream();
                }
                else
                {
                    stream = HttpClient.CreateGetHttpResponse(requestAddress);
                }

                string jsonStr = "";
                using (StreamReader sr = new StreamReader(stream))
                {
                    jsonStr = sr.ReadToEnd();
                }
                Logger.LogCheckout("微餐厅请求线上返回结果：" + jsonStr);
                // Unwraps a response that arrives as a quoted, escaped string. Every backslash is
                // removed, then one leading and one trailing quote. For example,
                // "{\"State\":true}" becomes {"State":true}.
                jsonStr = jsonStr.Replace("\\", "");
                if (jsonStr.StartsWith("\""))
                {
                    jsonStr = jsonStr.Substring(1);
                }

                if (jsonStr.EndsWith("\""))
                {
                    jsonStr = jsonStr.Substring(0, jsonStr.Length - 1);
                }
                //如果为POST操作则返回会员卡号，不进行json对象赋值
                if (strMethod.ToUpper().Equals("POST"))
                {
                    return jsonStr;
                }
                else {
                    // The unwrapped text is read as a VipMicorOnlineResponse. State false or a
                    // null result yields "error", and a null Data throws and is caught as "error".
                    VipMicorOnlineResponse result = JsonConvert.DeserializeObject<VipMicorOnlineResponse>(jsonStr);
                    if (result != null)
                    {
                        if (!result.State)
                        {
                            return "error";
                        }
                        return result.Data.Trim();
                    }
                    else {
                        return "error";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogCheckout("微餐厅获取卡信息异常：" + ex.ToString());
                return "error";
            }

        }

        /// <summary>
        /// Looks up the card and, if it passes every check, stores it in InputMember. On any
        /// failure InputMember is not set, or is set back to null.
        /// </summary>
        public void GetCardInfo(string memberNo)
        {

            try
            {
                // GetVipMember returns null for no match or a failure, and that case gets the "not
                // found" message.
                var model = this.GetVipMember(memberNo);
                if (model == null)
                {
                    MessageBoxEX.Show("输入的会员编号或卡号不存在，请重新输入！");
                    return;
                }
                // A record with an empty StateName ends the lookup silently, leaving InputMember
                // untouched.
                if (model.StateName == "")
                {
                    return;
                }
                if (!model.IsTrueUse)
                {
                    MessageBoxEX.Show("您的卡类型不允许在该门店使用，请重新输入！");
                    return;
                }
                // Card types whose MType.Attribute is "1" are refused for self-service payment.
                if (model.MType.Attribute.Equals("1"))
                {
                    MessageBoxEX.Show("您的卡类型为优惠卡，不可用于自助收银！");
                    return;
                }
                // InputMember has to be set before ValidateInputMember, which reads it. The member
                // is cleared again if validation fails.
                this.InputMember = model;
                if (!ValidateInputMember())
                {
                    this.InputMember = null;
                }
            }
            catch (Exception ex)
            {
                this.InputMember = null;
                Logger.AutoOrderLog(string.Format("GetCardInfo异常：{0}", ex.ToString()));
            }
        }


        /// <summary>
        /// Finds members matching the filter in this branch. When several match, all their numbers
        /// are logged and the first one is used.
        /// </summary>
        protected VipMemberModel GetVipMember(string filter)
        {
            try
            {
                List<VipMemberModel> multMember = this._vipMember.GetMultMember(filter, ClientConfig.Current.BranchNo, true, false);
                if (multMember != null && multMember.Count > 0)
                {
                    if (multMember.Count > 1)
                    {
                        string memberNos = "";
                        multMember.ForEach(m =>
                        {
                            memberNos += m.Memberno + ",";
                        });
                        Logger.WriteWCT3Log($"【Auto】GetVipMember：会员号【{filter}】匹配到多个会员【{memberNos}】。");

                    }
                    // A DayUsedNum of 0 means no daily limit. Otherwise the card is blocked once
                    // today's uses reach the limit. With a limit of 3, three uses already today
                    // block a fourth.
                    var dayUsed = this._vipMember.GetMemberDayUsedNum(multMember[0].Memberno);
                    if (multMember[0].MType.DayUsedNum <= dayUsed && multMember[0].MType.DayUsedNum != 0)
                    {
                        MessageBoxEX.Show("会员卡[" + multMember[0].Memberno + "]今日消费次数已达上限!!\n");
                        // When the daily limit is reached, a new empty model is returned rather
                        // than null, so the caller does not show the "not found" message as well.
                        return new VipMemberModel();
                    }
                    return multMember[0];
                }
                // Returns null when nothing matches or when the lookup throws.
                return null;

            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("GetVipMember执行异常，异常信息：{0}", ex.ToString()));
                return null;
            }
        }

        /// <summary>
        /// Returns true only when the card may be used in this branch, has not expired, has State
        /// "1" and has Cardflag "Y" or "O" (any letter case). On failure it shows a message.
        /// </summary>
        private bool ValidateInputMember()
        {
            try
            {
                var services = ServiceProxy.Create<IVipMemberType>(ClientConfig.Current.ServerAddress);
                // For card types with Area "1", the branch must appear in the type's use range
                // with Flag "1". Other types are checked by the server via CurrentMemberIsCanUse.
                if (this.InputMember.MType.Area.Trim() == "1")
                {
                    if (services.GetMemberTypeUseRange(this.InputMember.MType.Typeno.Trim())
                            .ToList().Find(r => r.Flag == "1" && r.Branchno.Equals(ClientConfig.Current.BranchNo)) == null)
                    {
                        MessageBoxEX.Show("当前会员不能用于本门店!");
                        return false;
                    }
                }
                else
                {
                    if (!services.CurrentMemberIsCanUse(this.InputMember.MType, ClientConfig.Current.BranchNo))
                    {
                        MessageBoxEX.Show("当前会员不能用于本门店!");
                        return false;
                    }
                }
                bool couldBeUse = this.InputMember.State == "1" && ("Y".Equals(this.InputMember.Cardflag, StringComparison.CurrentCultureIgnoreCase) ||
                                        "O".Equals(this.InputMember.Cardflag, StringComparison.CurrentCultureIgnoreCase));

                // Expiry is compared by date only, so a card whose limit date is today is still
                // accepted. A card with no limit date never expires here.
                if (this.InputMember.dt_Limit.HasValue)
                {
                    if (this.InputMember.dt_Limit.Value.Date < System.DateTime.Now.Date)
                    {
                        MessageBoxEX.Show("会员卡[" + this.InputMember.Memberno + "]的有效期是:" + this.InputMember.dt_Limit.Value.ToString("yyyy-MM-dd") + ",已过期!");
                        return false;
                    }
                }

                // For an unusable card, State "2", "3" or "4" gets a status-specific message.
                // Otherwise a Cardflag other than "Y" or "O" gets the "card not issued" message.
                if (!couldBeUse)
                {
                    bool couldShow = true;
                    switch (this.InputMember.State)
                    {
                        case ("2"):
                            MessageBoxEX.Show(string.Format("当前会员[{0}]状态[{1}]不可用！", this.InputMember.Memberno, "止付"));
                            couldShow = false;
                            break;
                        case ("3"):
                            MessageBoxEX.Show(string.Format("当前会员[{0}]状态[{1}]不可用！", this.InputMember.Memberno, "挂失"));
                            couldShow = false;
                            break;
                        case ("4"):
                            MessageBoxEX.Show(string.Format("当前会员[{0}]状态[{1}]不可用！", this.InputMember.Memberno, "作废"));
                            couldShow = false;
                            break;

                    }
                    if (couldShow && !"Y".Equals(this.InputMember.Cardflag, StringComparison.CurrentCultureIgnoreCase) && !"O".Equals(this.InputMember.Cardflag, StringComparison.CurrentCultureIgnoreCase))
                    {
                        MessageBoxEX.Show(string.Format("当前会员[{0}]未发卡！", this.InputMember.Memberno));
                        couldShow = false;
                    }
                }
                return couldBeUse;
            }
            catch (Exception ex)
            {
                MessageBoxEX.Show(string.Format("当前会员[{0}]验证失败！", this.InputMember.Memberno));
                Logger.AutoOrderLog(string.Format("ValidateInputMember异常：{0}", ex.ToString()));
                return false;
            }
        }


        /// <summary>
        /// Builds a fresh order and checkout for the current dishes and member. Later totals and
        /// OnSubmitPay use the amounts computed here.
        /// </summary>
        private void InitSaleInfo()
        {
            try
            {
                var orders = this.ListCurrentOrderDish;

                // The cashier settings for this POS are loaded first, because Calcuate needs them
                // further down.
                _cashSetting = SysSettingModel.CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
                this._currentOrder = new OrderMasterModel()
                {
                    OperDate = DateTime.Now,
                    OperID = this._oper.VchOperID
                };
                this._checkout = new CheckoutMasterModel
                {
                    OperID = this._oper.VchOperID,
                    DtOperdate = DateTime.Now,
                    Discount = 0,
                    Present = 0,
                    PayDiscount = 0,
                    State = "Y",
                    Computer = AutoOrderConfig.Current.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    Gift = 0,
                    Giftflag = "N",
                    Upflag = "N",
                    DtDate = ClientConfig.Current.CurrentSettime
                };
                _checkout.VipMember = this.InputMember;
                this._checkout.MemberNo = this.InputMember != null ? this.InputMember.Memberno : "";

                this._payModeService = ServiceProxy.Create<IPayModeService>();
                this._orderMasterService = ServiceProxy.Create<IOrderMasterService>();
                var osList = orders;
                // All dishes go on one table. Its cost adds (NumNum - NumBack) * NumPrice +
                // NumPriceAdd for each dish, so 2 ordered, 0 returned, price 10 and add-on 1 give
                // 21.
                this._currentOrder.Tables.Add(new OrderTableModel()
                {
                    OperID = this._oper.VchOperID,
                    DtOperdate = DateTime.Now,
                    Upflag = "N",
                    State = "1",
                    OrderDishes = osList,
                    Cost = osList.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd)
                });
                // The table number and name are set to "Q000", with one person, because self-order
                // checkouts have no real table.
                this._currentOrder.Tables[0].TableNo = "Q000";
                this._currentOrder.Tables[0].TableName = "Q000";
                this._currentOrder.Tables[0].Person = 1;
                bool isWMAdditionalSelected = false;
                // The member discount is applied to the order and checkout before Calcuate, so the
                // calculated totals include it.
                this.YHInit(isWMAdditionalSelected, this._checkout, this._currentOrder);
                this._checkout.Calcuate(this._currentOrder, this._cashSetting, "02");

                // Due is the cost minus present, discount, wipe and allowance. For example, cost
                // 100 with discount 10 and the rest 0 gives a due of 90, and the invoice amount is
                // set to the same 90.
                this._checkout.Due = this._checkout.Cost - this._checkout.Present
                    - this._checkout.Discount - this._checkout.Wipe
                    - this._checkout.Allowance;
                this._checkout.Invoice = this._checkout.Due;

                CommonService commonService = new CommonService();
                string num = string.Empty;
                num = commonService.GenerateNewNum(SheetType.Checkout, "yyMMdd", "", 4, null);
                num = num.Substring(1, num.Length - 1);
            }
            catch (Exception ex)
            {
                // A failure is only logged, so _checkout and _currentOrder may be left partly
                // built.
                Logger.AutoOrderLog(string.Format("InitSaleInfo异常：{0}", ex.ToString()));

            }
        }

        /// <summary>
        /// Applies the member discount through CalcMemberDiscount. Errors are logged and swallowed,
        /// so InitSaleInfo goes on with undiscounted figures.
        /// </summary>
        private void YHInit(bool isWMAdditionalSelected, CheckoutMasterModel checkoutMaster, OrderMasterModel curOrder)
        {
            try
            {
                CalcMemberDiscount(checkoutMaster, curOrder);
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("YHInit异常：{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Applies the nearest marketing discount project to each discountable dish in every table
        /// of curOrder. It changes the dishes in place and marks the checkout discount type as "B".
        /// </summary>
        private void InitUseMarketingDisProject(CheckoutMasterModel checkoutMaster, OrderMasterModel curOrder)
        {
            DiscountProjectModel SelectedProjectDiscount;


            try
            {
                // Nothing is applied without a current operator, who is recorded as the
                // authoriser, or when no project is found.
                if (this._oper == null) return;
                var projectService = ServiceProxy.Create<IDiscountProjectService>();
                SelectedProjectDiscount = projectService.GetNearestMarketingDisProject();
                if (SelectedProjectDiscount == null) return;
                foreach (var table in curOrder.Tables)
                {

                    table.OrderDishes.GetDiscountProOrderDishes().ToList().ForEach(d =>
                    {
                        // Among the project details whose TypeNo matches the dish type, the one
                        // with the highest Discount value is used. For example, matching details
                        // of 90 and 85 give 90.
                        var dis = SelectedProjectDiscount.Details.OrderByDescending(detail => detail.Discount).Where(detail => detail.TypeNo.Trim().Equals(d.Dish.ChTypeno.Trim())).FirstOrDefault();
                        if (dis != null)
                        {
                            checkoutMaster.DiscountType = "B";
                            // When the project's Dishflag is true, only dishes whose own
                            // ChDiscount is true are changed, and the project name gets the
                            // discount value appended. Otherwise every matched dish is changed and
                            // keeps the plain project name.
                            if (SelectedProjectDiscount.Dishflag.IsTrue())
                            {
                                if (d.Dish.ChDiscount.IsTrue())
                                {
                                    // Dishes whose ChSuitflag is not true have their price reset
                                    // to NumPriceOrg1 before the discount is set.
                                    if (!d.ChSuitflag.IsTrue())
                                    {
                                        d.NumPrice = d.NumPriceOrg1.TryDec();
                                    }
                                    d.IntDiscount = dis.Discount;
                                    d.ChSpecialflagM = "N";
                                    d.vch_reason = string.Empty;
                                    d.vch_impower = this._oper.VchOperID;
                                    d.ProjectName = SelectedProjectDiscount.ProjectName + dis.Discount.ToString();
                                    if (d.Logs == null)
                                    {
                                        d.Logs = new List<OrderDishLogModel>();
                                    }
                                    // Existing logs are cleared, so each changed dish ends with
                                    // exactly one ChangeDiscount log naming the project.
                                    d.Logs.Clear();
                                    d.Logs.Add(new OrderDishLogModel()
                                    {
                                        OrderDishId = d.UUID,
                                        Operdate = DateTime.Now,
                                        OperID = this._oper.VchOperID,
                                        Upflag = "N",
                                        Memo = "折扣方案:" + SelectedProjectDiscount.ProjectName,
                                        Impower = this._oper.VchOperID,
                                        Reason = string.Empty,
                                        Type = ((int)OrderDishLogType.ChangeDiscount).ToString()
                                    });
                                }
                            }
                            else
                            {
                                // This branch repeats the per-dish update for projects whose
                                // Dishflag is not true, without checking the dish's ChDiscount.
                                if (!d.ChSuitflag.IsTrue())
                                {
                                    d.NumPrice = d.NumPriceOrg1.TryDec();
                                }
                                d.IntDiscount = dis.Discount;
                                d.ChSpecialflagM = "N";
                                d.vch_reason = string.Empty;
                                d.vch_impower = this._oper.VchOperID;
                                d.ProjectName = SelectedProjectDiscount.ProjectName;
                                if (d.Logs == null)
                                {
                                    d.Logs = new List<OrderDishLogModel>();
                                }
                                d.Logs.Clear();
                                d.Logs.Add(new OrderDishLogModel()
                                {
                                    OrderDishId = d.UUID,
                                    Operdate = DateTime.Now,
                                    OperID = this._oper.VchOperID,
                                    Upflag = "N",
                                    Memo = "折扣方案:" + SelectedProjectDiscount.ProjectName,
                                    Impower = this._oper.VchOperID,
                                    Reason = string.Empty,
                                    Type = ((int)OrderDishLogType.ChangeDiscount).ToString()
                                });
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, so dishes changed before the error keep their new discount.
                Logger.AutoOrderLog("全场折扣异常：" + ex.ToString());
            }


        }
        #endregion

    }
}
