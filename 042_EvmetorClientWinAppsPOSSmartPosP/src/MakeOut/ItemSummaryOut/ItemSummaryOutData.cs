/*
 * Builds a category, sub-category and item tree for the dish-out summary. Each level extends the
 * matching base-info type and adds a child list. DishOutCount rolls up from the item lines (the
 * sum of TreatMakeOutNum), through the sub-categories, to the category. Items also derive urge,
 * add and timed-out counts, plus a short hint text, from the same lines.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.ItemSummaryOut
{
    [Serializable]
    public class ItemSummaryOutData : CategoryData
    {
        /// <summary>
        /// The child lists are public fields that start empty. At every level a null list counts as
        /// 0 instead of throwing.
        /// </summary>
        public List<ItemSummaryOutSubdData> SubdDataList = new List<ItemSummaryOutSubdData>();

        [Newtonsoft.Json.JsonIgnore]
        public int DishOutCount => SubdDataList?.Count > 0 ? SubdDataList.Sum(x => x.DishOutCount) : 0;
    }

    [Serializable]
    public class ItemSummaryOutSubdData : SubdData
    {
        public List<ItemSummaryOutItemData> ItemDataList = new List<ItemSummaryOutItemData>();

        [Newtonsoft.Json.JsonIgnore]
        public int DishOutCount => ItemDataList != null && ItemDataList.Count > 0 ? ItemDataList.Sum(x => x.DishOutCount) : 0;
    }

    [Serializable]
    public class ItemSummaryOutItemData : ItemData
    {
        public List<BaseOutData> DishOutDataList = new List<BaseOutData>();

        [Newtonsoft.Json.JsonIgnore]
        public int DishOutCount => (int)(DishOutDataList?.Sum(x => x.TreatMakeOutNum) ?? 0);

        [Newtonsoft.Json.JsonIgnore]
        public int UrgeCount => (int)(DishOutDataList?.Where(x=>x.Hurry == "C").Sum(x=>x.TreatMakeOutNum) ?? 0);

        [Newtonsoft.Json.JsonIgnore]
        public int AddCount => (int)(DishOutDataList?.Where(x => x.Hurry == "Y").Sum(x => x.TreatMakeOutNum) ?? 0);

        [Newtonsoft.Json.JsonIgnore]
        public int TimeOutCount => (int)(DishOutDataList?.Where(x => !string.IsNullOrEmpty(x.Warn) && DateTime.Parse(x.Warn) < DateTime.Now)
            .Sum(x => x.TreatMakeOutNum) ?? 0);

        /// <summary>
        /// Builds the hint in a fixed order (urge, then timeout, then add) and skips zero counts.
        /// With urge 2 and add 1 it yields "催(2);加(1);". Each count is recomputed on every read, so
        /// each is evaluated twice here.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string ShowHint
        {
            get
            {
                string str = "";
                if (UrgeCount > 0)
                {
                    str += string.Format("催({0});", UrgeCount);
                }
                if (TimeOutCount > 0)
                {
                    str += string.Format("超({0});", TimeOutCount);
                }
                if (AddCount > 0)
                {
                    str += string.Format("加({0});", AddCount);
                }
                return str;
            }
        }

        public string Backgroup
        {
            get
            {
                return " ";
            }
        }

        public string ImagePosition
        {
            get
            {
                // Resolved against the process's current directory, which can differ from the
                // executable's folder if the working directory changes.
                return Environment.CurrentDirectory + "\\Resources\\logo_red.png";
            }
        }

        public bool IsCheck { get; set; }
    }
}
