/*
 * Represents one order on the dish-out screen as a list of BaseOutData lines and derives its
 * header fields from them. Table names, area, food number and dine type come from the first line.
 * The memo comes from the first line with a non-empty MemoAll. Urge, add and timed-out quantities
 * are summed over all lines. A null or empty list yields empty strings and zeros.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.OrderOut
{
    public class OrderOutData
    {
        public string BillNo { get; set; }

        public string Memo { get {
                if (DishOutDataList==null|| DishOutDataList.Count<=0)
                {
                    return "";
                }
                // Only the first non-empty MemoAll is used, so two lines with the memos "A" and
                // "B" give "A".
                var memo = DishOutDataList.Where(x => !string.IsNullOrEmpty(x.MemoAll)).Select(x => x.MemoAll).ToList();
                string str = "";
                if (memo.Count>0)
                {
                    str = memo[0];
                }
                return str;
            } }

        /// <summary>
        /// Reads index 0 only, so lines with differing table names show just the first. Unlike
        /// FoodNo, a null value here is returned as is.
        /// </summary>
        public string MainTableName { get {
                if (DishOutDataList == null || DishOutDataList.Count <= 0)
                {
                    return "";
                }
                return DishOutDataList[0].MainTableName;
            } }

        public string TableName
        {
            get
            {
                if (DishOutDataList == null || DishOutDataList.Count <= 0)
                {
                    return "";
                }
                return DishOutDataList[0].TableName;
            }
        }

        public long AreaId
        {
            get
            {
                if (DishOutDataList == null || DishOutDataList.Count <= 0)
                {
                    return 0;
                }
                return DishOutDataList[0].AreaId;
            }
        }

        public string FoodNo
        {
            get
            {
                if (DishOutDataList == null || DishOutDataList.Count <= 0)
                {
                    return "";
                }
                // A null GetfoodNo becomes "", so callers get an empty string rather than null.
                return DishOutDataList[0].GetfoodNo??"";
            }
        }

        public string DineType { get {
                if (DishOutDataList == null || DishOutDataList.Count <= 0)
                {
                    return "";
                }
                return DishOutDataList[0].DineType;
            } }

        public int OrderTime
        {
            get
            {
                if (DishOutDataList == null || DishOutDataList.Count <= 0)
                {
                    return 0;
                }
                int orderTime = 0;
                var dateTime = DateTime.Now;
                foreach (var x in DishOutDataList)
                {
                    // Takes each line's age in whole minutes and keeps the largest. Because the
                    // running maximum starts at 0, an Operdate in the future cannot make the
                    // result negative.
                    int time = (int)(dateTime - DateTime.Parse(x.Operdate)).TotalMinutes;
                    orderTime = orderTime > time ? orderTime : time;
                }
                return orderTime;
            }
        }

        /// <summary>
        /// A public field, so Newtonsoft.Json and callers can replace it, even with null. Every
        /// getter in this class guards against a null list.
        /// </summary>
        public List<BaseOutData> DishOutDataList = new List<BaseOutData>();
        [Newtonsoft.Json.JsonIgnore]
        public int UrgeCount => (int)(DishOutDataList?.Where(x => x.Hurry == "C").Sum(x => x.TreatMakeOutNum) ?? 0);
        [Newtonsoft.Json.JsonIgnore]
        public int AddCount => (int)(DishOutDataList?.Where(x => x.Hurry == "Y").Sum(x => x.TreatMakeOutNum) ?? 0);
        [Newtonsoft.Json.JsonIgnore]
        public int TimeOutCount => (int)(DishOutDataList?.Where(x => !string.IsNullOrEmpty(x.Warn) && DateTime.Parse(x.Warn) < DateTime.Now)
            .Sum(x => x.TreatMakeOutNum) ?? 0);

    }
}
