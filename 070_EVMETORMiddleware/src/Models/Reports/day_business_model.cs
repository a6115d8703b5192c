/*
 * Holds serializable report rows: a key and value pair with a group-title marker, a per-bill row
 * for a business report, and detail and total rows for chef performance. None of these classes
 * contains logic.
 */
using System;

namespace EVMETOR.Middleware.Models.Reports
{
    /// <summary>
    /// key and value form one printable line, and the string is_group_title marks header lines
    /// without fixing which values count as true.
    /// </summary>
    [Serializable]
    public class DayDraviVioPrintInfoModel
    {
        public string key { get; set; }
        public decimal value { get; set; }
        public string is_group_title { get; set; }
    }

    /// <summary>
    /// Identifiers and dates are strings, while the amount is decimal and the person count is int.
    /// </summary>
    [Serializable]
    public  class day_business_model_customized
    {
        public string bill_no { get; set; }
        public string branch_no { get; set; }
        public string table_no { get; set; }

        public string table_name { get; set; }

        public string table_type_name { get; set; }
        public string dish_no { get; set; }
        public string checkout_date { get; set; }
        public decimal pxys_amt { get; set; }
        public string financial_marking { get; set; }
        /// <summary>
        /// Int, defaulting to 0 when unset.
        /// </summary>
        public int person_cnt { get; set; }
    }


    /// <summary>
    /// Detail rows carry BillNo and TableName, which the total class below lacks, so each detail
    /// row is tied to one bill.
    /// </summary>
    [Serializable]
    public class ChefKpiDetailInfoModel 
    {
        /// <summary>
        /// Empty constructors that keep a public parameterless constructor available, for example
        /// for serializers; all properties keep their defaults.
        /// </summary>
        public ChefKpiDetailInfoModel() { }

        public string ChefId { get; set; }

        public string ChefName { get; set; }

        public string BillNo { get; set; }

        public string TableName { get; set; }

        public string DishNo { get; set; }

        public string DishName { get; set; }

        public string TypeName { get; set; }

        public string SeriesName { get; set; }

        public decimal NumCooking { get; set; }

        /// <summary>
        /// Whole minutes only, while the cooking count is decimal.
        /// </summary>
        public int CookingMinutes { get; set; }

        public string SubGroup { get; set; }
    }

    /// <summary>
    /// Repeats the detail fields except BillNo and TableName, so a total row is not tied to a bill
    /// or table.
    /// </summary>
    [Serializable]
    public class ChefKpiTotalInfoModel
    {
        public ChefKpiTotalInfoModel() { }

        public string ChefId { get; set; }

        public string ChefName { get; set; }

        public string DishNo { get; set; }

        public string DishName { get; set; }

        public string TypeName { get; set; }

        public string SeriesName { get; set; }

        public decimal NumCooking { get; set; }

        public int CookingMinutes { get; set; }

        public string SubGroup { get; set; }
    }
}
