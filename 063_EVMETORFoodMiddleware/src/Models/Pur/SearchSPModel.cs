/*
 * Holds two plain data shapes with no logic. SearchSPModel gathers query filters: a name, a date
 * range, an operator, a stock number, zwNO and zwName, and filter text. spModel is one row keyed
 * by stockNO and seq, with department, operator, status, time, opinion and reason fields.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    public class SearchSPModel
    {
        public string Salename { get; set; }

        /// <summary>
        /// hasQuery, T and seq are value types and read false or 0 on a new instance. BeginDate,
        /// EndDate and age1 are nullable and read null, so an unset date bound can be told apart
        /// from a real one.
        /// </summary>
        public bool hasQuery { get; set; }

        public DateTime? BeginDate { get; set; }

        public DateTime? EndDate { get; set; }

        public int T { get; set; }

        public int? age1 { get; set; }


        public string zwNO { get; set; }
        public string zwName { get; set; }
        public string operID { get; set; }
        public string isAdd { get; set; }

        public string XZBM { get; set; }

        public int seq { get; set; }

        public string StockNo { get; set; }
        public string option { get; set; }
        public string filterON { get; set; }
        public string filterString { get; set; }
    }

    public class spModel
    {
        public string stockNO { get; set; }
        public string vch_deptname { get; set; }
        public int seq { get; set; }
        public string vch_operator { get; set; }
        public string status { get; set; }
        /// <summary>
        /// cdt is nullable, so a row without a time reads null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? cdt { get; set; }
        public string opinion { get; set; }
        public string reasonNO { get; set; }
        public string reasonName { get; set; }
        public string type { get; set; }
        public string cu { get; set; }

    }
}
