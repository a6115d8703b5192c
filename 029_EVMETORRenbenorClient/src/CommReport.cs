/*
 * Holds the inputs for a report: a data table or an arbitrary data object, a column list, a
 * totals-column string and WinForms ReportViewer parameters. Each property is a plain get/set over
 * its backing field with no validation; TotalCols starts as an empty string, ListColumn as an
 * empty list, and ReportParams unset.
 */
using System.Data;
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;

namespace EVMETOR.Renbenor.Client
{
    public class CommReport
    {
        public string TotalCols
        {
            get { return _totalcol; }
            set { _totalcol = value; }
        }
        private string _totalcol = "";

        public List<object> ListColumn
        {
            get { return listColumn; }
            set { listColumn = value; }
        }
        private List<object> listColumn = new List<object>();

        private DataTable _dtdata = null;
        public DataTable DataSource
        {
            get { return _dtdata; }
            set { _dtdata = value; }
        }

        private object _objdata = null;
        public object ObjData
        {
            get { return _objdata; }
            set { _objdata = value; }
        }

        private Microsoft.Reporting.WinForms.ReportParameter[] _rptParam;
        public Microsoft.Reporting.WinForms.ReportParameter[] ReportParams
        {
            get { return _rptParam; }
            set { _rptParam = value; }
        }


    }
}
