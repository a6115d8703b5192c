/*
 * Represents one line item with bill, table, dish, quantity, timing and screen-position fields.
 * CallNo and CallType are read-only values derived from the table number, and both treat table
 * Q000 apart from every other table. PrintMemos nests further items of the same type and starts as
 * an empty list.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    public class MakeOutItem
    {
        public int FlowId { get; set; }
        public string  BillNo { get; set; }
        public string  TableNo { get; set; }
        public string TableName { get; set; }
        public string DishNo { get; set; }
        public string Spec { get; set; }
        public string DishName { get; set; }
        /// <summary>
        /// Appends the trimmed Spec in parentheses when it is not blank, so DishName "Noodle" with
        /// Spec " Large " gives "Noodle(Large)".
        /// </summary>
        public string DishNameAndSpec { get {
            var s= DishName;
            if (!string.IsNullOrWhiteSpace(Spec))
                s += "(" + Spec.Trim() + ")";
            return s;
        } }
        public string Name { get; set; }
        public decimal Qty { get; set; }
        public bool Canceled { get; set; }
        public bool IsAdditional { get; set; }
        public IList<MakeOutItem> PrintMemos { get; set; }
        public DateTime OperateTime { get; set; }
        public DateTime LastCall { get; set; }
        public DateTime WarnTime { get; set; }
        public DateTime WarnTime2 { get; set; }
        public string GetFoodNo { get; set; }
        public int IntBarCode { get; set; }
        public string Memo { get; set; }
        public bool IsHurry { get; set; }
        /// <summary>
        /// For table Q000, in any letter case, this returns GetFoodNo. When GetFoodNo is empty it
        /// returns "A" plus the last four characters of BillNo, so "B00012345" gives "A2345", and
        /// BillNo then needs at least four characters. Other tables return TableNo, and the setter
        /// ignores assigned values.
        /// </summary>
        public string CallNo
        {
            get
            {
                if (TableNo != null && TableNo.ToUpper() == "Q000")
                {
                    if (string.IsNullOrEmpty(GetFoodNo))
                        return "A" + BillNo.Substring(BillNo.Length - 4, 4);
                    return GetFoodNo;
                }
                return TableNo;
            }
            set { }
        }
        /// <summary>
        /// Returns "G" for table Q000 and "T" otherwise, including for a null TableNo; assignments
        /// are ignored.
        /// </summary>
        public string CallType
        {
            get
            {
                if (TableNo != null && TableNo.ToUpper() == "Q000")
                    return "G";
                return "T";
            }
            set { }
        }
        /// <summary>
        /// Starting PrintMemos as an empty list lets callers add memos without a null check.
        /// </summary>
        public MakeOutItem()
        {
            PrintMemos = new List<MakeOutItem>();
        }

        public int ScreenCnt { get; set; }
        public int ScreenIndex { get; set; }
        public bool IsMark { get; set; }
        public decimal FCFlowIndex { get; set; }
        public int Intid { get; set; }
        public string SeriesNo { get; set; }
        public string TypeNo { get; set; }
        public string AreaNo { get; set; }
        public string AreaName { get; set; }
        public string WayName { get; set; }
        public int Person { get; set; }
        public decimal Outminute { get; set; }
    }
}
