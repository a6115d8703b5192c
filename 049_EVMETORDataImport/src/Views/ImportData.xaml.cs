/*
 * Lets the user pick one Excel file per data category, then imports the checked categories through
 * a shared DataImporter on a background task, and opens a viewer for rows that failed to import.
 * Import builds a dictionary from each checked row's checkbox Tag (trimmed) to its file path,
 * checks the database connection, asks for a password (preceded by a CheckApi dialog when the VIP
 * row is included), then runs the import. The two RefreshUI overloads marshal control state and
 * timestamped progress lines to the UI thread, so the worker task can call them. The View buttons
 * reuse the same Tags as table names for the importer's abnormal-data queries.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using EVMETOR.Core;
using EVMETOR.DataImport.Utils;
using EVMETOR.Toolkit;
using EVMETOR.DataImport.Checkers;
using EVMETOR.Toolkit.Windows;
using System.Diagnostics;
using System.Windows.Threading;

namespace EVMETOR.DataImport.Views
{
    /// <summary>
    /// ImportData.xaml 的交互逻辑
    /// </summary>
    public partial class ImportData : DialogWindow
    {

        private DataImporter _importer = null;
        public ImportData()
        {
            InitializeComponent();

            // One of the RefreshUI overloads is handed to the importer, so progress reported
            // during Import reaches txtProgress through the dispatcher.
            _importer = new DataImporter(RefreshUI);

            // The dialog's cancel action goes through the same handler as the Close button, so
            // both paths just call Close.
            this.CancelCommand = new Action<object, RoutedEventArgs>(btnClose_Click);

            this.Closing += ImportData_Closing;

            Config c = EVMETOR.Core.Singleton<Config>.Instance;
            // string.Equals is an exact, case-sensitive match; only then is the whole luggage row
            // hidden. Hidden, unlike Collapsed, keeps the row's space in the layout.
            if (c != null && string.Equals(c.ProductName, "eShopFS5"))
            {
                lblCaptionLuggage.Visibility = System.Windows.Visibility.Hidden;
                txtLuggage.Visibility = System.Windows.Visibility.Hidden;
                btnSelectLuggage.Visibility = System.Windows.Visibility.Hidden;
                btnViewLuggage.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        #region Button Events

        /// <summary>
        /// Shared by every Select button: the clicked button's Name decides which text box receives
        /// the chosen path, and a Name not listed below discards the selection.
        /// </summary>
        private void btnSelectFile_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null) return;

            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog()
            {
                Multiselect = false,
                CheckFileExists = true,
                Filter = "Excel文件(*.xls,*.xlsx)|*.xls;*.xlsx",
            };

            bool? result = ofd.ShowDialog(this);
            // ShowDialog returns false or null when the user cancels, so the text boxes keep their
            // previous paths.
            if (!result.HasValue || !result.Value)
                return;

            switch (btn.Name)
            {
                case "btnSelectBranch":
                    txtBranch.Text = ofd.FileName;
                    break;
                case "btnSelectSupplier":
                    txtSupplier.Text = ofd.FileName;
                    break;
                case "btnSelectCustomer":
                    txtCustomer.Text = ofd.FileName;
                    break;
                case "btnSelectItemCls":
                    txtItemCls.Text = ofd.FileName;
                    break;
                case "btnSelectItemBrand":
                    txtItemBrand.Text = ofd.FileName;
                    break;
                case "btnSelectItem":
                    txtItem.Text = ofd.FileName;
                    break;
                case "btnSelectVip":
                    txtVip.Text = ofd.FileName;
                    break;
                case "btnSelectLuggage":
                    txtLuggage.Text = ofd.FileName;
                    break;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            string tableName = "";
            
            // Whether the user wants existing data deleted is read once here and passed to Import
            // as its first argument.
            bool delete = chkDelete.IsChecked.Value;

            Stopwatch sw = new Stopwatch();
            // Maps table name (checkbox Tag) to Excel path. A row is included only when its
            // checkbox is ticked and its path is not blank, so a ticked row with an empty box is
            // silently skipped. Dictionary.Add throws if two checkboxes carry the same trimmed
            // Tag.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(txtBranch.Text.ToString()) && lblCaptionBranch.IsChecked.Value)
            {
                dic.Add(lblCaptionBranch.Tag.ToString().Trim(), txtBranch.Text.ToString());
            }
            if (!string.IsNullOrWhiteSpace(txtSupplier.Text.ToString()) && lblCaptionSupplier.IsChecked.Value)
            {
                dic.Add(lblCaptionSupplier.Tag.ToString().Trim(), txtSupplier.Text.ToString());
            }
            if (!string.IsNullOrWhiteSpace(txtCustomer.Text.ToString()) && lblCaptionCustomer.IsChecked.Value)
            {
                dic.Add(lblCaptionCustomer.Tag.ToString().Trim(), txtCustomer.Text.ToString());
            }
            if (!string.IsNullOrWhiteSpace(txtItemCls.Text.ToString()) && lblCaptionItemCls.IsChecked.Value)
            {
                dic.Add(lblCaptionItemCls.Tag.ToString().Trim(), txtItemCls.Text.ToString());
            }
            if (!string.IsNullOrWhiteSpace(txtItemBrand.Text.ToString()) && lblCaptionItemBrand.IsChecked.Value)
            {
                dic.Add(lblCaptionItemBrand.Tag.ToString().Trim(), txtItemBrand.Text.ToString());
            }
            if (!string.IsNullOrWhiteSpace(txtItem.Text.ToString()) && lblCaptionItem.IsChecked.Value)
            {
                dic.Add(lblCaptionItem.Tag.ToString().Trim(), txtItem.Text.ToString());
            }
            if (!string.IsNullOrWhiteSpace(txtVip.Text.ToString()) && lblCaptionVip.IsChecked.Value)
            {
                dic.Add(lblCaptionVip.Tag.ToString().Trim(), txtVip.Text.ToString());
            }
            if (!string.IsNullOrWhiteSpace(txtLuggage.Text.ToString()) && lblCaptionLuggage.IsChecked.Value)
            {
                dic.Add(lblCaptionLuggage.Tag.ToString().Trim(), txtLuggage.Text.ToString());
            }

            // With nothing to import the user is told so before any database or password check
            // runs.
            if (dic.Count == 0)
            {
                this.Information("没有要导入的数据！");
                return;
            }

            Config conf = EVMETOR.Core.Singleton<Config>.Instance;
            // The connection string is tested before any password prompt, so an invalid database
            // setup stops the import early.
            bool done = conf.CheckConnection(conf.DbConnectionString);
            if (!done)
            {
                this.Information("当前数据库配置无效，请重新配置数据库设置。");
                return;
            }


            // VIP data needs an extra step: CheckApi must return true before the password dialog
            // is shown. Any other CheckApi result ends the click with no message and no import.
            if (!string.IsNullOrWhiteSpace(txtVip.Text.ToString()) && lblCaptionVip.IsChecked.Value)
            {
                bool? rslt = new CheckApi() { Owner = this }.ShowDialog();
                if (rslt == true)
                {
                    CheckPassword pwd = new CheckPassword();
                    pwd.Owner = this;
                    var flag = pwd.ShowDialog();
                    if (flag.HasValue == true && flag.Value == true)
                    {

                        // The log is cleared on the UI thread before the task starts, so messages
                        // from a previous run don't mix with the new ones.
                        txtProgress.Clear();
                        // Import runs off the UI thread; controls are disabled first and
                        // re-enabled at the end. If Import throws, the error is logged and shown
                        // and the form is re-enabled.
                        var task = new Task(() =>
                        {
                            try
                            {
                            // The first call only queues the disable on the dispatcher; the
                            // controls turn off once the UI thread processes it, in order ahead of
                            // the progress line queued next.
                            RefreshUI(false);
                            RefreshUI(string.Format("开始导入：{0}", tableName));

                            sw.Start();
                            // The whole dictionary goes to a single Import call, so the stopwatch
                            // measures all categories together, not each table.
                            var result = _importer.Import(delete, dic);
                            sw.Stop();
                            RefreshUI(string.Format("所有数据导入完成，总耗时：{0}毫秒", sw.ElapsedMilliseconds.ToString()));
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(ex, "");
                                RefreshUI(string.Format("导入失败：{0}", ex.Message));
                            }
                            finally
                            {
                                // Runs on success and on failure, so the form never stays locked
                                // after an exception.
                                RefreshUI(true);
                            }

                        });

                        task.Start();
                    }
                }


            }
            else
            {
                // Path used whenever the VIP row is not part of the import: only the password
                // dialog guards the same background import as above.
                CheckPassword pwd = new CheckPassword();
                pwd.Owner = this;
                var flag = pwd.ShowDialog();
                if (flag.HasValue == true && flag.Value == true)
                {
                    txtProgress.Clear();
                    var task = new Task(() =>
                    {
                        try
                        {
                        RefreshUI(false);
                        RefreshUI(string.Format("开始导入：{0}", tableName));
                        sw.Start();
                        // Same sequence as the VIP path: disable, log start, time the single
                        // Import call, log the total in milliseconds, and re-enable in finally.
                        var result = _importer.Import(delete, dic);
                        sw.Stop();
                        RefreshUI(string.Format("所有数据导入完成，总耗时：{0}毫秒", sw.ElapsedMilliseconds.ToString()));
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "");
                            RefreshUI(string.Format("导入失败：{0}", ex.Message));
                        }
                        finally
                        {
                            RefreshUI(true);
                        }

                    });

                    task.Start();
                }
            }

        }

        /// <summary>
        /// Called from the worker task, so every change is posted through Dispatcher.BeginInvoke
        /// instead of touching controls directly. enable=false disables every checkbox, every
        /// Select and View button and the Close and Import buttons, and makes the path boxes
        /// read-only, leaving the import settings unchangeable while Import runs.
        /// </summary>
        private void RefreshUI(bool enable)
        {
            // Send is the highest dispatcher priority, but BeginInvoke still returns at once; the
            // worker does not wait for the controls to change.
            Dispatcher.BeginInvoke(new Action<bool>(flag =>
            {
                chkDelete.IsEnabled = flag;
                lblCaptionBranch.IsEnabled = flag;
                lblCaptionCustomer.IsEnabled = flag;
                lblCaptionItem.IsEnabled = flag;
                lblCaptionItemBrand.IsEnabled = flag;
                lblCaptionItemCls.IsEnabled = flag;
                lblCaptionSupplier.IsEnabled = flag;
                lblCaptionVip.IsEnabled = flag;
                lblCaptionLuggage.IsEnabled = flag;
                btnSelectBranch.IsEnabled = flag;
                btnSelectCustomer.IsEnabled = flag;
                btnSelectItem.IsEnabled = flag;
                btnSelectItemBrand.IsEnabled = flag;
                btnSelectItemCls.IsEnabled = flag;
                btnSelectSupplier.IsEnabled = flag;
                btnSelectVip.IsEnabled = flag;
                btnSelectLuggage.IsEnabled = flag;
                btnViewBranch.IsEnabled = flag;
                btnViewCustomer.IsEnabled = flag;
                btnViewItem.IsEnabled = flag;
                btnViewItemBrand.IsEnabled = flag;
                btnViewItemCls.IsEnabled = flag;
                btnViewSupplier.IsEnabled = flag;
                btnViewVip.IsEnabled = flag;
                btnViewLuggage.IsEnabled = flag;
                txtBranch.IsReadOnly = !flag;
                txtCustomer.IsReadOnly = !flag;
                txtItem.IsReadOnly = !flag;
                txtItemBrand.IsReadOnly = !flag;
                txtItemCls.IsReadOnly = !flag;
                txtSupplier.IsReadOnly = !flag;
                txtVip.IsReadOnly = !flag;
                txtLuggage.IsReadOnly = !flag;
                btnClose.IsEnabled = flag;
                btnImport.IsEnabled = flag;
            }), DispatcherPriority.Send, enable);
        }

        /// <summary>
        /// Appends one line of the form "[yyyy-MM-dd HH:mm:ss]message" and scrolls to it. The
        /// timestamp is taken when the UI thread runs the queued action, not when the message was
        /// posted.
        /// </summary>
        private void RefreshUI(string msg)
        {
            txtProgress.Dispatcher.BeginInvoke(new Action<string>(s =>
            {
                txtProgress.AppendText(string.Format("[{0}]{1}{2}",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), s, Environment.NewLine));
                txtProgress.ScrollToEnd();
            }), DispatcherPriority.Send, msg);
        }

        /// <summary>
        /// Shared by every View button: the button's Name picks the matching checkbox Tag as the
        /// table name; an unknown Name leaves it empty and the click does nothing.
        /// </summary>
        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null) return;

            string tableName = "";
            switch (btn.Name)
            {
                case "btnViewBranch":
                    tableName = lblCaptionBranch.Tag.ToString().Trim();
                    break;
                case "btnViewSupplier":
                    tableName = lblCaptionSupplier.Tag.ToString().Trim();
                    break;
                case "btnViewCustomer":
                    tableName = lblCaptionCustomer.Tag.ToString().Trim();
                    break;
                case "btnViewItemCls":
                    tableName = lblCaptionItemCls.Tag.ToString().Trim();
                    break;
                case "btnViewItemBrand":
                    tableName = lblCaptionItemBrand.Tag.ToString().Trim();
                    break;
                case "btnViewItem":
                    tableName = lblCaptionItem.Tag.ToString().Trim();
                    break;
                case "btnViewVip":
                    tableName = lblCaptionVip.Tag.ToString().Trim();
                    break;
                case "btnViewLuggage":
                    tableName = lblCaptionLuggage.Tag.ToString().Trim();
                    break;
            }

            if (string.IsNullOrWhiteSpace(tableName))
                return;

            // A count of 0 means there is nothing to view and only a message is shown; any other
            // count opens ViewData modally with the same importer instance.
            var abnormalCount = _importer.CheckExistAbnormalData(tableName);
            if (abnormalCount == 0)
            {
                this.Information("没有异常数据：未进行数据导入或者数据上传不成功！");
            }
            else
            {
                ViewData data = new ViewData(tableName, _importer);
                data.Owner = this;
                data.ShowDialog();
            }
        }
        private void ImportData_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "");
            }
        }
        #endregion
    }
}
