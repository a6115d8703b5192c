/*
 * Models table data under two naming styles. The KZ types use f-prefixed names for table codes,
 * areas, types and order state, while TableState uses snake_case names with two decimal amounts.
 * KZTableStateMaster pairs a task number with a list of KZTableState rows.
 */
using System.Collections.Generic;

namespace JalviNo.Dinner.KZSocketMiddleware.KZModel
{
    public class KZTableInfo
    {
        public string fTableCode { get; set; }
        public string fTableName { get; set; }
        public string fTableArea { get; set; }
        public string fTableType { get; set; }
        public string fTablePeople { get; set; }
    }

    public class KZTableStateMaster
    {
        public string fTaskNum { get; set; }
        /// <summary>
        /// No constructor creates this list, so it stays null until assigned, and code that
        /// iterates it must check for null first.
        /// </summary>
        public List<KZTableState> resultArray { get; set; }
    }
    public class KZTableState
    {
        public string fOrderNumber { get; set; }
        public string fExtOrderNumber { get; set; }
        public string fTableState { get; set; }
        /// <summary>
        /// fOrderMoney is an int, while TableState keeps its amounts as decimals. Moving a decimal
        /// here needs an explicit cast that drops the fraction, so (int)12.5m gives 12.
        /// </summary>
        public int fOrderMoney { get; set; }
        public string fTableCode { get; set; }
        public string fTableTypeCode { get; set; }
    }

    public class TableState
    {
       
        public string ch_tableno { get; set; }
        public string vch_tablename { get; set; }
        public string ch_billno { get; set; }
        public string is_open { get; set; }
        public decimal amt_havebalance { get; set; }
        public decimal amt_notbalance { get; set; }
        public string kzorderno { get; set; }
        public string ch_typeno { get; set; }
    }
    public class KZTableType
    {
        public string fTableTypeCode { get; set; }
        public string fTableTypeName { get; set; }
        public string fTableTypeRemark { get; set; }
    }

}
