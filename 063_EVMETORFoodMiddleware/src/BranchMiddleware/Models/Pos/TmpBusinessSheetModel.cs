/*
 * Header of a temporary business sheet: order and table identity, Cost, an operator date kept as
 * text, a BusType and a list of detail lines. OperDate is parsed from OperDateText on every read.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class TmpBusinessSheetModel
    {
        public string OrderNo { get; set; }

        public string TableNo { get; set; }

        public string TableName { get; set; }

        public decimal Cost { get; set; }

        public string OrderName { get; set; }

        public string OperDateText { get; set; }
        public DateTime OperDate
        {
            get
            {
                // DateTime.TryParse uses the current culture. When the text is null, empty or
                // unparsable, such as "abc", the result is DateTime.MinValue.
                DateTime ret = DateTime.MinValue;
                DateTime.TryParse(this.OperDateText, out ret);
                return ret;
            }
            // Assignments are discarded; only changing OperDateText changes OperDate.
            set { }
        }

        public string BusType { get; set; }

        public IList<TmpBusinessSheetDetailModel> Details { get; set; }

        /// <summary>
        /// Details starts as an empty list, so lines can be added without a null check.
        /// </summary>
        public TmpBusinessSheetModel()
        {
            Details = new List<TmpBusinessSheetDetailModel>();
        }
    }
}
