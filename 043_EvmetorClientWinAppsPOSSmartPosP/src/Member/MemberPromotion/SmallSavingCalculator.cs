/*
 * Works out the stored-value top-up bonus for a member recharge. Calculate reloads the promotion
 * list from SmallSavingDao at most every ten seconds and keeps it in m_regularList across calls.
 * It then tests every promotion against the current date and the member type. For each one that
 * passes, it resets the recharge reward fields and appends a computed MemberApplyData to
 * memberData.Tag. Only the last entry in that list is copied into memberData.RechargeData. Any
 * exception, including a date string that DateTime.Parse rejects, ends in ErrMessage instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.MemberPromotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.SmallSaving.SmallSavingData;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion
{
    public class SmallSavingCalculator
    {
        public SmallSavingCalculator()
        {

        }

        private List<SmallSavingData> m_regularList = new List<SmallSavingData>();
        /// <summary>
        /// Starts far in the past, so the first Calculate always loads the list.
        /// </summary>
        private DateTime m_refreshTime = DateTime.Parse("1990-01-01");

        private readonly SmallSavingDao m_smallsavingDao = new SmallSavingDao();


        /// <summary>
        /// Tag is replaced with a new list on every call, so results from an earlier call are
        /// dropped. The returned Data is never set; callers read the outcome from
        /// memberData.RechargeData and check only ErrMessage.
        /// </summary>
        public SQLResult<decimal> Calculate(MemberData memberData, MemberParameter _referParameters)
        {
            SQLResult<decimal> result = new SQLResult<decimal>();
            try
            {
                //创建促销的记录
                memberData.Tag = new List<MemberApplyData<SmallSavingData>>();

                SQLResult<bool> refreshResult = RefreshRegulars(memberData);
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
                result.ErrMessage = "促销计算出错:" + ex.Message + "\r\n详细信息:" + ex.StackTrace;
            }
            return result;
        }

        /// <summary>
        /// 只获取会员的促销方案，不计算促销
        /// </summary>
        /// <returns></returns>
        private SQLResult<bool> RefreshRegulars(MemberData memberData)
        {
            SQLResult<bool> result = new SQLResult<bool>
            {
                Data = true
            };

            // The cache is shared by all members, so within the window a list loaded for one
            // TenantId is reused for another.
            if ((DateTime.Now - m_refreshTime).TotalSeconds <= 10)
            {
                //10秒内不重新下载促销方案
                return result;
            }

            RegularQuery query = new RegularQuery { TenantId = memberData.TenantId };


            SQLResult<List<SmallSavingData>> selectResult = m_smallsavingDao.Select(query);
            // On a failed load the previous list and refresh time are kept, so the next call
            // retries, and the error is passed back to the caller.
            if (!string.IsNullOrEmpty(selectResult.ErrMessage))
            {
                result.ErrMessage = selectResult.ErrMessage;
                result.Data = false;
            }
            else
            {
                m_regularList = selectResult.Data;
                m_refreshTime = DateTime.Now;
            }
            return result;
        }

        /// <summary>
        /// 计算整单活动
        /// </summary>
        /// <returns></returns>
        private void Calculate_Default(MemberData memberData, MemberParameter _referParameters)
        {
            // Every promotion is evaluated in list order, and a later match overwrites the reward
            // fields set by an earlier one.
            foreach (SmallSavingData regular in m_regularList)
            {
                Calculate_Regular(memberData, regular, _referParameters);
            }
        }

        /// <summary>
        /// 计算某个活动
        /// </summary>
        /// <returns></returns>
        private void Calculate_Regular(MemberData memberData, SmallSavingData _regular, MemberParameter _referParameters)
        {
            Calculate_Regular_Rate(memberData, _regular, _referParameters);

        }

        /// <summary>
        /// 计算某个活动-----满额促销
        /// </summary>
        /// <returns></returns>
        private void Calculate_Regular_Rate(MemberData memberData, SmallSavingData _regular, MemberParameter _referParameters)
        {
            //验证时间
            if (!ValidateTime(memberData, _regular, _referParameters))
            {
                return;
            }

            //会员等级
            if (!VaildateMemberEnable(memberData, _regular, _referParameters))
            {
                return;
            }

            // Runs only after both checks pass. When no promotion matches, RechargeData keeps
            // whatever reward values it already had.
            ClearSaleItemRegular(memberData);

            //创建赠送记录
            MemberApplyData<SmallSavingData> regularResult = new MemberApplyData<SmallSavingData>();
            regularResult.ReguarData = _regular;
            regularResult.Source = "SmallSaving";
            // Worked example: RealAmount 95 with FloatRate 10 gives AddAmount 9.5, for a total of
            // 104.5.
            regularResult.AddAmount = memberData.RechargeData.RealAmount * _regular.FloatRate / 100;
            // If the total is at or below MinimumAmount, the top-up is raised to reach it exactly.
            // With MinimumAmount 200, AddAmount becomes 105 and SavingAmount becomes 200.
            if (memberData.RechargeData.RealAmount + regularResult.AddAmount <= _regular.MinimumAmount)
            {
                regularResult.AddAmount = _regular.MinimumAmount - memberData.RechargeData.RealAmount;
            }
            else
            {
                // Otherwise the total is rounded up to the next multiple of 10. With MinimumAmount
                // 100, 104.5 becomes 110, so AddAmount is 15.
                regularResult.AddAmount = Math.Ceiling((memberData.RechargeData.RealAmount + regularResult.AddAmount) / 10) * 10 - memberData.RechargeData.RealAmount;
            }
            regularResult.SavingAmount = memberData.RechargeData.RealAmount + regularResult.AddAmount;
            // The reward is GiftRate percent of the saving amount. For example, 110 with GiftRate
            // 5 gives 5.5.
            regularResult.RewardAmount = (memberData.RechargeData.RealAmount + regularResult.AddAmount) * _regular.GiftRate / 100;

            //促销计算记录List
            (memberData.Tag as List<MemberApplyData<SmallSavingData>>).Add(regularResult);
        }

        private void SetDiscountInformation_Order(MemberData memberData)
        {
            List<MemberApplyData<SmallSavingData>> applyList = memberData.Tag as List<MemberApplyData<SmallSavingData>>;
            if (applyList != null && applyList.Count > 0)
            {
                // Only the last matching promotion is applied, which agrees with the overwrite
                // order in Calculate_Default.
                MemberApplyData<SmallSavingData> result = applyList.Last();

                SetDiscountInformation_SaleItem(memberData, result);
            }
        }

        private void SetDiscountInformation_SaleItem(MemberData memberData, MemberApplyData<SmallSavingData> _applyResult)
        {
            // SavingAmount is computed but not copied here; only the reward, the top-up and
            // GiftRate reach RechargeData.
            memberData.RechargeData.RewardAmount = _applyResult.RewardAmount;
            memberData.RechargeData.AddAmount = _applyResult.AddAmount;
            memberData.RechargeData.GiftRate = _applyResult.ReguarData.GiftRate;
        }

        #region 验证条图

        /// <summary>
        /// 验证时间
        /// </summary>
        /// <param name="memberData">会员数据</param>
        /// <param name="_regular">促销方案数据</param>
        /// <returns></returns>
        private bool ValidateTime(MemberData memberData, SmallSavingData _regular, MemberParameter _referParameters)
        {
            if (_regular == null)
            {
                return false;
            }

            bool isDate = true;

            DateTime nowDate = DateTime.Now;

            // An empty BeginDate or EndDate leaves that side open. The comparison uses the full
            // current time, so an EndDate given with no time part ends at its midnight.
            if (!string.IsNullOrEmpty(_regular.BeginDate))
            {
                isDate = isDate && nowDate >= DateTime.Parse(_regular.BeginDate);
            }
            if (!string.IsNullOrEmpty(_regular.EndDate))
            {
                isDate = isDate && nowDate <= DateTime.Parse(_regular.EndDate);
            }

            bool filter = true;

            return isDate && filter;
        }

        /// <summary>
        /// 验证会员条件
        /// </summary>
        /// <param name="memberData"></param>
        /// <param name="_regular"></param>
        /// <returns></returns>
        private bool VaildateMemberEnable(MemberData memberData, SmallSavingData _regular, MemberParameter _referParameters)
        {
            bool result = false;

            // MemberCategoryId below 1 matches any member type. A null RechargeData fails the
            // check before the other conditions are evaluated.
            result = memberData.RechargeData != null
                && (memberData.MemberTypeId == _regular.MemberCategoryId || _regular.MemberCategoryId < 1)// 旧数据有空的情况，现对空的记录更新默认1
                && ValidateMemberTime(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _regular, _referParameters);

            return result;
        }

        private bool ValidateMemberTime(string _dateTime, SmallSavingData _regular, MemberParameter _referParameters)
        {
            if (_regular == null)
            {
                return false;
            }

            bool isDate = true;

            // Uses today's date at midnight, so unlike ValidateTime, an EndDate of today passes
            // for the whole day.
            DateTime vNow = DateTime.Parse(_dateTime).Date;


            if (!string.IsNullOrEmpty(_regular.BeginDate))
            {
                isDate = isDate && vNow >= DateTime.Parse(_regular.BeginDate);
            }
            if (!string.IsNullOrEmpty(_regular.EndDate))
            {
                isDate = isDate && vNow <= DateTime.Parse(_regular.EndDate);
            }

            bool filter = true;

            return isDate && filter;
        }

        /// <summary>
        /// 验证数量是否满足
        /// </summary>
        /// <param name="_saleItem"></param>
        private bool VaildateQuatity(SaleItemData _saleItem)
        {
            SellOffProxy selloffProxy = new SellOffProxy();
            // Any error from the sale status lookup gives false.
            SQLResult<SaleState> saleStatusRet = selloffProxy.SelectSaleStatus(_saleItem.ItemData, 2, false);
            if (!(string.IsNullOrEmpty(saleStatusRet.ErrMessage)))   //不成功，返回
            {
                return false;
            }

            bool isNormalState = false;
            SaleState saleStatus = saleStatusRet.Data; //促销判断以商品列表里面的限购数为准
            // Returns true only when the state is neither Fresh nor normal.
            if (saleStatus == SaleState.Fresh || saleStatus == SaleState.normal)
            {
                isNormalState = false;
            }
            else
            {
                isNormalState = true;

            }

            return isNormalState;
        }

        /// <summary>
        /// 判断本周是否在规则包含的周里面
        /// </summary>
        /// <param name="_week"></param>
        /// <returns></returns>
        private bool ValidateWeek(int _week)
        {
            DateTime now = DateTime.Now;
            // DayOfWeek runs from Sunday as 0 to Saturday as 6, so nowWeek is a single bit from 1
            // to 64. For example, Wednesday is 3, giving 8.
            WeekEnum nowWeek = (WeekEnum)(1 << (int)now.DayOfWeek);
            // The cast to byte keeps only the low eight bits of _week.
            WeekEnum _weekEnum = (WeekEnum)(byte)_week;
            if (_weekEnum == WeekEnum.ALL)
            {
                return true;
            }

            // True when today's bit is set in the rule's mask, or when the mask equals
            // WeekEnum.ALL.
            WeekEnum result = _weekEnum & nowWeek;
            return result == nowWeek ? true : false;
        }

        private void ClearSaleItemRegular(MemberData memberData)
        {
            if (memberData.RechargeData == null)
            {
                // Creates an empty recharge record so that the reward assignments that follow have
                // a target.
                memberData.RechargeData = new StoredValueData();
            }

            //清除整单赠送优惠
            memberData.RechargeData.RewardAmount = 0;
            memberData.RechargeData.RewardScore = 0;
        }

        private string FormatTime(string oritime)
        {
            string result = "000000";
            if (string.IsNullOrEmpty(oritime) || oritime.Trim() != "0")
            {
                return result;

            }
            // Removes dashes and colons. A result of four or fewer characters gets "00" appended,
            // then the text is left-padded with zeros and cut to its last six characters.
            result = oritime.Replace("-", "").Replace(":", "").Trim();
            if (result.Length <= 4)
            {
                result = result + "00";
            }
            result = "000000" + result;
            result = result.Substring(result.Length - 6);
            return result;
        }

        #endregion
    }
}
