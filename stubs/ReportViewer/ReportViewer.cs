// Stand-in for the WinForms report viewer, a report renderer that is not served here. It keeps
// what the code hands it (report definition, data sources, parameters) and shows, instead of a
// rendered report, the report's name and the row count of each data source in a plain list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }

    public enum ZoomMode { Percent, PageWidth, FullPage }

    public enum DisplayMode { Normal, PrintLayout }

    public class ReportParameter
    {
        public ReportParameter() { Values = new List<string>(); }

        public ReportParameter(string name) : this() { Name = name; }

        public ReportParameter(string name, string value) : this(name) { Values.Add(value); }

        public ReportParameter(string name, string[] values) : this(name) { Values.AddRange(values); }

        public ReportParameter(string name, string value, bool visible) : this(name, value) { Visible = visible; }

        public string Name { get; set; }

        public List<string> Values { get; private set; }

        public bool Visible { get; set; } = true;
    }

    public class ReportDataSource
    {
        public ReportDataSource() { }

        public ReportDataSource(string name) { Name = name; }

        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name]
        {
            get
            {
                foreach (ReportDataSource ds in this)
                    if (string.Equals(ds.Name, name, StringComparison.OrdinalIgnoreCase)) return ds;
                return null;
            }
        }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath, IList<ReportParameter> parameters)
        {
            ReportPath = reportPath;
            Parameters = parameters;
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportPath { get; private set; }

        public IList<ReportParameter> Parameters { get; private set; }

        public ReportDataSourceCollection DataSources { get; private set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class LocalReport
    {
        private readonly Dictionary<string, ReportParameter> _parameters = new Dictionary<string, ReportParameter>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _subreports = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public LocalReport() { DataSources = new ReportDataSourceCollection(); }

        public event SubreportProcessingEventHandler SubreportProcessing;

        internal event EventHandler Changed;

        public string ReportPath { get; set; }

        public string ReportEmbeddedResource { get; set; }

        public string DisplayName { get; set; }

        public bool EnableHyperlinks { get; set; }

        public bool EnableExternalImages { get; set; }

        public ReportDataSourceCollection DataSources { get; private set; }

        /// <summary>The report definition (RDLC text) last loaded.</summary>
        public string Definition { get; private set; }

        public void LoadReportDefinition(Stream stream) { Definition = new StreamReader(stream).ReadToEnd(); }

        public void LoadReportDefinition(TextReader reader) { Definition = reader.ReadToEnd(); }

        public void LoadSubreportDefinition(string reportName, Stream stream) { _subreports[reportName] = new StreamReader(stream).ReadToEnd(); }

        public void LoadSubreportDefinition(string reportName, TextReader reader) { _subreports[reportName] = reader.ReadToEnd(); }

        public void SetParameters(ReportParameter parameter) { _parameters[parameter.Name ?? ""] = parameter; }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters) SetParameters(p);
        }

        /// <summary>The data the owner handed to the subreports at the last Refresh.</summary>
        public ReportDataSourceCollection SubreportDataSources { get; } = new ReportDataSourceCollection();

        public IList<ReportParameter> GetParameters() { return new List<ReportParameter>(_parameters.Values); }

        /// <summary>Asks the owner for the data of every loaded subreport, as a renderer would.</summary>
        public void Refresh()
        {
            SubreportDataSources.Clear();
            if (SubreportProcessing != null)
                foreach (string name in _subreports.Keys)
                {
                    var args = new SubreportProcessingEventArgs(name, GetParameters());
                    SubreportProcessing(this, args);
                    foreach (ReportDataSource ds in args.DataSources) SubreportDataSources.Add(ds);
                }
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RenderingCompleteEventArgs : EventArgs
    {
        public RenderingCompleteEventArgs(Exception exception) { Exception = exception; }

        public Exception Exception { get; private set; }
    }

    public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

    public class ReportViewer : UserControl
    {
        private readonly ListBox _summary = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            LocalReport.Changed += (s, e) => ShowSummary();
            Controls.Add(_summary);
        }

        public LocalReport LocalReport { get; private set; }

        public ProcessingMode ProcessingMode { get; set; }

        public ZoomMode ZoomMode { get; set; }

        public int ZoomPercent { get; set; } = 100;

        public bool ShowToolBar { get; set; } = true;

        public bool ShowPrintButton { get; set; } = true;

        public bool ShowExportButton { get; set; } = true;

        public DisplayMode DisplayMode { get; private set; }

        /// <summary>Switching the layout renders the report again (here: lists the summary).</summary>
        public DisplayMode SetDisplayMode(DisplayMode mode) { DisplayMode = mode; ShowSummary(); return mode; }

        public bool ShowProgress { get; set; } = true;

        public bool ShowStopButton { get; set; } = true;

        public event System.ComponentModel.CancelEventHandler RenderingBegin;

        public event RenderingCompleteEventHandler RenderingComplete;

        /// <summary>Renders (here: lists the summary), telling the owner when it begins and ends.</summary>
        public void RefreshReport()
        {
            var begin = new System.ComponentModel.CancelEventArgs();
            RenderingBegin?.Invoke(this, begin);
            if (begin.Cancel) return;
            LocalReport.Refresh();
            RenderingComplete?.Invoke(this, new RenderingCompleteEventArgs(null));
        }

        /// <summary>There is no renderer to print with; the printer choice is offered and nothing is sent.</summary>
        public DialogResult PrintDialog()
        {
            using (var dialog = new System.Windows.Forms.PrintDialog())
                return dialog.ShowDialog(this);
        }

        public void Reset() { LocalReport = new LocalReport(); LocalReport.Changed += (s, e) => ShowSummary(); _summary.Items.Clear(); }

        private void ShowSummary()
        {
            _summary.Items.Clear();
            _summary.Items.Add(LocalReport.DisplayName ?? LocalReport.ReportPath ?? "");
            foreach (ReportDataSource ds in LocalReport.DataSources.Concat(LocalReport.SubreportDataSources))
            {
                int rows = ds.Value is System.Data.DataTable dt ? dt.Rows.Count : ds.Value is ICollection c ? c.Count : 0;
                _summary.Items.Add(ds.Name + ": " + rows);
            }
        }
    }
}
