/*
 * Holds the inputs for a report: a DataTable source, an arbitrary data object, an array of
 * ReportViewer parameters, a list of column descriptors and a totals string, each exposed through
 * a plain get/set property with no checks.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using System.Data;


namespace EVMETOR.FOOD.Client

{
    public class CommReport
    {
        private string _strname = "";
        /// <summary>
        /// Defaults to an empty string rather than null, so readers can use it without a null test.
        /// </summary>
        public string TotalCols
        {
            get { return _totalcol; }
            set { _totalcol = value; }
        }
        private string _totalcol = "";
        /// <summary>
        /// Starts as an empty list so callers can add columns without assigning one first; the
        /// setter replaces the whole list instance.
        /// </summary>
        private System.Collections.Generic.List<object> listColumn = new System.Collections.Generic.List<object>();
        public System.Collections.Generic.List<object> ListColumn
        {
            get
            {
                return listColumn;
            }
            set
            {
                listColumn = value;
            }
        }
        /// <summary>
        /// Stays null until DataSource is assigned.
        /// </summary>
        private DataTable _dtdata;
        private object _objdata;
        private ReportParameter[] _rptParam;
        public DataTable DataSource
        {
            set { _dtdata = value; }
            get { return _dtdata; }
        }
        public object ObjData
        {
            set { _objdata = value; }
            get { return _objdata; }
        }
        public ReportParameter[] ReportParams
        {
            get { return _rptParam; }
            set { _rptParam = value; }
        }
    }
}
