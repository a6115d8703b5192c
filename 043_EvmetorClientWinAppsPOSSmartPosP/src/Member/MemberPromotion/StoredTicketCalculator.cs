using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.MemberPromotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberPromotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberPromotion.SavingGiftQuery;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.SmallSaving.SavingGiftData;
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion
{
    /// <summary>
    /// 储值购券：会员按售价购买的储值套餐（赠送金额、积分、礼券）。Every ticket the member may buy
    /// now is left in memberData.Tag as a List&lt;MemberApplyData&lt;StoredTicketData&gt;&gt;, cheapest
    /// first; the cashier picks one, so nothing is written to RechargeData.
    /// </summary>
    public class StoredTicketCalculator
    {
        private List<StoredTicketData> m_regularList = new List<StoredTicketData>();
        private DateTime m_refreshTime = DateTime.Parse("1990-01-01");
        private readonly StoredTicketDao m_storedTicketDao = new StoredTicketDao();

        public SQLResult<decimal> Calculate(MemberData memberData, MemberParameter _referParameters)
        {
            SQLResult<decimal> result = new SQLResult<decimal>();
            try
            {
                memberData.Tag = new List<MemberApplyData<StoredTicketData>>();
                SQLResult<bool> refreshResult = RefreshRegulars(memberData);
                if (!string.IsNullOrEmpty(refreshResult.ErrMessage))
                {
                    result.ErrMessage = refreshResult.ErrMessage;
                    return result;
                }
                foreach (StoredTicketData regular in m_regularList)
                {
                    Calculate_Regular(memberData, regular, _referParameters);
                }
                memberData.Tag = (memberData.Tag as List<MemberApplyData<StoredTicketData>>).OrderBy(f => f.SavingAmount).ThenByDescending(f => f.RewardAmount).ToList();
            }
            catch (Exception ex)
            {
                result.ErrMessage = "储值购券计算出错:" + ex.Message + "\r\n详细信息:" + ex.StackTrace;
            }
            return result;
        }

        private SQLResult<bool> RefreshRegulars(MemberData memberData)
        {
            SQLResult<bool> result = new SQLResult<bool>()
            {
                Data = true
            };
            if ((DateTime.Now - m_refreshTime).TotalSeconds <= 10)
            {
                return result;
            }
            StoredTicketQuery storedTicketQuery = new StoredTicketQuery();
            storedTicketQuery.TenantId = memberData.TenantId;
            SQLResult<List<StoredTicketData>> regularsResult = m_storedTicketDao.Select(storedTicketQuery);
            if (!string.IsNullOrEmpty(regularsResult.ErrMessage))
            {
                result.ErrMessage = regularsResult.ErrMessage;
                result.Data = false;
            }
            else
            {
                m_regularList = regularsResult.Data;
                m_refreshTime = DateTime.Now;
            }
            return result;
        }

        private void Calculate_Regular(MemberData memberData, StoredTicketData _regular, MemberParameter _referParameters)
        {
            if (!ValidateTime(_regular))
            {
                return;
            }
            // A MemberCategoryId below 1 means the ticket is for every member type.
            if (memberData.MemberTypeId != _regular.MemberCategoryId && _regular.MemberCategoryId > 0)
            {
                return;
            }
            MemberApplyData<StoredTicketData> applyResult = new MemberApplyData<StoredTicketData>();
            applyResult.ReguarData = _regular;
            applyResult.Source = "StoredTicket";
            // The member pays the ticket's price and receives its gift money, score and coupons.
            applyResult.SavingAmount = _regular.Price;
            applyResult.RewardAmount = _regular.GiftMoney;
            applyResult.RewardScore = _regular.GiftScore;
            if (!string.IsNullOrEmpty(_regular.GiftCoupon))
            {
                var coupons = JsonConvert.DeserializeObject<List<GiftCoupon>>(_regular.GiftCoupon);
                _regular.GiftCouponStr = string.Join(",", coupons.Select(f => $"{f.CouponName}({f.CouponNum}张)"));
                _regular.GiftCouponShortStr = $"券{coupons.Select(f => f.CouponNum).Sum()}张";
            }
            applyResult.RewardCoupon = _regular.GiftCoupon;
            applyResult.RewardCouponStr = _regular.GiftCouponStr;
            applyResult.RewardCouponShortStr = _regular.GiftCouponShortStr;
            (memberData.Tag as List<MemberApplyData<StoredTicketData>>).Add(applyResult);
        }

        /// <summary>
        /// 验证时间是否同时满足：日期；周
        /// </summary>
        private bool ValidateTime(StoredTicketData _regular)
        {
            bool result = true;
            DateTime saleTime = DateTime.Now;
            if (!string.IsNullOrEmpty(_regular.BeginDate))
            {
                result = result && saleTime >= DateTime.Parse(_regular.BeginDate);
            }
            if (!string.IsNullOrEmpty(_regular.EndDate))
            {
                result = result && saleTime <= DateTime.Parse(_regular.EndDate);
            }
            short _week = _regular.Week;
            return result && (_week == -1 || ValidateWeek(_week));
        }

        private bool ValidateWeek(int _week)
        {
            WeekEnum nowWeek = (WeekEnum)(byte)(1 << (int)DateTime.Now.DayOfWeek);
            WeekEnum week = (WeekEnum)(byte)_week;
            if (week == WeekEnum.SUN_TO_SAT)
            {
                return true;
            }
            return (week & nowWeek) == nowWeek;
        }
    }
}
