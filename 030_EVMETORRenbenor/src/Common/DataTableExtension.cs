/*
 * Turns a flat DataTable into a grouped report with subtotals. GroupBy sorts a copy by the group
 * columns, adds two boolean flag columns, then calls MakeGroup. MakeGroup walks the group columns
 * level by level, inserting a subtotal row after each group and recursing into it. Rows flagged
 * for merging later have their merge columns blanked, so a repeated group value shows only on its
 * group's first row. The flag column names are public so display code can tell subtotal and merged
 * rows apart.
 */
using System;
using System.Data;
using System.Linq;

namespace EVMETOR.Renbenor.Common
{
    public static class DataTableExtension
    {

        public const string DGV_SUMMARY_COLUMN_NAME = "IsSummaryRow";
        public const string DGV_MERGE_COLUMN_NAME = "NeedMerge";


        /// <summary>
        /// Column names not in the table are dropped without error, and null or empty input is
        /// returned unchanged. Otherwise the result is a new sorted table, so the caller's table
        /// gets no extra columns.
        /// </summary>
        public static DataTable GroupBy(this DataTable data, string[] groupColumns, string[] summaryColumns,string[] mergeColumns)
        {
            if(data==null||data.Rows.Count<=0)
            {
                return data;
            }

            if (groupColumns == null || groupColumns.Length <= 0)
            {
                return data;
            }

            groupColumns = groupColumns.Where(name => data.Columns.Contains(name)).ToArray();

            summaryColumns = summaryColumns ?? new string[0];
            if (summaryColumns != null && summaryColumns.Length > 0)
            {
                summaryColumns = summaryColumns.Where(name => data.Columns.Contains(name)).ToArray();
            }

            mergeColumns = mergeColumns ?? new string[0];
            if (mergeColumns != null && mergeColumns.Length > 0)
            {
                mergeColumns = mergeColumns.Where(name => data.Columns.Contains(name)).ToArray();
            }

            var sort = string.Empty;

            groupColumns.ToList().ForEach(g => sort += string.Format("{0},", g));
            if (sort.EndsWith(","))
            {
                sort = sort.Substring(0, sort.Length-1);
            }
            
            // Sorting by every group column makes each group, at every level, one contiguous run
            // of rows. MakeGroup needs this to place a subtotal directly after a group's last row.
            data = data.Select("", sort).CopyToDataTable();

            data.Columns.Add(new DataColumn(DGV_SUMMARY_COLUMN_NAME, typeof(Boolean)) {DefaultValue=false});
            data.Columns.Add(new DataColumn(DGV_MERGE_COLUMN_NAME, typeof(Boolean)) { DefaultValue = false });

            MakeGroup(data.Rows.OfType<DataRow>().ToArray(), groupColumns, summaryColumns,mergeColumns);


            if (mergeColumns.Length > 0)
            {
                // A flagged row has every merge column cleared, not only the column whose grouping
                // set the flag.
                data.Rows.OfType<DataRow>().Where(r => Convert.ToBoolean(r[DGV_MERGE_COLUMN_NAME])).ToList().ForEach(r =>mergeColumns.ToList().ForEach(name => r[name] = DBNull.Value));
            }

            return data;
        }


        /// <summary>
        /// seed indexes groupColumns for the current level; recursion stops once it runs past the
        /// last column.
        /// </summary>
        static void MakeGroup(DataRow[] rows, string[] groupColumns, string[] summaryColumns, string[] mergeColumns, int seed = 0)
        {
            if (rows == null || rows.Length == 0)
            {
                return ;
            }
            var table = rows.FirstOrDefault().Table;
            if (table == null)
            {
                return ;
            }
            var groupColumn = groupColumns.Skip(seed).Take(1).SingleOrDefault();
            if (string.IsNullOrEmpty(groupColumn))
            {
                return ;
            }
            // LINQ grouping keeps first-appearance order, so on sorted rows the groups follow
            // table order.
            var groups = from r in rows.Select(r => r) group r by r[groupColumn];
            // The projection is lazy; the trailing ToList is what actually runs it.
            groups.Select(g =>
                          {
                              var summary = table.NewRow();
                              // Only string or object key columns get the label; keys of other
                              // types stay empty in the subtotal row.
                              if (table.Columns[groupColumn].DataType.IsAssignableFrom(typeof(string)))
                              {
                                  summary[groupColumn] = "小计:";
                              }
                              summary[DGV_SUMMARY_COLUMN_NAME] = true;
                              foreach (var name in summaryColumns)
                              {
                                  if (mergeColumns.Contains(name))
                                  {
                                      summary[name] = g.FirstOrDefault()[name];
                                      continue;
                                  }
                                  // Values must convert to decimal, and DBNull counts as 0.
                                  summary[name] = g.Where(r => !Convert.ToBoolean(r[DGV_SUMMARY_COLUMN_NAME])).Sum(x => Convert.ToDecimal(x[name].Equals(DBNull.Value) ? 0 : x[name]));
                              }

                              seed = groupColumns.ToList().IndexOf(groupColumn);
                              // The index is read at insertion time because earlier inserts shift
                              // rows. With group columns A and B and sorted rows
                              // (x,1),(x,2),(y,1), x's subtotal goes in at 2. The B subtotals then
                              // land at 1 and 3, pushing x's subtotal to 4, so y's row sits at 5
                              // and its subtotal at 6.
                              var index = table.Rows.IndexOf(g.LastOrDefault()) + 1;
                              table.Rows.InsertAt(summary, index);
                              // A deeper merge level overwrites the merge flags set by the level above.
                              if (mergeColumns.Length > 0 && mergeColumns.Contains(groupColumn))
                              {
                                  g.ToList().ForEach(r => r[DGV_MERGE_COLUMN_NAME] = false);
                                  // The first row of each group keeps its values; the remaining
                                  // rows are marked to be blanked.
                                  g.Skip(1).ToList().ForEach(r => r[DGV_MERGE_COLUMN_NAME] = true);
                              }

                              // The new summary row is not in g, so deeper levels never regroup
                              // subtotal rows.
                              MakeGroup(g.ToArray(), groupColumns, summaryColumns,mergeColumns, ++seed);
                              return new { key = "", summary = summary, index = index };
                          }).ToList();
        }
    }
}
