/*
 * Works out the top-up gifts a member earns on a recharge. It loads the tenant's saving-gift rules
 * through SavingGiftDao and keeps them for ten seconds. Each rule is checked against the current
 * date, weekday, member type and recharge amount, and every rule that passes adds one
 * MemberApplyData to memberData.Tag. Calculate then ranks these by reward money and then score,
 * and copies the best into memberData.RechargeData. GetDepositPresent runs the same checks in
 * rule-only mode and leaves the entries in Tag without copying a winner. The cached rules and
 * refresh time are instance state shared by every call on the same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.MemberPromotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.SmallSaving.SavingGiftData;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberPromotion;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion
{
    public class SavingGiftCalculator
    {
        /// <summary>
        /// Cached rules used by every calculation; a successful load replaces the whole list, and a
        /// failed load leaves it as it was.
        /// </summary>
        private List<SavingGiftData> m_regularList = new List<SavingGiftData>();
        /// <summary>
        /// Time of the last successful load. Starting far in the past makes the first call always
        /// query the DAO.
        /// </summary>
        private DateTime m_refreshTime = DateTime.Parse("1990-01-01");
        private readonly SavingGiftDao m_savingGiftDao = new SavingGiftDao();


        /// <summary>
        /// Full calculation: resets the candidate list, refreshes the rules, evaluates each rule,
        /// then applies the highest-ranked candidate to RechargeData. Data in the returned result
        /// is never assigned, so callers read the outcome from memberData, and a non-empty
        /// ErrMessage signals failure.
        /// </summary>
        public SQLResult<decimal> Calculate(MemberData memberData, MemberParameter _referParameters)
        {
            SQLResult<decimal> result = new SQLResult<decimal>();
            try
            {
                // Rule evaluation casts Tag to this list type and appends to it, so Tag must be
                // replaced before Calculate_Default runs. Replacing it also drops candidates left
                // by an earlier call.
                memberData.Tag = new List<MemberApplyData<SavingGiftData>>();
                SQLResult<bool> refreshResult = RefreshRegulars(memberData);
                // A failed load stops here, before any rule is checked, so RechargeData keeps its
                // previous reward values.
                if (!string.IsNullOrEmpty(refreshResult.ErrMessage))
                {
                    result.ErrMessage = refreshResult.ErrMessage;
                    return result;
                }
                Calculate_Default(memberData, _referParameters);
                SetDiscountInformation_Order(memberData);
            }
            catch (Exception ex)
            {
                // Any exception from evaluation, such as a malformed date string in a rule, ends
                // the whole calculation. Its message and stack trace are returned in ErrMessage.
                result.ErrMessage = "促销计算出错:" + ex.Message + "\r\n详细信息:" + ex.StackTrace;
            }
            return result;
        }

        /// <summary>
        /// 获取充值档案，但不计算金额
        /// </summary>
        public SQLResult<decimal> GetDepositPresent(MemberData memberData, MemberParameter _referParameters)
        {
            // Unlike Calculate, this method never sorts the candidates or copies any of them into
            // RechargeData.
            SQLResult<decimal> result = new SQLResult<decimal>();
            try
            {
                memberData.Tag = new List<MemberApplyData<SavingGiftData>>();
                // The refresh result is not checked here, so a failed load falls back to whatever
                // list was cached before, which may still be empty.
                RefreshRegulars(memberData);
                // Rule-only mode is set on the caller's parameter object and is not reset
                // afterwards. Any later call made with the same object also runs in rule-only
                // mode.
                _referParameters.onlyRule = true;
                Calculate_Default(memberData, _referParameters);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "获取充值档案出错:" + ex.Message + "\r\n详细信息:" + ex.StackTrace;
            }
            return result;
        }

        private SQLResult<bool> RefreshRegulars(MemberData memberData)
        {
            SQLResult<bool> result = new SQLResult<bool>()
            {
                Data= true
            };
            // A call within ten seconds of the last successful load reuses the cached list,
            // whatever tenant memberData carries, and reports success.
            if ((DateTime.Now - m_refreshTime).TotalSeconds <= 10)
            {
                return result;
            }
            RegularQuery regularQuery = new RegularQuery();
            regularQuery.TenantId = memberData.TenantId;
            SQLResult<List<SavingGiftData>> regularsResult = m_savingGiftDao.Select(regularQuery);
            if (!string.IsNullOrEmpty(regularsResult.ErrMessage))
            {
                result.ErrMessage = regularsResult.ErrMessage;
                result.Data = false;
            }
            else
            {
                m_regularList = regularsResult.Data;
                // The timestamp moves only on success, so after a failed load the next call
                // queries the DAO again.
                m_refreshTime = DateTime.Now;
            }
            return result;
        }

        #region 默认优惠计算
        private void Calculate_Default(MemberData memberData, MemberParameter _referParameters)
        {
            // Every rule that passes its checks adds its own candidate. Picking one happens later,
            // in SetDiscountInformation_Order.
            foreach (SavingGiftData regular in m_regularList)
            {
                Calculate_Regular(memberData, regular, _referParameters);
            }
        }
        #endregion

        #region 满赠计算
        private void Calculate_Regular(MemberData memberData, SavingGiftData _regular, MemberParameter _referParameters)
        {
            // Rules whose GiftType is neither Amount nor Rate add no candidate.
            switch (_regular.GiftType)
            {
                case GiftType.Amount:
                    Calculate_Regular_Amount(memberData, _regular, _referParameters);
                    break;
                case GiftType.Rate:
                    Calculate_Regular_Rate(memberData, _regular, _referParameters);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fixed-gift rule: money, score and coupon counts are each multiplied by how many whole
        /// times the recharge covers the rule's threshold, unless the rule disables multiples.
        /// </summary>
        private void Calculate_Regular_Amount(MemberData memberData, SavingGiftData _regular, MemberParameter _referParameters)
        {
            if (!ValidateTime(memberData, _regular, _referParameters))
            {
                return;
            }
            if (!VaildateMemberEnable(memberData, _regular, _referParameters))
            {
                return;
            }
            // Zeroes the reward amount and score on RechargeData for each passing rule. Calculate
            // later overwrites them with the winning candidate.
            this.ClearSaleItemRegular(memberData);
            int multiple = 1;
            if (_regular.SavingAmount > 0)
            {
                // The cast truncates the quotient. For example, a RealAmount of 250 against a
                // SavingAmount of 100 gives 2.5, which becomes 2. VaildateMemberEnable has already
                // required RealAmount to be at least SavingAmount outside rule-only mode, so the
                // result is at least 1 there.
                multiple = (int)(memberData.RechargeData.RealAmount / _regular.SavingAmount);
            }
            decimal savingAmount = memberData.RechargeData.RealAmount;
            if (_referParameters.onlyRule)
            {
                // Rule-only mode reports the rule's own threshold and a single multiple instead of
                // the member's actual amount.
                savingAmount = _regular.SavingAmount;
                multiple = 1;
            }
            else if (_regular.IsMultiple == 0)
            {
                multiple = 1;
            }
            MemberApplyData<SavingGiftData> applyResult = new MemberApplyData<SavingGiftData>();
            applyResult.ReguarData = _regular;
            applyResult.Source = "SavingGift";
            applyResult.SavingAmount = savingAmount;
            applyResult.RewardAmount = _regular.GiftMoney * multiple;
            applyResult.RewardScore = _regular.GiftScore * multiple;
            applyResult.RewardCoupon = _regular.GiftCoupon;
            applyResult.RewardCouponStr = _regular.GiftCouponStr;
            applyResult.RewardCouponShortStr = _regular.GiftCouponShortStr;
            //礼券列表，要处理一下数量，乘以数量
            if (!string.IsNullOrEmpty(_regular.GiftCoupon))
            {
                // Coupon counts are rebuilt only when they change or when rule-only mode needs the
                // display strings. The scaled JSON and strings replace the rule's own values on
                // the result only, so the cached rule keeps its configured counts.
                if (multiple > 1 || _referParameters.onlyRule)
                {
                    var coupons = JsonConvert.DeserializeObject<List<GiftCoupon>>(_regular.GiftCoupon);
                    foreach (var f in coupons)
                    {
                        // Scales each coupon's count. For example, a count of 2 with a multiple of
                        // 3 becomes 6, and the short string then shows the total across all
                        // coupons.
                        f.CouponNum = f.CouponNum * multiple;
                    }
                    applyResult.RewardCoupon = JsonConvert.SerializeObject(coupons);
                    applyResult.RewardCouponStr = string.Join(",", coupons.Select(f => $"{f.CouponName}({f.CouponNum}张)"));
                    applyResult.RewardCouponShortStr = $"券{coupons.Select(f => f.CouponNum).Sum()}张";
                }
            }
            (memberData.Tag as List<MemberApplyData<SavingGiftData>>).Add(applyResult);
        }

        /// <summary>
        /// Percentage rule: the money reward is a share of the saving amount, while score and
        /// coupon counts still scale with the multiple, as in Calculate_Regular_Amount.
        /// </summary>
        private void Calculate_Regular_Rate(MemberData memberData, SavingGiftData _regular, MemberParameter _referParameters)
        {
            if (!ValidateTime(memberData, _regular, _referParameters))
            {
                return;
            }
            if (!VaildateMemberEnable(memberData, _regular, _referParameters))
            {
                return;
            }
            this.ClearSaleItemRegular(memberData);
            int multiple = 1;
            if (_regular.SavingAmount > 0)
            {
                multiple = (int)(memberData.RechargeData.RealAmount / _regular.SavingAmount);
            }
            decimal savingAmount = memberData.RechargeData.RealAmount;
            if (_referParameters.onlyRule)
            {
                savingAmount = _regular.SavingAmount;
                multiple = 1;
            }
            else if (_regular.IsMultiple == 0)
            {
                multiple = 1;
            }
            MemberApplyData<SavingGiftData> applyResult = new MemberApplyData<SavingGiftData>();
            applyResult.ReguarData = _regular;
            applyResult.Source = "SavingGift";
            applyResult.SavingAmount = savingAmount;
            applyResult.RewardCoupon = _regular.GiftCoupon;
            applyResult.RewardCouponStr = _regular.GiftCouponStr;
            applyResult.RewardCouponShortStr = _regular.GiftCouponShortStr;
            //礼券列表，要处理一下数量，乘以数量
            if (!string.IsNullOrEmpty(_regular.GiftCoupon))
            {
                if (multiple > 1 || _referParameters.onlyRule)
                {
                    var coupons = JsonConvert.DeserializeObject<List<GiftCoupon>>(_regular.GiftCoupon);
                    foreach (var f in coupons)
                    {
                        f.CouponNum = f.CouponNum * multiple;
                    }
                    applyResult.RewardCoupon = JsonConvert.SerializeObject(coupons);
                    applyResult.RewardCouponStr = string.Join(",", coupons.Select(f => $"{f.CouponName}({f.CouponNum}张)"));
                    applyResult.RewardCouponShortStr = $"券{coupons.Select(f => f.CouponNum).Sum()}张";
                }
            }
            // The money reward is savingAmount times GiftMoney divided by 100. It is not
            // multiplied by multiple, because it already grows with savingAmount. In rule-only
            // mode savingAmount is the rule's threshold, so the figure shows the reward at that
            // threshold.
            applyResult.RewardAmount = savingAmount * (_regular.GiftMoney/100);
            applyResult.RewardScore = _regular.GiftScore * multiple;
            (memberData.Tag as List<MemberApplyData<SavingGiftData>>).Add(applyResult);
        }
        #endregion
        #region 设置优惠结果


        private void SetDiscountInformation_Order(MemberData memberData)
        {
            List<MemberApplyData<SavingGiftData>> applyResults = memberData.Tag as List<MemberApplyData<SavingGiftData>>;
            if (applyResults != null && applyResults.Count > 0)
            {
                // Candidates are ranked by money reward, with score breaking ties, and the ranked
                // list is written back to Tag. LINQ ordering is stable, so exact ties keep the
                // order in which the rules were loaded.
                memberData.Tag = applyResults = applyResults.OrderByDescending(f => f.RewardAmount).ThenByDescending(v => v.RewardScore).ToList();
                MemberApplyData<SavingGiftData> applyResult = applyResults.First();
                SetDiscountInformation_SaleItem(memberData, applyResult);
            }
        }

        private void SetDiscountInformation_SaleItem(MemberData memberData, MemberApplyData<SavingGiftData> _applyResult)
        {
            // Only the amount, score and coupon JSON are copied. The readable coupon strings stay
            // on the entries in Tag.
            memberData.RechargeData.RewardAmount = _applyResult.RewardAmount;
            memberData.RechargeData.RewardScore = _applyResult.RewardScore;
            memberData.RechargeData.RewardCoupon = _applyResult.RewardCoupon;
        }
        #endregion

        #region 条件验证
        /// <summary>
        /// 验证促销时间是否同时满足：日期；周
        /// </summary>
        /// <returns>true 符合；false 不符合</returns>
        private bool ValidateTime(MemberData memberData, SavingGiftData _regular, MemberParameter _referParameters)
        {
            // Checks the rule's date range against the full current date and time, then its
            // weekday mask. An empty BeginDate or EndDate means that side is open, and a Week of
            // -1 means any day.
            if (_regular == null)
            {
                return false;
            }
            bool result = true;
            DateTime saleTime = DateTime.Now;
            if (!string.IsNullOrEmpty(_regular.BeginDate))
            {
                // DateTime.Parse reads the configured text using the current culture. Unparsable
                // text throws, and the exception ends the whole calculation in the caller's catch
                // block.
                result = result && saleTime >= DateTime.Parse(_regular.BeginDate);
            }
            if (!string.IsNullOrEmpty(_regular.EndDate))
            {
                result = result && saleTime <= DateTime.Parse(_regular.EndDate);
            }
            bool result1 = true;
            short _week = _regular.Week;
            bool week = _week == -1 || ValidateWeek(_week);
            return result && result1 && week;
        }

        private bool VaildateMemberEnable(MemberData memberData, SavingGiftData _regular, MemberParameter _referParameters)
        {
            bool isEnable = false;
            // A null RechargeData rejects every rule, so the candidate list stays empty.
            isEnable = memberData.RechargeData != null;
            if (isEnable)
            {
                // A MemberCategoryId below 1 makes the rule apply to every member type.
                isEnable = memberData.MemberTypeId == _regular.MemberCategoryId || _regular.MemberCategoryId < 1;//会员是否符合条件
            }
            if (isEnable)
            {
                // Runs the date check again, this time on today's date at midnight. The rule must
                // pass both this check and ValidateTime.
                isEnable = this.ValidateMemberTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _regular, _referParameters);
            }
            //充值满额
            if (isEnable && !_referParameters.onlyRule)
            {
                // The amount threshold is skipped in rule-only mode, so rules are listed whatever
                // the member has recharged.
                isEnable = memberData.RechargeData.RealAmount >= _regular.SavingAmount;
            }
            return isEnable;
        }

        private bool ValidateMemberTime(string _dateTime, SavingGiftData _regular, MemberParameter _referParameters)
        {
            if (_regular == null)
            {
                return false;
            }
            bool result = true;
            // Formats the current time, parses it back and keeps only the date. A BeginDate with a
            // time later than midnight therefore fails here for the whole of that day, while an
            // EndDate later on the current day still passes.
            DateTime saleTime = DateTime.Parse(_dateTime).Date;
            if (!string.IsNullOrEmpty(_regular.BeginDate))
            {
                result = result && saleTime >= DateTime.Parse(_regular.BeginDate);
            }
            if (!string.IsNullOrEmpty(_regular.EndDate))
            {
                result = result && saleTime <= DateTime.Parse(_regular.EndDate);
            }
            bool result1 = true;
            short _week = _regular.Week;
            bool week = _week == -1 || ValidateWeek(_week);
            return result && result1 && week;
        }

        /// <summary>
        /// Asks SellOffProxy for the item's sale status. A lookup error, or a status of Default or
        /// Stock, gives false, and any other status gives true.
        /// </summary>
        private bool VaildateQuatity(SaleItemData _saleItem)
        {
            SellOffProxy proxy = new SellOffProxy();
            var SQLResult = proxy.SelectSaleStatus(_saleItem.ItemData, 2, false);
            if (!string.IsNullOrEmpty(SQLResult.ErrMessage))
            {
                return false;
            }
            bool vaild = false;
            SaleState saleStatus = SQLResult.Data;
            switch (saleStatus)
            {
                case SaleState.Default:
                case SaleState.Stock:
                    vaild = false;
                    break;
                default:
                    vaild = true;
                    break;
            }
            return vaild;
        }

        private bool ValidateWeek(int _week)
        {
            DateTime now = DateTime.Now;
            // Turns today into a one-bit mask from DayOfWeek, with Sunday as bit value 1, Monday
            // as 2 and so on up to Saturday as 64.
            WeekEnum nowWeek = (WeekEnum)(byte)(1 << (int)now.DayOfWeek);
            WeekEnum week = (WeekEnum)(byte)_week;
            if (week == WeekEnum.SUN_TO_SAT)
            {
                return true;
            }
            // Every day in the mask is allowed. For example, a mask of 3 allows Sunday and Monday:
            // on a Monday, 3 & 2 equals 2, so the rule passes.
            return (week & nowWeek) == nowWeek;
        }

        #endregion


        #region Private Function
        /// <summary>
        /// Creates RechargeData if it is missing, then resets only the reward amount and score.
        /// RewardCoupon keeps its earlier value until a winner is applied.
        /// </summary>
        private void ClearSaleItemRegular(MemberData memberData)
        {
            if (memberData.RechargeData == null)
            {
                memberData.RechargeData = new SmartPosPro.LocalMode.Member.StoredValue.StoredValueData();
            }
            memberData.RechargeData.RewardAmount = 0;
            memberData.RechargeData.RewardScore = 0;
        }

        private string FormatTime(string oritime)
        {
            string time = "000000";
            if (string.IsNullOrEmpty(oritime) || oritime.Trim() != "0")
            {
                return time;
            }
            // Strips dash and colon separators, appends "00" when four or fewer characters remain,
            // then left-pads with zeros and keeps the last six characters.
            time = oritime.Replace("-", "").Replace(":", "").Trim();
            if (time.Length <= 4)
            {
                time += "00";
            }
            time = "000000" + time;
            time = time.Substring(time.Length - 6);
            return time;
        }
        #endregion
    }
}
