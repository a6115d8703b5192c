/*
 * Holds the settings for rendering one report with Microsoft.Reporting.WinForms: report and
 * template names, paper name and size, a column list, the data (as a DataTable or any object) and
 * report parameters. Each property is a plain get/set over its own field, with no validation or
 * link between values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Reporting.WinForms;
namespace EVMETOR.Renbenor.Client
{
    public class ReportParameterEntity
    {
        /// <summary>
        /// Backs ReportName and starts empty, not null.
        /// </summary>
        private string _strname = string.Empty;
        /// <summary>
        /// Starts as an empty list, but the setter accepts any value, null included.
        /// </summary>
        private List<object> _listColumn = new List<object>();
        private string _templateName = string.Empty;
        //纸张大小
        private string _paperName = string.Empty;
        //标签宽度
        private double _paperWidth = 21.0;
        //标签高度
        private double _paperHeight = 29.7; 

        public string PaperName
        {
            get { return _paperName; }
            set { _paperName = value; }
        }
        public double PaperWidth
        {
            get
            {
                return _paperWidth;
            }

            set
            {
                _paperWidth = value;
            }
        }

        public double PaperHeight
        {
            get
            {
                return _paperHeight;
            }

            set
            {
                _paperHeight = value;
            }
        }
        public string ReportName
        {
            get { return _strname; }
            set { _strname = value; }
        }

        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }
        public List<object> ListColumn
        {
            get
            {
                return _listColumn;
            }

            set
            {
                _listColumn = value;
            }
        }

        /// <summary>
        /// Both data fields start null, and nothing here requires either one or chooses between
        /// them.
        /// </summary>
        private DataTable _dtdata;
        private Object _objdata;
        public DataTable DataSource
        {
            get { return _dtdata; }
            set { _dtdata = value; }
        }

        public Object ObjData
        {
            get { return _objdata; }
            set { _objdata = value; }
        }

        /// <summary>
        /// Starts null, not empty; the setter stores the caller's array itself, so later changes to
        /// its elements show here.
        /// </summary>
        private ReportParameter[] _rptParam;
        public ReportParameter[] ReportParams
        {
            get { return _rptParam; }
            set { _rptParam = value; }
        }
    }
}
