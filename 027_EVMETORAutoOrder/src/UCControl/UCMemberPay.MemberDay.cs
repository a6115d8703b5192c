/*
 * Decides whether today is a configured member day, strips member pricing from an order's dishes,
 * shows the selected coupon's description and disposes designer components for the member payment
 * control. verifyMemberDay reads only the passed type model and the system clock.
 * ClearMemberDiscount3 edits the dish models of the passed order in place. showTicketDescription
 * reads the control's selected ticket field and toggles two controls, and failures there or in the
 * pricing method are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using Newtonsoft.Json;
using EVMETOR.Middleware;

namespace EVMETOR.AutoOrder.UCControl
{
    /// 卡券支付页
    public partial class UCMemberPay : UserControl
    {
        /// <summary>
        /// Returns true only when OpenMD is "Y" and today matches: type "W" checks WeekMD by
        /// weekday, type "M" checks MonthMD by day of month, and any other type gives false.
        /// </summary>
        public bool verifyMemberDay(PlusMemberTypeModel m)
        {
            if (m.OpenMD!="Y")
            {
                return false;
            }
            if (m.MemberDayType=="W")
            {
                string weekmd = m.WeekMD;

                int d = Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"));
                // DayOfWeek counts from Sunday as 0, so this remaps to Monday 0 through Sunday 6:
                // Wednesday (3) reads WeekMD character 2, and Sunday reads character 6.
                if(d == 0)
                {
                    d = 6;
                }
                else
                {
                    d--;
                }

                if (weekmd.Substring(d, 1) == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (m.MemberDayType == "M")
            {
                string monthmd = m.MonthMD;
                // The day of the month without its leading zero, so "05" becomes 5, must equal
                // one whole number in MonthMD, split on its non-digit characters.
                int d = Convert.ToInt16(DateTime.Now.ToString("dd"));
                // For example, MonthMD "1,15,30" on the 15th splits on ',' into "1", "15" and "30"
                // and matches "15"; a padded "05" also matches the 5th because leading zeros are
                // trimmed.
                if (monthmd.Split(monthmd.Where(c => !char.IsDigit(c)).Distinct().ToArray()).Any(s => s.Length > 0 && s.TrimStart('0') == d.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            return false;
        }
        /// <summary>
        /// 清除菜品折扣，为了拿到正常价格
        /// </summary>
        public void ClearMemberDiscount3(OrderMasterModel Order)
        {
            try
            {
                var listDetail = new List<OrderDishModel>();
                // Gathers member-priced dishes from every table; the dish objects themselves are
                // edited below, so the changes land on the order.
                Order.Tables.ToList().ForEach(x =>
                {
                    listDetail.AddRange(x.OrderDishes.ToList().FindAll(d => d.IfMemberPrice));
                });


                listDetail.ForEach(d =>
                {
                    d.IntDiscount = 100;
                    d.ChSpecialflagM = "N";
                    // The flag is restored from RenbenorSpecFlag before the price branches read
                    // it.
                    d.ChSpecialflag = d.RenbenorSpecFlag;
                    if (!d.ChSuitflag.IsTrue())
                    {
                        if (d.ChSpecialflag == "Y")
                        {
                            d.NumPrice = d.NumPriceOrg;
                        }
                        else
                        {
                            // When NumPriceOrg1 is set it replaces both the current and the
                            // original price, so the later steps treat it as the original.
                            d.NumPrice = d.NumPriceOrg1.HasValue ? Convert.ToDecimal(d.NumPriceOrg1) : d.NumPriceOrg;
                            d.NumPriceOrg = d.NumPrice;
                        }
                    }
                    // This also runs for suit dishes, and it runs after the branch above, so it
                    // halves the possibly updated NumPriceOrg: an original of 40 with NumPriceOrg1
                    // 36 gives NumPrice 18.
                    if (d.ChSpecialflag == "H")
                    {
                        d.NumPrice = d.NumPriceOrg * 0.5.TryDec();
                    }
                });
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and dishes handled before the failure
                // keep their changes.
                Logger.AutoOrderLog(string.Format("自助点餐清除会员折扣ClearMemberDiscount3异常:{0}", ex.ToString()));
            }
        }
        /// <summary>
        /// 会员礼券说明备注信息显示区域
        /// </summary>
        private void showTicketDescription()
        {
            try
            {
                if (this._CurSelectedTicketModel != null && !string.IsNullOrWhiteSpace(this._CurSelectedTicketModel.TicketDescription))
                {
                    lblDescription.Visible = true;
                    txtDescription.Visible = true;
                    txtDescription.Text = this._CurSelectedTicketModel.TicketDescription.Trim();
                }
                else
                {
                    lblDescription.Visible = false;
                    txtDescription.Visible = false;
                    txtDescription.Text = "";
                }
            }
            catch (Exception ex)
            {
                // On error the description area is hidden and cleared, as when there is no
                // description.
                Logger.Error(ex, true);
                lblDescription.Visible = false;
                txtDescription.Visible = false;
                txtDescription.Text = "";
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
