/*
 * Groups kitchen dish-out lines into a timed-out group, an added-dish group and a list of other
 * groups, and totals the urge, add and timed-out quantities across them. Each OrderItemData sums
 * TreatMakeOutNum over its BaseOutData lines, filtered either by the Hurry flag or by an expired
 * Warn time. ItemOutData then adds up those group totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.ItemOut
{
    public class ItemOutData
    {
        /// <summary>
        /// 超时项
        /// </summary>
        public OrderItemData TimeOutData { get; set; }

        /// <summary>
        /// 加菜项
        /// </summary>
        public OrderItemData AddVegetablesData { get; set; }

        /// <summary>
        /// 其他
        /// </summary>
        public List<OrderItemData> OrderItemDatas { get; set; }

        /// <summary>
        /// All three totals dereference TimeOutData, AddVegetablesData and OrderItemDatas, so each
        /// must be set before reading, or a NullReferenceException follows. JsonIgnore keeps these
        /// computed values out of the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int UrgeCount => (TimeOutData.UrgeCount + AddVegetablesData.UrgeCount + OrderItemDatas.Sum(x => x.UrgeCount));
        [Newtonsoft.Json.JsonIgnore]
        public int AddCount => (TimeOutData.AddCount + AddVegetablesData.AddCount + OrderItemDatas.Sum(x => x.AddCount));
        [Newtonsoft.Json.JsonIgnore]
        public int TimeOutCount => (TimeOutData.TimeOutCount + AddVegetablesData.TimeOutCount + OrderItemDatas.Sum(x => x.TimeOutCount));
    }

    public class OrderItemData
    {
        public List<BaseOutData> DishOutDataList { get; set; } = new List<BaseOutData>();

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
                    // Computes whole minutes since each line's Operdate and keeps the largest. For
                    // example, lines made 3 and 12 minutes ago give 12. An unparsable Operdate
                    // makes DateTime.Parse throw.
                    int time = (int)(dateTime - DateTime.Parse(x.Operdate)).TotalMinutes;
                    orderTime = orderTime > time ? orderTime : time;
                }
                return orderTime;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; } = "";

        [Newtonsoft.Json.JsonIgnore]
        public int UrgeCount => (int)(DishOutDataList?.Where(x => x.Hurry == "C").Sum(x => x.TreatMakeOutNum) ?? 0);
        [Newtonsoft.Json.JsonIgnore]
        public int AddCount => (int)(DishOutDataList?.Where(x => x.Hurry == "Y").Sum(x => x.TreatMakeOutNum) ?? 0);
        /// <summary>
        /// A line counts as timed out when its Warn text parses to a moment before now. An empty
        /// Warn is skipped, and the summed quantity is cast to int.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int TimeOutCount => (int)(DishOutDataList?.Where(x => !string.IsNullOrEmpty(x.Warn) && DateTime.Parse(x.Warn) < DateTime.Now)
            .Sum(x => x.TreatMakeOutNum) ??0);
    }
}
