/*
 * Carries one report's payload: a key, a creation time, print and display titles, and the grid
 * columns, grid rows and footer, all held as strings. It also holds a store name, a begin and end
 * date, header text and a print-detail flag. CreateDate is the only non-string member, and the
 * date range and flag are plain strings.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Report
{
    [Serializable]
    public class BaseReportModel
    {
        /// <summary>
        /// The empty constructor sets nothing. Every string starts as null, and CreateDate starts
        /// at DateTime.MinValue.
        /// </summary>
        public BaseReportModel()
        {

        }

        public virtual string Key
        {
            get;
            set;
        }
        public virtual DateTime CreateDate
        {
            get;
            set;
        }
        public virtual string PrintTitle
        {
            get;
            set;
        }
        public virtual string ShowTitle
        {
            get;
            set;
        }
        public virtual string GridColumns
        {
            get;
            set;
        }
        public virtual string GridData
        {
            get;
            set;
        }
        public virtual string FooterData
        {
            get;
            set;
        }

        public string BranchName { get; set; }
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string HeadInfo { get; set; }
        public string isPrintDetail { get; set; }
    }
}
