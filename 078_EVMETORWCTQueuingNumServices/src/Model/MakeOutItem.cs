/*
 * Describes one ordered dish and derives how it is called out. CallNo and CallType both compare
 * TableNo in upper case with "Q000", so "q000" matches too. A match is called by pickup number
 * with type "G"; any other table is called by its table number with type "T". PrintMemos nests
 * further items of the same type and starts empty.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.WCTQueuingNumServices.Model
{
    [Serializable]
    public class MakeOutItem
    {
        public int FlowId { get; set; }

        public string BillNo { get; set; }

        public string TableNo { get; set; }

        public string DishNo { get; set; }

        public string Name { get; set; }

        public decimal Qty { get; set; }

        public bool Canceled { get; set; }

        public bool IsAdditional { get; set; } // 是否加菜时的菜肴

        public IList<MakeOutItem> PrintMemos { get; set; } //打印口味

        public DateTime OperateTime { get; set; }

        public DateTime LastCall { get; set; }

        public DateTime WarnTime { get; set; }

        public DateTime WarnTime2 { get; set; }
        public string GetFoodNo { get; set; }
        public string Memo { get; set; }

        public string CallNo
        {
            get
            {
                // A null TableNo throws here, in CallNo and in CallType alike.
                if (TableNo.ToUpper() == "Q000")
                {
                    if (string.IsNullOrEmpty(GetFoodNo))
                    {
                        // With no GetFoodNo set, the call number is "A" plus the bill number's
                        // last four characters: "BL1234567" gives "A4567". A BillNo shorter than
                        // four characters throws here.
                        return "A" + BillNo.Substring(BillNo.Length - 4, 4);
                    }
                    return GetFoodNo;
                }
                return TableNo;
            }
        }

        public string CallType
        {
            get
            {
                if (TableNo.ToUpper() == "Q000")
                {
                    return "G";
                }
                return "T";
            }
        }

        public MakeOutItem()
        {
            PrintMemos = new List<MakeOutItem>();
        }
    }
}
