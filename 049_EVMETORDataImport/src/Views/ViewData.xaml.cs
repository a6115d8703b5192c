/*
 * Shows the rows of one data type that failed import, grouped by import batch, and exports them to
 * Excel. The constructor binds the batch list from the importer and selects the first batch; that
 * selection raises lbBatch_SelectionChanged, which loads the batch's abnormal rows into the grid.
 * Export reads back the grid's DataTable and can drop rows whose error text marks them as
 * duplicates of existing system data.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using EVMETOR.Toolkit;
using EVMETOR.DataImport.Utils;
using System.Data;
using EVMETOR.Core;
using EVMETOR.Toolkit.Windows;

namespace EVMETOR.DataImport.Views
{
    /// <summary>
    /// ViewData.xaml 的交互逻辑
    /// </summary>
    public partial class ViewData : DialogWindow
    {
        private DataImporter _importer = null;

        private ExcelHelper _excelHelper = null;

        private string _dataType = "";
        /// <summary>
        /// The importer and type name are stored before InitializeComponent because LoadBatches,
        /// run after the controls exist, queries with them.
        /// </summary>
        public ViewData(string typeName, DataImporter importer)
        {
            _importer = importer;
            _dataType = typeName;

            InitializeComponent();

            this.CancelCommand = new Action<object, RoutedEventArgs>(btnClose_Click);

            _excelHelper = new ExcelHelper();
        
            lblCaption.Content = string.Format("未导入异常数据：{0}", typeName);
            // Excluding duplicate rows from export is on by default.
            chkExceptDuplicate.IsChecked = true;

            LoadBatches();


        }

        #region Methods

        private void LoadBatches()
        {
            DataTable dt = _importer.GetImportBatchesExistsAbnormalData(_dataType);

            // oper_date is both the shown text and the selected value; the selection handler reads
            // the same column from the selected row.
            lbBatch.DisplayMemberPath = "oper_date";
            lbBatch.SelectedValuePath = "oper_date";
            lbBatch.ItemsSource = dt.DefaultView;

            // Selecting index 0 triggers the SelectionChanged handler, which fills the grid; with
            // no batches nothing is selected and the grid stays empty.
            if (lbBatch.Items.Count > 0)
            {
                lbBatch.SelectedIndex = 0;
            }
        }

        #endregion


        #region Button Events
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void dgData_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the header numbers rows from 1.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataTable dt = (dgData.ItemsSource as DataView).Table;

                // Deferred query over the grid's table: it is evaluated once for Count and again
                // for CopyToDataTable. A row counts as a duplicate only if its "错误信息" text
                // contains the duplicate marker.
                var expRows = from r in dt.Rows.OfType<DataRow>()
                              where !r["错误信息"].ToString().Contains("导入数据与系统已有数据重复")
                              select r;
                // Blocks export only when duplicates are excluded and none remain; e.g. 5 rows,
                // all duplicates: checked shows the message, unchecked exports all 5. The check
                // also keeps CopyToDataTable from being called on an empty sequence.
                if ((expRows.Count() == 0) && chkExceptDuplicate.IsChecked.Value)
                {
                    this.Information("没有符合条件的数据导出！");
                    return;
                }

                string name = string.Format("异常数据[{0}]", _dataType);
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog()
                {
                    Filter = "Excel文件(*.xls,*.xlsx)|*.xls;*.xlsx",
                    FileName = name,

                };

                var dialogResult = dialog.ShowDialog(this);
                if (dialogResult != null && dialogResult.Value)
                {
                    string filePath = dialog.FileName;

                    var export = chkExceptDuplicate.IsChecked.Value ? expRows.CopyToDataTable() : dt;
                    bool result = _excelHelper.ExportExcel(filePath, export);
                    this.Information(result ? string.Format("文件成功导出在：{0}", filePath) : "文件导出失败！");
                }
            }
            catch (Exception ex)
            {
                this.Information("导出失败：" + ex.Message);
                Logger.Error(ex, "");
            }
            
        }

        private void lbBatch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = lbBatch.SelectedItem as DataRowView;
            // SelectedItem can be null when the selection is cleared; then there is no batch to
            // load and the grid is left as it is.
            if (row == null)
            {
                return;
            }
            // The batch value is converted to DateTime and passed back to the importer to fetch
            // just that batch's abnormal rows.
            DateTime oper_date = Convert.ToDateTime(row["oper_date"]);

             DataTable dt= _importer.GetAbnormalData(_dataType, oper_date );

             dgData.ItemsSource = dt.DefaultView;
        }
        #endregion
    }
}
