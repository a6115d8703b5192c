/*
 * Builds the lists of recharge promotion rules a member can use, in three families (saving gift,
 * small saving and stored ticket), and converts each family's typed rule records into one shared
 * MemberApplyData<string> shape. Each family runs a calculator with a MemberParameter stamped with
 * the current local date and time. The rule records are then read back from memberData.Tag, which
 * is the hand-off between calculator and converter, so each conversion reads Tag right after its
 * own calculation. GetMemberApplyDataList picks the families from a mode setting and joins their
 * lists; saving-gift rules are also filtered by amount, first recharge, birthday and member day,
 * then sorted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberPromotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.SmallSaving.SmallSavingData;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.SmallSaving.SavingGiftData;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion
{
    /// <summary>
    /// 会员营销类计算
    /// </summary>
    public class MemberCalculateFace
    {
        /// <summary>
        /// Runs the saving-gift calculator with today's date (yyyy-MM-dd) and time (HH:mm:ss) and
        /// returns its result unchanged; GetMemberApplyDataListSavingGift reads the rule list from
        /// memberData.Tag after this call.
        /// </summary>
        public static SQLResult<decimal> CalculateSavingGift(MemberData memberData)
        {
            MemberParameter para = new MemberParameter();
            para.WorkDate = DateTime.Now.ToString("yyyy-MM-dd");
            para.WorkTime = DateTime.Now.ToString("HH:mm:ss");
            SavingGiftCalculator cal = new SavingGiftCalculator();
            return cal.Calculate(memberData, para);
        }
        /// <summary>
        /// 计算小额储值
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        public static SQLResult<decimal> CalculateSmallSaving(MemberData memberData)
        {
            // Same pattern as CalculateSavingGift with the small-saving calculator;
            // GetMemberApplyDataList_SmallSaving converts memberData.Tag straight after this call.
            MemberParameter para = new MemberParameter();
            para.WorkDate = DateTime.Now.ToString("yyyy-MM-dd");
            para.WorkTime = DateTime.Now.ToString("HH:mm:ss");
            SmallSavingCalculator cal = new SmallSavingCalculator();
            return cal.Calculate(memberData, para);
        }
        /// <summary>
        /// 计算储值购券
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        public static SQLResult<decimal> CalculateStoredTicket(MemberData memberData)
        {
            // Same pattern with the stored-ticket calculator, whose rules are later read from
            // memberData.Tag as a StoredTicketData list.
            MemberParameter para = new MemberParameter();
            para.WorkDate = DateTime.Now.ToString("yyyy-MM-dd");
            para.WorkTime = DateTime.Now.ToString("HH:mm:ss");
            StoredTicketCalculator cal = new StoredTicketCalculator();
            return cal.Calculate(memberData, para);
        }

        /// <summary>
        /// 获取可以充值规则的集合
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        public static SQLResult<List<MemberApplyData<string>>> GetMemberApplyDataList(MemberData memberData, string savingGiftMode = "")
        {
            var sqlResult = new SQLResult<List<MemberApplyData<string>>>();
            sqlResult.Data = new List<MemberApplyData<string>>();
            // A null or empty mode argument falls back to the configured SavingGiftMode setting,
            // so a caller can override the setting by passing a mode.
            if (string.IsNullOrEmpty(savingGiftMode))
            {
                savingGiftMode = new MemberSettingProxy().SavingGiftMode;
            }
            try
            {
                // Mode strings are matched exactly and case-sensitively. Any other value adds no
                // rules at all and leaves ErrMessage empty, so the caller gets an empty list that
                // looks like success. In "all" mode the order is small saving, then saving gift,
                // then stored ticket.
                switch (savingGiftMode)
                {
                    case "all":
                        sqlResult.Data.AddRange(GetMemberApplyDataList_SmallSaving(memberData));
                        sqlResult.Data.AddRange(GetMemberApplyDataList_SavingGift(memberData));
                        
                        break;
                    case "savinggift":
                        sqlResult.Data.AddRange(GetMemberApplyDataList_SavingGift(memberData));
                        break;
                    case "smallsaving":
                        sqlResult.Data.AddRange(GetMemberApplyDataList_SmallSaving(memberData));
                        break;
                }
                // Stored-ticket rules are appended last for "all" and "savinggift" but never for
                // "smallsaving".
                if (savingGiftMode == "all" || savingGiftMode == "savinggift") {
                    sqlResult.Data.AddRange(GetMemberApplyDataList_StoredTicket(memberData));
                }
            }
            catch (Exception e)
            {
                // Data is not cleared here, so the caller can get rules from families added before
                // the exception together with the message. For example, in "all" mode small-saving
                // rules are already in the list when the saving-gift birthday check throws.
                sqlResult.ErrMessage = string.Format("获取充值赠送规则异常:{0}",e.Message);
            }

            return sqlResult;
        }

        /// <summary>
        /// Unlike the private helper, a calculator error is returned with an empty list instead of
        /// being logged. The rules come from Calculate rather than GetDepositPresent and skip the
        /// amount, first-recharge, birthday and member-day filters and the sorting.
        /// </summary>
        public static SQLResult<List<MemberApplyData<string>>> GetMemberApplyDataListSavingGift(MemberData memberData)
        {
            var sqlResult = new SQLResult<List<MemberApplyData<string>>>();
            sqlResult.Data = new List<MemberApplyData<string>>();
            var cal_savingGiftResult = CalculateSavingGift(memberData);
            if (!string.IsNullOrEmpty(cal_savingGiftResult.ErrMessage))
            {
                sqlResult.ErrMessage = cal_savingGiftResult.ErrMessage;
                return sqlResult;
            }
            // If Tag is not a saving-gift rule list, the cast gives null and the converter returns
            // an empty list.
            var tempData = memberData.Tag as List<MemberApplyData<SavingGiftData>>;
            sqlResult.Data.AddRange(ConvertToMemberApplyDataList(tempData));
            return sqlResult;
        }
        /// <summary>
        /// Stored-ticket counterpart of GetMemberApplyDataListSavingGift: a calculator error comes
        /// back with an empty list; otherwise the stored-ticket list in memberData.Tag is converted
        /// as it is.
        /// </summary>
        public static SQLResult<List<MemberApplyData<string>>> GetMemberApplyDataListStoredTicket(MemberData memberData)
        {
            var sqlResult = new SQLResult<List<MemberApplyData<string>>>();
            sqlResult.Data = new List<MemberApplyData<string>>();
            var cal_storedTicketResult = CalculateStoredTicket(memberData);
            if (!string.IsNullOrEmpty(cal_storedTicketResult.ErrMessage))
            {
                sqlResult.ErrMessage = cal_storedTicketResult.ErrMessage;
                return sqlResult;
            }
            var tempData = memberData.Tag as List<MemberApplyData<StoredTicketData>>;
            sqlResult.Data.AddRange(ConvertToMemberApplyDataList(tempData));
            return sqlResult;
        }
        /// <summary>
        /// 获取充值赠送的集合
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        private static List<MemberApplyData<string>> GetMemberApplyDataList_SavingGift(MemberData memberData)
        {
            // A null member returns null, not an empty list. AddRange in GetMemberApplyDataList
            // throws on null, so that call ends in its catch block.
            if (memberData == null)
            {
                return null;
            }

            MemberParameter para = new MemberParameter();
            para.WorkDate = DateTime.Now.ToString("yyyy-MM-dd");
            para.WorkTime = DateTime.Now.ToString("HH:mm:ss");
            SavingGiftCalculator cal = new SavingGiftCalculator();
            // This path uses GetDepositPresent rather than Calculate. An error is only logged, and
            // the method goes on with whatever list Tag holds.
            var getResult = cal.GetDepositPresent(memberData, para);
            if (!string.IsNullOrEmpty(getResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("获取充值赠送中的规则错误:{0}", getResult.ErrMessage), GLogEnum.Error);
                
            }
            // The calculator is expected to leave its rule list in memberData.Tag. A Tag of any
            // other type is treated as an empty list.
            var tempData = memberData.Tag as List<MemberApplyData<SavingGiftData>> ?? new List<MemberApplyData<SavingGiftData>>();

            // Walks backwards so that RemoveAt(i) never shifts an unvisited item into the current
            // slot. The cast keeps the same list object, so removals also shrink the list held by
            // memberData.Tag. The sorted list built below is a new copy and is not written back.
            for (int i = tempData.Count - 1; i >= 0; i--)
            {
                //储值金额与储值返还之和小于充值金额
                if (tempData[i].SavingAmount + tempData[i].RewardAmount < memberData.RechargeData.RealAmount)
                {
                    // Example: SavingAmount 100 plus RewardAmount 20 gives 120, so a RealAmount of
                    // 150 drops the rule, while a RealAmount of 120 or less keeps it.
                    tempData.RemoveAt(i);
                    // continue skips the remaining checks because index i no longer refers to the
                    // removed item.
                    continue;
                }
                //用户首次充值和会员卡规则互斥
                if (tempData[i].ReguarData.plantype == 1 && memberData.IsFirstRecharge)
                {
                    tempData.RemoveAt(i);
                    continue;
                }
                // Today's month and day, such as "05-12", are compared with Birthday from position
                // 5 on. This expects a yyyy-MM-dd birthday such as "1990-05-12".
                string now = DateTime.Now.ToString("MM-dd");
                string birthday = memberData.Birthday;
                //生日优惠规则-新增
                if (tempData[i].ReguarData.plantype == 3)
                {
                    // The empty check runs first, so a null or empty Birthday only drops the rule.
                    // A non-empty Birthday shorter than five characters makes Substring throw,
                    // which leaves this method and ends GetMemberApplyDataList in its catch block.
                    if (string.IsNullOrEmpty(memberData.Birthday) || now != birthday.Substring(5))
                    {
                        tempData.RemoveAt(i);
                        continue;
                    }
                }
                //会员日优惠规则-新增
                if (tempData[i].ReguarData.plantype == 2)
                {
                    // When IsMemberDay is "0" or absent, member-day rules are dropped. "1" checks
                    // the weekday, "2" checks a list of days of the month, and any other value
                    // keeps the rule without a date check.
                    if (SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsMemberDay", "0") != "0")
                    {
                        if (SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsMemberDay", "0") == "1")
                        {
                            // DayOfWeek formatted with "d" is its number, from Sunday 0 to
                            // Saturday 6, so IsMemberDayOfWeek "3" keeps the rule only on
                            // Wednesdays. The default "-1" never matches, and a non-numeric value
                            // makes Convert.ToInt32 throw.
                            if (Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d")) != Convert.ToInt32(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsMemberDayOfWeek", "-1")))
                            {
                                // No continue is needed because the member-day check is the last
                                // test in the loop body.
                                tempData.RemoveAt(i);
                            }
                        }
                        else if (SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsMemberDay", "0") == "2")
                        {
                            // IsMemberDayOfMonth is a semicolon-separated list matched as strings
                            // against today's day with no leading zero. "1;15" keeps the rule on
                            // the 1st and the 15th, but an entry "01" never matches. The default
                            // "0" matches no day, so the rule is dropped.
                            var memberDayOfMonths = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsMemberDayOfMonth", "0").Split(';').ToList();
                            string IsMemberDayOfMonth = DateTime.Now.Day.ToString();
                            if (!memberDayOfMonths.Contains(IsMemberDayOfMonth))
                            {
                                tempData.RemoveAt(i);
                            }
                        }
                    }
                    else
                    {
                        tempData.RemoveAt(i);
                    }
                }
            }

            if (tempData != null)
            {
                // Orders by SavingAmount, then RewardAmount, then RewardScore, all ascending.
                // OrderBy is a stable sort, so items that tie on all three keep their list order.
                tempData = tempData.OrderBy(f => f.SavingAmount).ThenBy(f => f.RewardAmount).ThenBy(f => f.RewardScore).ToList();
            }
            // Items whose rule has no name are dropped during conversion, after filtering and
            // sorting.
            return ConvertToMemberApplyDataList(tempData);
        }
        /// <summary>
        /// 获取小额储值的集合
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        private static List<MemberApplyData<string>> GetMemberApplyDataList_SmallSaving(MemberData memberData)
        {
            // A calculator error is only logged, and conversion still runs on whatever
            // memberData.Tag holds. A Tag of another type converts to an empty list.
            var cal_result = CalculateSmallSaving(memberData);
            if (!string.IsNullOrEmpty(cal_result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("获取小额储值中的规则错误:{0}", cal_result.ErrMessage), GLogEnum.Error);
            }
            return ConvertToMemberApplyDataList(memberData.Tag as List<MemberApplyData<SmallSavingData>>);
        }
        /// <summary>
        /// 获取储值购券的集合
        /// </summary>
        /// <param name="memberData"></param>
        /// <returns></returns>
        private static List<MemberApplyData<string>> GetMemberApplyDataList_StoredTicket(MemberData memberData)
        {
            // Same flow as the small-saving helper, but reads a StoredTicketData list from Tag.
            var cal_result = CalculateStoredTicket(memberData);
            if (!string.IsNullOrEmpty(cal_result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("获取获取储值购券规则错误:{0}", cal_result.ErrMessage), GLogEnum.Error);
            }
            return ConvertToMemberApplyDataList(memberData.Tag as List<MemberApplyData<StoredTicketData>>);
        }
        /// <summary>
        /// 转换充值赠送的集合
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        private static List<MemberApplyData<string>> ConvertToMemberApplyDataList(List<MemberApplyData<SavingGiftData>> datas)
        {
            List<MemberApplyData<string>> temp = new List<MemberApplyData<string>>();
            // Null or empty input gives an empty list, never null, so callers can pass the result
            // straight to AddRange.
            if (datas!=null && datas.Count>0)
            {
                MemberApplyData<string> tempData = null;
                foreach (var item in datas)
                {
                    tempData = ConvertToMemberApplyData(item);
                    if (tempData!=null)
                    {
                        temp.Add(tempData);
                    }
                }
            }
            return temp;
        }
        /// <summary>
        /// 转换充值赠送
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static MemberApplyData<string> ConvertToMemberApplyData(MemberApplyData<SavingGiftData> data)
        {
            // A missing rule or a rule without a name discards the item. A null item throws here
            // because data is dereferenced before the check.
            if (string.IsNullOrEmpty(data.ReguarData?.Name))
            {
                return null;
            }

            // The Pro fields copy the saving-gift rule itself, so the caller sees the rule's own
            // saving amount, multiple flag, gift type, gift money and gift score beside the
            // computed amounts.
            return new MemberApplyData<string>()
            {
                AddAmount = data.AddAmount,//前台传入，备用
                ReguarData = data.ReguarData.Name,//规则名称
                RewardAmount = data.RewardAmount,//储值返还集合
                RewardCoupon = data.RewardCoupon,//赠送优惠券
                RewardCouponStr = data.RewardCouponStr,//赠券类型显示描述
                RewardCouponShortStr=data.RewardCouponShortStr,//赠送类型显示描述
                RewardScore = data.RewardScore,//赠送积分
                SavingAmount = data.SavingAmount,//小额储值或充值赠送中的储值金额
                Source = data.Source,//数据源标识
                ProId = data.ReguarData.SavingGiftId,
                ProName = data.ReguarData.Name,
                ProSavingAmount = data.ReguarData.SavingAmount,
                ProIsMultiple = data.ReguarData.IsMultiple,
                ProGiftType = data.ReguarData.GiftType,
                ProGiftMoney = data.ReguarData.GiftMoney,
                ProGiftScore = data.ReguarData.GiftScore
            };
        }
        
        /// <summary>
        /// 转换小额储值
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        private static List<MemberApplyData<string>> ConvertToMemberApplyDataList(List<MemberApplyData<SmallSavingData>> datas)
        {
            // Same null and empty handling as the saving-gift overload, with the small-saving
            // converter.
            List<MemberApplyData<string>> temp = new List<MemberApplyData<string>>();
            if (datas!=null && datas.Count>0)
            {
                MemberApplyData<string> tempData = null;
                foreach (var item in datas)
                {
                    tempData = ConvertToMemberApplyData(item);
                    if (tempData != null)
                    {
                        temp.Add(tempData);
                    }
                }
            }
            return temp;
        }
        /// <summary>
        /// 转换小额储值
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static MemberApplyData<string> ConvertToMemberApplyData(MemberApplyData<SmallSavingData> data)
        {
            // Same discard rule as the saving-gift converter: no rule or an unnamed rule gives
            // null and the item is skipped.
            if (string.IsNullOrEmpty(data.ReguarData?.Name))
            {
                return null;
            }

            // Small-saving items take ProSavingAmount, ProGiftMoney and ProGiftScore from the
            // record's own SavingAmount, RewardAmount and RewardScore, not from the rule.
            // ProIsMultiple is fixed at 0 and ProGiftType at GiftType.Define.
            return new MemberApplyData<string>()
            {
                AddAmount = data.AddAmount,//前台传入，备用
                ReguarData = data.ReguarData.Name,//规则名称
                RewardAmount = data.RewardAmount,//储值返还集合
                RewardCoupon = data.RewardCoupon,//赠送优惠券
                RewardCouponStr = data.RewardCouponStr,//赠券类型显示描述
                RewardCouponShortStr = data.RewardCouponShortStr,//赠送类型显示描述
                RewardScore = data.RewardScore,//赠送积分
                SavingAmount = data.SavingAmount,//小额储值
                Source = data.Source,//数据源标识
                ProId = data.ReguarData.SmallSavingId,
                ProName = data.ReguarData.Name,
                ProSavingAmount = data.SavingAmount,
                ProIsMultiple = 0,
                ProGiftType = GiftType.Define,
                ProGiftMoney = data.RewardAmount,
                ProGiftScore = data.RewardScore
            };
        }
        /// <summary>
        /// 转换储值购券的集合
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        private static List<MemberApplyData<string>> ConvertToMemberApplyDataList(List<MemberApplyData<StoredTicketData>> datas)
        {
            // Same null and empty handling as the other two list converters.
            List<MemberApplyData<string>> temp = new List<MemberApplyData<string>>();
            if (datas != null && datas.Count > 0)
            {
                MemberApplyData<string> tempData = null;
                foreach (var item in datas)
                {
                    tempData = ConvertToMemberApplyData(item);
                    if (tempData != null)
                    {
                        temp.Add(tempData);
                    }
                }
            }
            return temp;
        }
        /// <summary>
        /// 转换储值购券
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static MemberApplyData<string> ConvertToMemberApplyData(MemberApplyData<StoredTicketData> data)
        {
            if (string.IsNullOrEmpty(data.ReguarData?.Name))
            {
                return null;
            }

            // Stored-ticket items leave ProSavingAmount, ProIsMultiple and ProGiftType at their
            // defaults and add Price and MemberCategoryName. Only this converter sets SavingType,
            // to 1, so items from the other two families keep that property's default.
            return new MemberApplyData<string>()
            {
                AddAmount = data.AddAmount,//前台传入，备用
                ReguarData = data.ReguarData.Name,//规则名称
                RewardAmount = data.RewardAmount,//储值返还集合
                RewardCoupon = data.RewardCoupon,//赠送优惠券
                RewardCouponStr = data.RewardCouponStr,//赠券类型显示描述
                RewardCouponShortStr = data.RewardCouponShortStr,//赠送类型显示描述
                RewardScore = data.RewardScore,//赠送积分
                SavingAmount = data.SavingAmount,//小额储值
                Source = data.Source,//数据源标识
                ProId = data.ReguarData.StoredTicketId,
                ProName = data.ReguarData.Name,
                ProGiftMoney = data.ReguarData.GiftMoney,//赠送
                ProGiftScore = data.ReguarData.GiftScore,
                Price = data.ReguarData.Price,
                MemberCategoryName = data.ReguarData.MemberCategoryName,
                SavingType = 1
            };
        }
    }
    /// <summary>
    /// 调用参数
    /// </summary>
    public class MemberParameter
    {
        // 设置参数说明：
        // onlyrule[Bool 只返回规则,不进行计算]

        bool m_onlyRule = false;
        /// <summary>
        /// WorkDate and WorkTime start empty. Every method in MemberCalculateFace that builds a
        /// MemberParameter sets both from DateTime.Now, as yyyy-MM-dd and HH:mm:ss, before passing
        /// it to a calculator.
        /// </summary>
        string m_workDate = "";
        string m_workTime = "";
        public MemberParameter()
        {
        }
        public string WorkDate
        {
            get
            {
                return m_workDate;
            }
            set
            {
                m_workDate = value;
            }
        }
        public string WorkTime
        {
            get
            {
                return m_workTime;
            }
            set
            {
                m_workTime = value;
            }
        }

        /// <summary>
        /// Nothing in MemberCalculateFace sets onlyRule, so the calculators it calls always receive
        /// false.
        /// </summary>
        public bool onlyRule
        {
            get
            {
                return m_onlyRule;
            }
            set
            {
                m_onlyRule = value;
            }
        }
    }
    /// <summary>
    /// Marked Serializable so instances can go through .NET runtime serialization; it holds a
    /// coupon's ID, its name and how many are given.
    /// </summary>
    [Serializable()]
    public class GiftCoupon
    {
        /// <summary>
        /// 优惠券ID
        /// </summary>
        public Int64 CouponId { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string CouponName { get; set; }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public Int32 CouponNum { get; set; }
    }
}
