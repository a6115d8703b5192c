/*
 * Loads the meal periods set up for the logged-in tenant and branch once, at construction. It
 * turns them into dropdown name/value pairs and fills one time-span string per period type. When
 * no records come back, it falls back to five fixed periods with fixed spans. GetMealTimeTypeByNow
 * maps a time of day to a period value, using the loaded records if there are any and the fixed
 * spans otherwise. GetMealTimeSpan turns a period value back into its span, and both lookups share
 * the same encoding: the TimeType integer written as text.
 */
using Microsoft.Common.ShareModel;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Market;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Market;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub
{
    /// <summary>
    /// 用餐时段模块
    /// </summary>
    public class MealTimeModel
    {
        /// <summary>
        /// Span strings are kept in "start-end" form such as "11:00-14:30"; the lookups split on
        /// '-' and parse each half as a time of day.
        /// </summary>
        private string mealTimeType;
        private string mornMealTimeSpan;
        private string afterMealTimeSpan;
        private string afterTeaMealTimeSpan;
        private string nightMealTimeSpan;
        //用餐时段模块，增加字段夜宵
        private string lateNightMealTimeSpan;

        private List<ComItemData> mealTypeList;
        /// <summary>
        /// Set only when the query returned at least one row; staying null is what sends
        /// GetMealTimeTypeByNow down its fixed-span path.
        /// </summary>
        private List<MarketData> MarketDatas;//营业时段

        /// <summary>
        /// 构造函数
        /// </summary>
        public MealTimeModel()
        {
            // Building the list also fills the span fields and MarketDatas as a side effect, so
            // every span property and the time lookup depend on this call. It reads tenant and
            // branch from the current login, which must already be set.
            mealTypeList = GetMealTypeList();
        }

        public string MealTimeType { get => mealTimeType; set => mealTimeType = value; }
        public string MornMealTimeSpan { get => mornMealTimeSpan; set => mornMealTimeSpan = value; }
        public string AfterMealTimeSpan { get => afterMealTimeSpan; set => afterMealTimeSpan = value; }
        public string AfterTeaMealTimeSpan { get => afterTeaMealTimeSpan; set => afterTeaMealTimeSpan = value; }
        public string NightMealTimeSpan { get => nightMealTimeSpan; set => nightMealTimeSpan = value; }
        public string LateNightMealTimeSpan { get => lateNightMealTimeSpan; set => lateNightMealTimeSpan = value; }
        public List<ComItemData> MealTypeList { get => mealTypeList; set => mealTypeList = value; }
        /// <summary>
        /// 初始化餐段下拉数据
        /// </summary>
        /// <returns></returns>
        private List<ComItemData> GetMealTypeList()
        {
            List<ComItemData> LCID = new List<ComItemData>();

            MarketDao _marketDao = new MarketDao();
            MarketQuery _query = new MarketQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            var res = _marketDao.Select(_query);
            if (res != null && res.Data.Count > 0)
            {
                MarketDatas = res.Data;
                foreach (var re in res.Data)
                {
                    ComItemData IData = new ComItemData();
                    IData.Text = re.MarketName;
                    // Value carries the TimeType as its integer text, the same form
                    // GetMealTimeTypeByNow returns and GetMealTimeSpan accepts once converted to
                    // int.
                    IData.Value = ((int)re.TimeType).ToString();
                    LCID.Add(IData);
                    // If two rows share a TimeType, the later row's span wins; a TimeType outside
                    // these five cases is still listed but stores no span.
                    switch (re.TimeType)
                    {
                        case TimeType.Morn:
                            mornMealTimeSpan = re.MealTimeSpan;
                            break;
                        case TimeType.After:
                            afterMealTimeSpan = re.MealTimeSpan;
                            break;
                        case TimeType.AfterTea:
                            afterTeaMealTimeSpan = re.MealTimeSpan;
                            break;
                        case TimeType.Night:
                            nightMealTimeSpan = re.MealTimeSpan;
                            break;
                        case TimeType.LateNight:
                            lateNightMealTimeSpan = re.MealTimeSpan;
                            break;

                    }
                }
            }
            else
            {
                // With no rows, the five fixed entries and spans below are used instead, and
                // MarketDatas stays null.
                ComItemData IData = new ComItemData();
                IData.Text = "早市";
                IData.Value = ((int)LocalMode.BaseInfo.Desk.TimeType.Morn).ToString();
                LCID.Add(IData);
                IData = new ComItemData();
                IData.Text = "午市";
                IData.Value = ((int)LocalMode.BaseInfo.Desk.TimeType.After).ToString();
                LCID.Add(IData);
                IData = new ComItemData();
                IData.Text = "下午茶";
                IData.Value = ((int)LocalMode.BaseInfo.Desk.TimeType.AfterTea).ToString();
                LCID.Add(IData);
                IData = new ComItemData();
                IData.Text = "晚市";
                IData.Value = ((int)LocalMode.BaseInfo.Desk.TimeType.Night).ToString();
                LCID.Add(IData);
                IData = new ComItemData();
                IData.Text = "夜市";
                IData.Value = ((int)LocalMode.BaseInfo.Desk.TimeType.LateNight).ToString();
                LCID.Add(IData);

                mornMealTimeSpan = "7:00-10:30";
                afterMealTimeSpan = "11:00-14:30";
                afterTeaMealTimeSpan = "15:00-16:30";
                nightMealTimeSpan = "17:00-21:30";
                lateNightMealTimeSpan = "22:00-23:30";
            }
            return LCID;
        }
        /// <summary>
        /// 根据当前时间去获取餐段
        /// </summary>
        /// <returns></returns>
        public string GetMealTimeTypeByNow(string dateTime = "", bool IsNow = true)
        {
            // Starts at the morning value, which is what comes back if nothing below replaces it.
            string imealTimeType = ((int)LocalMode.BaseInfo.Desk.TimeType.Morn).ToString();
            TimeSpan nowSpanTime = DateTime.Now.TimeOfDay;
            if (!IsNow)
            {
                // Only the time of day of dateTime is used; when IsNow is false it must parse, or
                // DateTime.Parse throws to the caller.
                nowSpanTime = DateTime.Parse(dateTime).TimeOfDay;
            }
            //优化获取餐段的方法
            if (MarketDatas != null)
            {
                // Picks the entry before the first one whose start is later than the given time,
                // or the last entry if none is later. Example with starts 7:00, 11:00 and 17:00:
                // at 12:00 the first later start is 17:00 at i = 2, so entry 1 is chosen. At 6:00
                // entry 0 is already later, so entry 0 is chosen. At 22:00 nothing is later, so
                // the last entry wins.
                for (int i = 0; i < MarketDatas.Count; i++)
                {
                    if (nowSpanTime < DateTime.Parse(MarketDatas[i].MealTimeSpan.Split('-')[0]).TimeOfDay)
                    {
                        if (i==0)
                        {
                            imealTimeType = ((int)MarketDatas[i].TimeType).ToString();
                            break;
                        }
                        imealTimeType = ((int)MarketDatas[i-1].TimeType).ToString();
                        break;
                    }
                    if (i == MarketDatas.Count - 1)
                    {
                        imealTimeType = ((int)MarketDatas[i].TimeType).ToString();
                    }
                }
            }
            else
            {
                // The fixed path compares with <= against the next period's start, so exactly
                // 11:00 still counts as morning. Example: 16:45 fails the first two tests, then is
                // <= 17:00, giving the afternoon-tea value. 23:45 is past the late-night end of
                // 23:30, matches nothing and keeps the morning default.
                if (nowSpanTime <= DateTime.Parse(AfterMealTimeSpan.Split('-')[0]).TimeOfDay)
                {
                    imealTimeType = ((int)LocalMode.BaseInfo.Desk.TimeType.Morn).ToString();
                }
                else if (nowSpanTime <= DateTime.Parse(AfterTeaMealTimeSpan.Split('-')[0]).TimeOfDay)
                {
                    imealTimeType = ((int)LocalMode.BaseInfo.Desk.TimeType.After).ToString();
                }
                else if (nowSpanTime <= DateTime.Parse(NightMealTimeSpan.Split('-')[0]).TimeOfDay)
                {
                    imealTimeType = ((int)LocalMode.BaseInfo.Desk.TimeType.AfterTea).ToString();
                }
                else if (nowSpanTime <= DateTime.Parse(LateNightMealTimeSpan.Split('-')[0]).TimeOfDay)
                {
                    imealTimeType = ((int)LocalMode.BaseInfo.Desk.TimeType.Night).ToString();
                }
                else if (nowSpanTime <= DateTime.Parse(LateNightMealTimeSpan.Split('-')[1]).TimeOfDay)
                {
                    imealTimeType = ((int)LocalMode.BaseInfo.Desk.TimeType.LateNight).ToString();
                }
                return imealTimeType;
            }
            return imealTimeType;
        }

        /// <summary>
        /// 根据index获取值
        /// </summary>
        /// <param name="mealTimeType"></param>
        /// <returns></returns>
        public string GetMealTimeSpan(int mealTimeType)
        {
            // The int is cast without a range check; any value outside the five cases returns the
            // morning span.
            switch ((LocalMode.BaseInfo.Desk.TimeType)mealTimeType)
            {
                case LocalMode.BaseInfo.Desk.TimeType.Morn:
                    return MornMealTimeSpan;
                case LocalMode.BaseInfo.Desk.TimeType.After:
                    return AfterMealTimeSpan;
                case LocalMode.BaseInfo.Desk.TimeType.AfterTea:
                    return AfterTeaMealTimeSpan;
                case LocalMode.BaseInfo.Desk.TimeType.Night:
                    return NightMealTimeSpan;
                case LocalMode.BaseInfo.Desk.TimeType.LateNight:
                    return LateNightMealTimeSpan;
                default:
                    return MornMealTimeSpan;
            }
        }
    }
}
