// Stand-in for the report designer/preview engine (ReportDesigner.RdlEngine), a report renderer
// that is not in the tree. It takes the arguments the code hands it and, instead of a rendered
// sheet, shows the report's name, its template file, the query parameters and the body's rows
// (the query the code left in GlobalShard under IssWstQuerySql, run on the given database, one
// line a row with the values of the template's Data fields) in a plain list (as a dialog or not,
// as asked).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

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
            foreach (string line in BodyLines(args))
                list.Items.Add(line);
            var form = new Form { Text = args.Name ?? "", StartPosition = FormStartPosition.CenterScreen };
            form.Controls.Add(list);
            if (args.ShowAsDialog)
                form.ShowDialog();
            else
                form.Show();
            return form;
        }

        private static IEnumerable<string> BodyLines(ReportArgument args)
        {
            Type shard = Type.GetType("ReportDesigner.Utils.GlobalShard, ReportDesigner.Utils");
            string sql = shard == null ? null : shard.GetMethod("GetData", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .MakeGenericMethod(typeof(string)).Invoke(null, new object[] { "IssWstQuerySql" }) as string;
            if (string.IsNullOrEmpty(sql) || string.IsNullOrEmpty(args.DatabaseConnectionString) || !System.IO.File.Exists(args.ReportFile ?? ""))
                yield break;
            var rdl = new XmlDocument();
            rdl.Load(args.ReportFile);
            List<string> fields = rdl.SelectNodes("//*[local-name()='DataSet'][@Name='Data']//*[local-name()='Field']").Cast<XmlElement>().Select(f => f.GetAttribute("Name")).ToList();
            using (var conn = new SqlConnection(args.DatabaseConnectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                foreach (string name in Regex.Matches(sql, @"@(\w+)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct())
                {
                    object value;
                    if (args.QueryParameters != null && args.QueryParameters.TryGetValue(name, out value))
                        cmd.Parameters.AddWithValue("@" + name, value ?? DBNull.Value);
                }
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    var columns = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
                    List<string> shown = fields.Where(f => columns.Contains(f)).ToList();
                    while (reader.Read())
                        yield return string.Join("  ", shown.Select(f => Convert.ToString(reader[f])));
                }
            }
        }
    }
}
