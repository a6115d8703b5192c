/*
 * Runs the top-up gift and small stored-value calculators for a member and turns their matching
 * rules into one uniform list of MemberApplyData<string>. Each calculation gets a fresh
 * MemberParameter stamped with the current local date and time. The code then reads the rule list
 * back out of memberData.Tag, so every read must follow its own calculator call, and Tag is shared
 * between the two calculators. GetMemberApplyDataList chooses which calculators to run from a mode
 * string. The private helpers log calculator errors and carry on, and the ConvertToMemberApplyData
 * overloads flatten each entry, dropping those without a rule name.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.SmallSaving.SmallSavingData;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.SmallSaving.SavingGiftData;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberPromotion;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberCoupon;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Member.MemberPromotion
{
    /// <summary>
    /// Static and without fields, so calls need no order beyond the calculate-then-read-Tag pairing
    /// inside each method.
    /// </summary>
    public class MemberCalculateFace
    {
        /// <summary>
        /// 计算充值赠送规则
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        public static SQLResult<decimal> CalculateSavingGift(MemberData memberData)
        {
            MemberParameter smp = new MemberParameter();
            // Date and time are formatted from the local clock as yyyy-MM-dd and HH:mm:ss strings;
            // onlyRule is left false.
            smp.WorkDate = System.DateTime.Now.ToString("yyyy-MM-dd");
            smp.WorkTime = DateTime.Now.ToString("HH:mm:ss");
            SavingGiftCalculator calculator = new SavingGiftCalculator();
            // The calculator's SQLResult is returned unchanged; callers that want the rule list
            // read memberData.Tag afterwards.
            return calculator.Calculate(memberData, smp);
        }
        /// <summary>
        /// 计算小额储值规则
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        public static SQLResult<decimal> CalculateSmallSaving(MemberData memberData)
        {
            MemberParameter smp = new MemberParameter();
            smp.WorkDate = System.DateTime.Now.ToString("yyyy-MM-dd");
            smp.WorkTime = DateTime.Now.ToString("HH:mm:ss");
            // Same parameter setup as CalculateSavingGift, passed to the small stored-value
            // calculator instead.
            SmallSavingCalculator calculator = new SmallSavingCalculator();
            return calculator.Calculate(memberData, smp);
        }

        /// <summary>
        /// 获得计算的结果集
        /// </summary>
        /// <param name="memberData"></param>
        /// <param name="savingGiftMode">会员计算类型</param>
        /// <returns></returns>
        public static SQLResult<List<MemberApplyData<string>>> GetMemberApplyDataList(MemberData memberData, string savingGiftMode = "")
        {
            SQLResult<List<MemberApplyData<string>>> result = new SQLResult<List<MemberApplyData<string>>>();
            result.Data = new List<MemberApplyData<string>>();
            // A null or empty mode falls back to SavingGiftMode read from a new
            // MemberSettingProxy; a non-empty argument overrides the setting.
            if (string.IsNullOrEmpty(savingGiftMode))
                savingGiftMode = new MemberSettingProxy().SavingGiftMode;
            try
            {
                // Matching is exact and case-sensitive. Any other value, including a null setting,
                // leaves Data as an empty list with no error. For "all", the small-saving list is
                // converted before the top-up calculator runs, so each helper reads memberData.Tag
                // right after its own calculation.
                switch (savingGiftMode)
                {
                    case "all":
                        result.Data.AddRange(GetMemberApplyDataList_SmallSaving(memberData));
                        result.Data.AddRange(GetMemberApplyDataList_SavingGift(memberData));
                        break;
                    case "savinggift":
                        result.Data.AddRange(GetMemberApplyDataList_SavingGift(memberData));
                        break;
                    case "smallsaving":
                        result.Data.AddRange(GetMemberApplyDataList_SmallSaving(memberData));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // This catches any exception, including the one a null memberData raises in each
                // of the three modes, and reports it through ErrMessage. Data keeps whatever
                // entries were added before the exception.
                result.ErrMessage = String.Format("获取充值赠送规则异常:{0}", e.Message);
            }
            return result;
        }
        /// <summary>
        /// 仅限充值赠送的规则
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        public static SQLResult<List<MemberApplyData<string>>> GetMemberApplyDataListSavingGift(MemberData memberData)
        {
            SQLResult<List<MemberApplyData<string>>> result = new SQLResult<List<MemberApplyData<string>>>();
            result.Data = new List<MemberApplyData<string>>();
            // Unlike the private top-up helper, this calls Calculate rather than
            // GetDepositPresent, stops on the calculator's error instead of logging it, and
            // applies no recharge-amount filter.
            SQLResult<decimal> sqlresult = CalculateSavingGift(memberData);
            if (!string.IsNullOrEmpty(sqlresult.ErrMessage))
            {
                result.ErrMessage = sqlresult.ErrMessage;
                return result;
            }
            // If Tag is null or is not this list type, the cast gives null, and the converter
            // turns that into an empty list.
            List<MemberApplyData<SavingGiftData>> datas = memberData.Tag as List<MemberApplyData<SavingGiftData>>;
            result.Data.AddRange(ConvertToMemberApplyDataList(datas));
            return result;
        }

        #region 会员消费类型
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        private static List<MemberApplyData<string>> GetMemberApplyDataList_SavingGift(MemberData memberData)
        {
            // Returns null rather than an empty list for a null member; every other path returns a
            // list.
            if (memberData == null)
                return null;
            MemberParameter smp = new MemberParameter();
            smp.WorkDate = System.DateTime.Now.ToString("yyyy-MM-dd");
            smp.WorkTime = DateTime.Now.ToString("HH:mm:ss");
            SavingGiftCalculator calculator = new SavingGiftCalculator();
            SQLResult<decimal> sqlResult = calculator.GetDepositPresent(memberData, smp);
            // An error is only logged; the method still reads and converts whatever list
            // memberData.Tag holds.
            if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("获取充值赠送中的规则错误:{0}", sqlResult.ErrMessage), GLogEnum.LogGOS);
            }
            List<MemberApplyData<SavingGiftData>> datas = memberData.Tag as List<MemberApplyData<SavingGiftData>>;
            // Walks backwards so that RemoveAt does not shift entries not yet visited. A null list
            // gives a start index of -1, so the loop is skipped.
            for (int i = (datas?.Count ?? 0) - 1; i >= 0; i--)
            {
                // Drops rules whose top-up threshold plus money reward is below the real recharge
                // amount. For example, SavingAmount 100 and RewardAmount 20 give 120, so a
                // RealAmount of 150 removes the rule, while a RealAmount of 120 keeps it because
                // the test is strict. The removal changes the list stored in memberData.Tag
                // itself.
                if (datas[i].SavingAmount + datas[i].RewardAmount < memberData.RechargeData.RealAmount)
                {
                    datas.RemoveAt(i);
                }
            }
            return ConvertToMemberApplyDataList(datas);
        }
        /// <summary>
        /// 获取储值赠送的结果集
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        private static List<MemberApplyData<string>> GetMemberApplyDataList_SmallSaving(MemberData memberData)
        {
            SQLResult<decimal> sqlResult = CalculateSmallSaving(memberData);
            // Errors are logged but not passed on, so GetMemberApplyDataList sees no error, only
            // the entries found in Tag.
            if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("获取小额储值中的规则错误:{0}", sqlResult.ErrMessage), GLogEnum.LogGOS);
            }
            List<MemberApplyData<SmallSavingData>> datas = memberData.Tag as List<MemberApplyData<SmallSavingData>>;
            return ConvertToMemberApplyDataList(datas);
        }
        #endregion

        /// <summary>
        /// 转换结果
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        private static List<MemberApplyData<string>> ConvertToMemberApplyDataList(List<MemberApplyData<SavingGiftData>> datas)
        {
            List<MemberApplyData<string>> results = new List<MemberApplyData<string>>();
            // A null or empty input gives an empty list, never null; entries the single-item
            // conversion rejects are left out.
            if (datas != null && datas.Count > 0)
            {
                MemberApplyData<string> tempSmallSavingData = null;
                foreach (MemberApplyData<SavingGiftData> data in datas)
                {
                    tempSmallSavingData = ConvertToMemberApplyData(data);
                    if (tempSmallSavingData != null)
                        results.Add(tempSmallSavingData);
                }
            }
            return results;
        }
        /// <summary>
        /// 转换结果
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static MemberApplyData<string> ConvertToMemberApplyData(MemberApplyData<SavingGiftData> data)
        {
            // An entry whose rule is null or has an empty Name yields null, which the list
            // converter filters out.
            if (string.IsNullOrEmpty(data.ReguarData?.Name))
                return null;
            // ConsumeAmount and RemainAmount are not copied and stay zero. RewardCouponStr goes
            // through its getter, so an empty description arrives as the placeholder.
            return new MemberApplyData<string>
            {
                AddAmount = data.AddAmount,
                ReguarData = data.ReguarData.Name,
                RewardAmount = data.RewardAmount,
                RewardCoupon = data.RewardCoupon,
                RewardCouponStr = data.RewardCouponStr,
                RewardCouponShortStr = data.RewardCouponShortStr,
                RewardScore = data.RewardScore,
                SavingAmount = data.SavingAmount,
                Source = data.Source,
                #region 

                ProId = data.ReguarData.SavingGiftId,
                ProName = data.ReguarData.Name,
                ProSavingAmount = data.ReguarData.SavingAmount,
                ProIsMultiple = data.ReguarData.IsMultiple,
                ProGiftType = data.ReguarData.GiftType,
                ProGiftMoney = data.ReguarData.GiftMoney,
                ProGiftScore = data.ReguarData.GiftScore,

                #endregion
            };
        }

        /// <summary>
        /// 转换结果
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        private static List<MemberApplyData<string>> ConvertToMemberApplyDataList(List<MemberApplyData<SmallSavingData>> datas)
        {
            List<MemberApplyData<string>> results = new List<MemberApplyData<string>>();
            if (datas != null && datas.Count > 0)
            {
                MemberApplyData<string> tempSmallSavingData = null;
                foreach (MemberApplyData<SmallSavingData> data in datas)
                {
                    tempSmallSavingData = ConvertToMemberApplyData(data);
                    if (tempSmallSavingData != null)
                        results.Add(tempSmallSavingData);
                }
            }
            return results;
        }
        /// <summary>
        /// 转换结果
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static MemberApplyData<string> ConvertToMemberApplyData(MemberApplyData<SmallSavingData> data)
        {
            if (string.IsNullOrEmpty(data.ReguarData?.Name))
                return null;
            // Same copy as the top-up overload, but the rule details come from the entry itself.
            // ProSavingAmount is the entry's SavingAmount, ProGiftMoney and ProGiftScore are its
            // reward amounts, ProIsMultiple is 0 and ProGiftType is always Money.
            return new MemberApplyData<string>
            {
                AddAmount = data.AddAmount,
                ReguarData = data.ReguarData.Name,
                RewardAmount = data.RewardAmount,
                RewardCoupon = data.RewardCoupon,
                RewardCouponStr = data.RewardCouponStr,
                RewardCouponShortStr = data.RewardCouponShortStr,
                RewardScore = data.RewardScore,
                SavingAmount = data.SavingAmount,
                Source = data.Source,
                #region 

                ProId = data.ReguarData.SmallSavingId,
                ProName = data.ReguarData.Name,
                ProSavingAmount = data.SavingAmount,
                ProIsMultiple = 0,
                ProGiftType = GiftType.Money,
                ProGiftMoney = data.RewardAmount,
                ProGiftScore = data.RewardScore,

                #endregion
            };
        }
    }

    /// <summary>
    /// Inputs handed to the calculators. WorkDate and WorkTime start as empty strings and onlyRule
    /// as false, and none of the methods above set onlyRule.
    /// </summary>
    public class MemberParameter
    {
        private bool m_onlyRule;
        private string m_workDate = "";
        private string m_workTime = "";

        public MemberParameter()
        {
        }

        public string WorkDate
        {
            get { return m_workDate; }
            set { m_workDate = value; }
        }

        public string WorkTime
        {
            get { return m_workTime; }
            set { m_workTime = value; }
        }

        public bool onlyRule
        {
            get { return m_onlyRule; }
            set { m_onlyRule = value; }
        }
    }

    /// <summary>
    /// 赠送会员优惠券
    /// </summary>
    [Serializable]
    public class GiftCoupon
    {
        public long CouponId { get; set; }
        public string CouponName { get; set; }
        public int CouponNum { get; set; }
    }
}
