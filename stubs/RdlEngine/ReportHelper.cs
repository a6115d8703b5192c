// Stand-in for the report designer/preview engine (ReportDesigner.RdlEngine), a report renderer
// that is not in the tree. It takes the arguments the code hands it and, instead of a rendered
// sheet, shows the report's name, its template file and the query parameters in a plain list
// (as a dialog or not, as asked).
using System.Collections.Generic;
using System.Windows.Forms;

namespace ReportDesigner.RdlEngine
{
    public class PreviewSetting
    {
        public List<string> ExceptedDisplayColumns { get; set; }

        public string ExceptedReplaceString { get; set; }
    }

    public class ReportArgument
    {
        public string Name { get; set; }

        public string CurrentOperator { get; set; }

        public string DatabaseConnectionString { get; set; }

        public string ReportFile { get; set; }

        public Dictionary<string, object> QueryParameters { get; set; }

        public string ApplicationInitinalizationFile { get; set; }

        public bool ShowAsDialog { get; set; }

        public bool IsDemoVersion { get; set; }

        public PreviewSetting PreviewSetting { get; set; }

        public bool ReplaceZeroAsEmptyString { get; set; }
    }

    public static class ReportHelper
    {
        public static Form ShowReportDesigner(ReportArgument args, bool designMode)
        {
            var list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            list.Items.Add(args.Name ?? "");
            list.Items.Add(args.ReportFile ?? "");
            if (args.QueryParameters != null)
                foreach (KeyValuePair<string, object> p in args.QueryParameters)
                    list.Items.Add(p.Key + " = " + p.Value);
            var form = new Form { Text = args.Name ?? "", StartPosition = FormStartPosition.CenterScreen };
            form.Controls.Add(list);
            if (args.ShowAsDialog)
                form.ShowDialog();
            else
                form.Show();
            return form;
        }
    }
}
