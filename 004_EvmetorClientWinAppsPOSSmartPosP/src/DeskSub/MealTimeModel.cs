/*
 * Holds the five meal periods of a day as "H:mm-H:mm" strings with defaults, plus a fixed list of
 * their display names coded "0" to "4". It also works out which period the current time falls in.
 * GetMealTimeTypeByNow compares the time of day with the start of each following period, so a
 * period lasts until the next one starts. GetMealTimeSpan maps a code back to its range string.
 * The span properties can be replaced, but the parsing expects a "-" with a parseable time on each
 * side.
 */
using Microsoft.Common.ShareModel;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.DeskSub
{
    public class MealTimeModel
    {
        private string mealTimeType;
        private string mornMealTimeSpan;
        private string afterMealTimeSpan;
        private string afterTeaMealTimeSpan;
        private string nightMealTimeSpan;
        private string lateNightMealTimeSpan;
        private List<ComItemData> mealTypeList;
        public MealTimeModel()
        {
            // The list is built fresh for each instance. Codes 0 to 4 follow the same order as the
            // cases in GetMealTimeSpan.
            mealTypeList = GetMealTypeList();

            this.mornMealTimeSpan = "7:00-10:30";
            this.afterMealTimeSpan = "11:00-14:30";
            this.afterTeaMealTimeSpan = "15:00-16:30";
            this.nightMealTimeSpan = "17:00-21:30";
            this.lateNightMealTimeSpan = "22:00-23:30";
        }

        public string MealTimeType { get => mealTimeType; set => mealTimeType = value; }
        public string MornMealTimeSpan { get => mornMealTimeSpan; set => mornMealTimeSpan = value; }
        public string AfterMealTimeSpan { get => afterMealTimeSpan; set => afterMealTimeSpan = value; }
        public string AfterTeaMealTimeSpan { get => afterTeaMealTimeSpan; set => afterTeaMealTimeSpan = value; }
        public string NightMealTimeSpan { get => nightMealTimeSpan; set => nightMealTimeSpan = value; }
        public string LateNightMealTimeSpan { get => lateNightMealTimeSpan; set => lateNightMealTimeSpan = value; }
        public List<ComItemData> MealTypeList { get => mealTypeList; set => mealTypeList = value; }

        /// <summary>
        /// Each item's Value is the period code as a string, and list position equals the code.
        /// </summary>
        private static List<ComItemData> GetMealTypeList()
        {
            List<ComItemData> dataList = new List<ComItemData>();
            ComItemData data = new ComItemData();
            data.Text = "早市";
            data.Value = 0.ToString();
            dataList.Add(data);
            data = new ComItemData();
            data.Text = "午市";
            data.Value = 1.ToString();
            dataList.Add(data);
            data = new ComItemData();
            data.Text = "下午茶";
            data.Value = 2.ToString();
            dataList.Add(data);
            data = new ComItemData();
            data.Text = "晚市";
            data.Value = 3.ToString();
            dataList.Add(data);
            data = new ComItemData();
            data.Text = "夜市";
            data.Value = 4.ToString();
            dataList.Add(data);
            return dataList;
        }

        /// <summary>
        /// Each comparison uses the next period's start as an inclusive limit. With the defaults:
        /// 10:45 and exactly 11:00 give "0", 14:45 gives "1", 16:45 gives "2", 21:45 gives "3", and
        /// 23:00 gives "4". At 23:45 every check fails and the initial "0" is kept. The morning
        /// start time is never read.
        /// </summary>
        public string GetMealTimeTypeByNow()
        {
            string mt = 0.ToString();
            TimeSpan time = DateTime.Now.TimeOfDay;
            // DateTime.Parse on "11:00" yields today at that clock time, and TimeOfDay keeps only
            // the clock part for the comparison.
            if (time <= DateTime.Parse(this.AfterMealTimeSpan.Split('-')[0]).TimeOfDay)
            {
                mt = 0.ToString();
            }
            else if (time <= DateTime.Parse(this.AfterTeaMealTimeSpan.Split('-')[0]).TimeOfDay)
            {
                mt = 1.ToString();
            }
            else if (time <= DateTime.Parse(this.NightMealTimeSpan.Split('-')[0]).TimeOfDay)
            {
                mt = 2.ToString();
            }
            else if (time <= DateTime.Parse(this.LateNightMealTimeSpan.Split('-')[0]).TimeOfDay)
            {
                mt = 3.ToString();
            }
            else if (time <= DateTime.Parse(this.LateNightMealTimeSpan.Split('-')[1]).TimeOfDay)
            {
                mt = 4.ToString();
            }
            return mt;
        }

        /// <summary>
        /// Any code outside 0 to 4 falls back to the morning span.
        /// </summary>
        public string GetMealTimeSpan(int mealTimeType)
        {
            switch (mealTimeType)
            {
                case 0:
                    return this.MornMealTimeSpan;
                case 1:
                    return this.AfterMealTimeSpan;
                case 2:
                    return this.AfterTeaMealTimeSpan;
                case 3:
                    return this.NightMealTimeSpan;
                case 4:
                    return this.LateNightMealTimeSpan;
                default:
                    return this.MornMealTimeSpan;
            }
        }

    }
}
