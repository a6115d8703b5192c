/*
 * Handles the device-settings form's pages for barcode-scale goods, the serial electronic scale,
 * kitchen printers and label printers. The scale goods live in dgItem.DtSource. btnQAddItem_Click
 * adds weighed items that are not yet in the table. SavedgItem checks every row and turns it into
 * a t_rm_balance_branch entity saved for GVar.StockNo. btn_downloadItems writes the selected rows
 * to a local text file, saves, then passes them to FrmElectronicWeigher. BeforeSysDataClear runs
 * each page's initializer only when its key is not yet in _lstLoaded. SaveParm checks an operator
 * grant, then runs every page's save method in a fixed chain that stops at the first false.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.BLL;
using System.IO;
using EVMETOR.Renbenor.Device.Balance;
using EVMETOR.Renbenor.Common;
using System.Drawing.Printing;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 设备设置
    /// </summary>
    public partial class FrmMivotorSettingForDevice : FrmSetting
    {
        #region 商品信息
        /// <summary>
        /// Loads the branch's weighed items with GetItemInfoByAllWeight and appends each one whose
        /// item_no is not already in the grid's table. Items already present keep their current
        /// values. The flow number is the table's highest flow plus one, read again for every new
        /// row, so the added rows are numbered one after another. For example, with an empty table
        /// Max(flow) is DBNull, flow stays 0 and the first row gets 1. On the next pass Max is 1,
        /// so that row gets 2.
        /// </summary>
        private void btnQAddItem_Click(object sender, EventArgs e)
        {
            BDItemInfoBll bll = new BDItemInfoBll();
            RMBalanceBranchBll branchbll = new RMBalanceBranchBll();
            DataTable dt = bll.GetItemInfoByAllWeight(GVar.StockNo);
            int flow = 0;
            decimal bransalprice = 0;
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Duplicates are found by item_no alone. Nothing else about an existing row is
                    // compared or updated.
                    DataRow[] drs = dgItem.DtSource.Select(string.Format(" item_no = '{0}'", dt.Rows[i]["item_no"]));
                    if (drs.Length <= 0)
                    {
                        if (dgItem.DtSource.Compute("Max(flow)", "") != System.DBNull.Value)
                        {
                            int.TryParse(dgItem.DtSource.Compute("Max(flow)", "").ToString(), out flow);
                        }
                        DataRow row = dgItem.DtSource.NewRow();
                        row["flow"] = flow + 1;
                        row["item_no"] = dt.Rows[i]["item_no"];
                        row["item_name"] = dt.Rows[i]["item_name"];
                        row["item_subno"] = dt.Rows[i]["item_subno"];
                        row["item_subname"] = dt.Rows[i]["item_subname"];
                        row["partno"] = cbBPartNo.Text.Trim();
                        row["unit"] = SIString.TryStr(dt.Rows[i]["unit_no"]);
                        row["price"] = SIString.TryDec(dt.Rows[i]["price"]);
                        row["sale_price"] = SIString.TryDec(dt.Rows[i]["sale_price"]);
                        row["change_price"] = SIString.TryDec(dt.Rows[i]["change_price"]);
                        row["en_dis"] = SIString.TryDec(dt.Rows[i]["en_dis"]);
                        row["usedate"] = SIString.TryStr(dt.Rows[i]["usedate"]).Trim();
                        //如果PLU状态为选中，并且不是涪陵电商称
                        if (cBxPlu.Checked && !_bDibaoQingFeng)
                        {
                            row["id"] = SIString.TryStr(dt.Rows[i]["item_no"]);
                        }
                        else
                        {
                            row["id"] = row["flow"];
                        }
                        // An empty measure_flag is stored as the text "0", "2" becomes 计数, and any
                        // other value becomes 计重. SavedgItem maps these texts back to "1", "2" or
                        // "0".
                        string strWeight = SIString.TryStr(dt.Rows[i]["measure_flag"]);
                        if (string.IsNullOrEmpty(strWeight))
                        {
                            row["weighing"] = "0";
                        }
                        else if (strWeight == "2")
                        {
                            row["weighing"] = "计数";
                        }
                        else
                        {
                            row["weighing"] = "计重";
                        }
                        // Packaging and the other1–other8 fields start as the string "0". Tare and
                        // pack weight start as decimal zero.
                        row["bartype"] = comboBoxBarType.Text;
                        row["packtype"] = "0";
                        row["tare"] = 0m;
                        row["packweight"] = 0m;
                        row["packerror"] = "0";
                        row["account"] = "0";
                        row["other1"] = "0";
                        row["other2"] = "0";
                        row["other3"] = "0";
                        row["other4"] = "0";
                        row["other5"] = "0";
                        row["other6"] = "0";
                        row["other7"] = "0";
                        row["other8"] = "0";
                        // A branch-specific price from GetPSPrice replaces the item's sale price
                        // only when it is above zero. A zero or negative result keeps the price
                        // from the item data.
                        bransalprice = branchbll.GetPSPrice(GVar.StockNo, SIString.TryStr(row["item_no"]));
                        if (bransalprice > 0)
                        {
                            row["sale_price"] = bransalprice;
                        }
                        dgItem.DtSource.Rows.Add(row);
                    }
                }
                // Added rows are marked unchanged. SavedgItem builds its list from every row
                // regardless of row state, so the new rows are still saved.
                dgItem.DtSource.AcceptChanges();
            }
        }

        /// <summary>
        /// Updates each grid row's sale_price from the branch price, skipping rows whose branch
        /// price is zero or less. Only the grid's values change; nothing reaches the store until
        /// SavedgItem runs.
        /// </summary>
        private void butSh_Click(object sender, EventArgs e)
        {
            if (dgItem.RowCount <= 0)
            {
                return;
            }
            decimal bransalprice = 0;
            RMBalanceBranchBll branchbll = new RMBalanceBranchBll();
            for (int i = 0; i < dgItem.RowCount; i++)
            {
                bransalprice = branchbll.GetPSPrice(GVar.StockNo, SIString.TryStr(dgItem["item_no", i].Value).Trim());
                if (bransalprice > 0)
                {
                    dgItem["sale_price", i].Value = bransalprice;
                }
            }
            MsgBox.Show("刷新成功！");
        }

        /// <summary>
        /// Removes the selected grid rows' underlying DataRows from the bound table. Nothing
        /// happens when there is no current row. The removal is not stored until the goods are
        /// saved.
        /// </summary>
        private void btnDelItem_Click(object sender, EventArgs e)
        {
            DataTable dt = dgItem.DataSource as DataTable;
            if (dgItem.CurrentRow != null)
            {
                // Tracing the loop: j goes down and up again each pass, so it stays 0, while i
                // counts down from the selected count. SelectedRows[0] is therefore removed once
                // per originally selected row. This relies on each removal dropping that row from
                // SelectedRows.
                for (int i = dgItem.SelectedRows.Count, j = 0; (j >= 0) && (j < i); i--, j--, j++)
                {
                    dt.Rows.Remove((dgItem.SelectedRows[j].DataBoundItem as DataRowView).Row);
                }
            }
        }

        /// <summary>
        /// 条码秤商品: the branch's scale goods (t_rm_balance_branch, with the item's name, code and
        /// price) for the goods page. The columns the page's buttons fill that the stored rows
        /// lack are added, and the weighing code shows as the text SavedgItem maps back (1 计重,
        /// 2 计数; any other code stays as stored).
        /// </summary>
        private void InitBalance()
        {
            DataTable dt = new RMBalanceBranchBll().GetList(GVar.StockNo);
            foreach (string col in new[] { "flow", "id", "partno", "item_no", "item_name", "item_subno", "item_subname", "unit", "weighing", "usedate", "bartype",
                "packtype", "packerror", "account", "other1", "other2", "other3", "other4", "other5", "other6", "other7", "other8" })
            {
                if (!dt.Columns.Contains(col)) dt.Columns.Add(col, typeof(string));
            }
            foreach (string col in new[] { "price", "sale_price", "change_price", "en_dis", "tare", "packweight" })
            {
                if (!dt.Columns.Contains(col)) dt.Columns.Add(col, typeof(decimal));
            }
            foreach (DataRow row in dt.Rows)
            {
                string weighing = SIString.TryStr(row["weighing"]).Trim();
                if (weighing == "1") row["weighing"] = "计重";
                else if (weighing == "2") row["weighing"] = "计数";
            }
            // Accepting here keeps the 1/2-to-text rewrite of weighing from counting as an edit of
            // the loaded rows.
            dt.AcceptChanges();
            dgItem.DtSource = dt;
            dgItem.DataBind();
        }

        /// <summary>
        /// The success message appears only when SavedgItem returns true. A validation failure has
        /// already shown its own message. A false from SaveData shows nothing here.
        /// </summary>
        private void btnSavItem_Click(object sender, EventArgs e)
        {
            if (!SavedgItem()) { return; }
            MsgBox.Show("保存成功！");
        }
        #endregion
        /// <summary>
        /// Checks every row before anything is stored, and any failed check returns false before
        /// SaveData is called. Each row needs a flow. Each row also needs an id unless
        /// _bDibaoQingFeng is set. In that mode, ids that are filled in must differ from those of
        /// all later rows. Each entity gets its weighing text turned back into a code, an empty
        /// unit, the current branch number and a trimmed id. The whole list is then passed to
        /// SaveData for GVar.StockNo.
        /// </summary>
        private bool SavedgItem()
        {
            dgItem.DtSource.AcceptChanges();
            List<t_rm_balance_branch> listData = new List<t_rm_balance_branch>();
            RMBalanceBranchBll bllbranch = new RMBalanceBranchBll();
            foreach (DataRow row in dgItem.DtSource.Rows)
            {
                if (string.IsNullOrEmpty(row["flow"].ToString()))
                {
                    MsgBox.Show("商品[" + row["item_no"].ToString() + "]的流水号不能为空！");
                    return false;
                }
                if (string.IsNullOrEmpty(row["id"].ToString()) && !_bDibaoQingFeng)
                {
                    MsgBox.Show("商品[" + row["item_no"].ToString() + "]的商品称内码不能为空！");
                    return false;
                }
                if (_bDibaoQingFeng && !string.IsNullOrEmpty(row["id"].ToString()))
                {
                    //电商秤的时候id冲突会导致电子称里面未录入货号的下载后货号相同

                    int curid = dgItem.DtSource.Rows.IndexOf(row);
                    for (int i = curid + 1; i < dgItem.DtSource.Rows.Count; i++)
                    {
                        // This reads the id from the table row at this index, so grid sorting does
                        // not affect the comparison.
                        string tmpID = dgItem.DtSource.Rows[i]["id"].ToString();
                        if (!string.IsNullOrEmpty(row["id"].ToString()) && tmpID == row["id"].ToString().Trim())
                        {
                            // The row numbers in the message are 1-based (index plus one). The
                            // focus then moves to the later duplicate's id cell.
                            MsgBox.Show("第 " + (curid + 1).ToString() + " 行与第 " + (i + 1).ToString() + " 行快捷键相同！");
                            dgItem.Focus();
                            dgItem.CurrentCell = dgItem.Rows[i].Cells["id"];
                            return false;
                        }
                    }

                }

                // A row that DataRowToIEntity cannot turn into a t_rm_balance_branch is skipped
                // without a message and is not in the saved list.
                t_rm_balance_branch entity = bllbranch.DataRowToIEntity(row) as t_rm_balance_branch;
                if (entity != null)
                {
                    if (SIString.TryStr(row["weighing"]) == "计重")
                    {
                        entity.weighing = "1";
                    }
                    else if (SIString.TryStr(row["weighing"]) == "计数")
                    {
                        entity.weighing = "2";
                    }
                    else
                    {
                        entity.weighing = "0";
                    }
                    // The unit is always saved empty, whatever the row holds. The branch number is
                    // always the current GVar.StockNo.
                    entity.unit = string.Empty;
                    entity.branch_no = GVar.StockNo;
                    if (!string.IsNullOrEmpty(entity.id))
                    {
                        entity.id = entity.id.Trim();
                    }
                    listData.Add(entity);
                }
            }
            return bllbranch.SaveData(GVar.StockNo, listData);

        }

        /// <summary>
        /// Does nothing in _bDibaoQingFeng mode, where ids are kept as entered. Otherwise every
        /// row's id is rewritten when the box changes: to item_no when checked, or to flow when
        /// unchecked. Any id typed in by hand is replaced.
        /// </summary>
        private void cBxPlu_CheckedChanged(object sender, EventArgs e)
        {
            if (_bDibaoQingFeng)
            {
                return;
            }
            DataTable dt = new DataTable();
            dt = (DataTable)dgItem.DataSource;
            if (dt == null)
            {
                return;
            }
            foreach (DataRow row in dt.Rows)
            {
                if (cBxPlu.Checked && !_bDibaoQingFeng)
                {
                    row["id"] = row["item_no"];
                }
                else
                {
                    row["id"] = row["flow"];
                }

            }
        }

        #region 电子秤
        /// <summary>
        /// Fills the scale list from BalanceFatory.GetListName, then selects the stored value for
        /// each serial setting. The defaults are NONE, COM1, 8, 9600, 1, N and 1024. The port, data
        /// bit, baud, stop bit, parity and buffer lists are not filled here. A stored value is
        /// selected only if it is already one of that list's items; otherwise the first item is
        /// selected. Any exception is rethrown to the caller.
        /// </summary>
        public bool InitScale()
        {
            try
            {
                //电子台秤
                cbbScale.Items.Clear();
                List<string> tmplist = BalanceFatory.GetListName();
                foreach (string s in tmplist)
                {
                    // This one scale name, matched case-insensitively, is listed only when
                    // enableTLDiSmart is set. All other names are always listed.
                    if (s.ToUpper() == "托利多ISMART")
                    {
                        if (enableTLDiSmart)
                            cbbScale.Items.Add(s);
                    }
                    else
                        cbbScale.Items.Add(s);
                }
                // _strValue is reused as a holder for each setting read in turn, so its value
                // after this method is the buffer setting.
                _strValue = GetParmValue("device", "scale_name", "NONE");
                if (cbbScale.Items.Contains(_strValue))
                {
                    cbbScale.Text = _strValue;
                }
                else
                {
                    cbbScale.SelectedIndex = 0;
                }
                _strValue = GetParmValue("device", "scale_port", "COM1");
                if (cbbScalePort.Items.Contains(_strValue))
                {
                    cbbScalePort.Text = _strValue;
                }
                else
                {
                    cbbScalePort.SelectedIndex = 0;
                }
                _strValue = GetParmValue("device", "scale_databit", "8");
                if (cbbScaledatabit.Items.Contains(_strValue))
                {
                    cbbScaledatabit.Text = _strValue;
                }
                else
                {
                    cbbScaledatabit.SelectedIndex = 0;
                }
                _strValue = GetParmValue("device", "scale_bond", "9600");
                if (cbbScalebond.Items.Contains(_strValue))
                {
                    cbbScalebond.Text = _strValue;
                }
                else
                {
                    cbbScalebond.SelectedIndex = 0;
                }
                _strValue = GetParmValue("device", "scale_stopbit", "1");
                if (cbbScalestopbit.Items.Contains(_strValue))
                {
                    cbbScalestopbit.Text = _strValue;
                }
                else
                {
                    cbbScalestopbit.SelectedIndex = 0;
                }
                _strValue = GetParmValue("device", "scale_check", "N");
                if (cbbScalecheck.Items.Contains(_strValue))
                {
                    cbbScalecheck.Text = _strValue;
                }
                else
                {
                    cbbScalecheck.SelectedIndex = 0;
                }
                _strValue = GetParmValue("device", "scale_buf", "1024");
                if (cbbScalebuf.Items.Contains(_strValue))
                {
                    cbbScalebuf.Text = _strValue;
                }
                else
                {
                    cbbScalebuf.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Writes the seven combo texts as they stand, with no checks. It always returns true, so
        /// it never stops SaveParm's chain.
        /// </summary>
        public bool SaveScale()
        {
            SaveValueForPos("device", "scale_name", cbbScale.Text);
            SaveValueForPos("device", "scale_port", cbbScalePort.Text);
            SaveValueForPos("device", "scale_databit", cbbScaledatabit.Text);
            SaveValueForPos("device", "scale_bond", cbbScalebond.Text);
            SaveValueForPos("device", "scale_stopbit", cbbScalestopbit.Text);
            SaveValueForPos("device", "scale_check", cbbScalecheck.Text);
            SaveValueForPos("device", "scale_buf", cbbScalebuf.Text);
            return true;
        }

        // 删除电子称的现有货号
        private void btnDelWgt_Click(object sender, EventArgs e)
        {
            try
            {
                // The static serial settings on BalanceFatory come from the combos' current text,
                // not the saved values, so clearing works before saving. Convert.ToByte throws on
                // non-numeric text, and Convert.ToChar throws unless the parity text is one
                // character. Both end in the catch below.
                BalanceFatory.PrinterPort = cbbScalePort.Text;
                BalanceFatory.ByteSize = Convert.ToByte(cbbScaledatabit.Text);
                BalanceFatory.BaudRate = SIString.TryInt(cbbScalebond.Text);
                BalanceFatory.StopBits = Convert.ToByte(cbbScalestopbit.Text);
                BalanceFatory.Cparity = Convert.ToChar(cbbScalecheck.Text);

                // GetEnums maps the selected scale text to a BalanceType. NONE returns without any
                // message.
                BalanceType type = BalanceFatory.GetEnums(cbbScale.Text);
                if (type == BalanceType.NONE) return;

                BalanceFatory.SetWieght(type);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user, so a failed clear is reported.
                string f = ex.Message;
                MsgBox.Show("清除失败！" + f);
            }
        }

        //测试电子称
        private void btnScaleTest_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same serial setup as the clear button. GetData fills dec by reference
                // with the reading and reports success through its return value. Any exception is
                // shown as a plain failure without its text.
                BalanceFatory.PrinterPort = cbbScalePort.Text;
                BalanceFatory.ByteSize = Convert.ToByte(cbbScaledatabit.Text);
                BalanceFatory.BaudRate = SIString.TryInt(cbbScalebond.Text);
                BalanceFatory.StopBits = Convert.ToByte(cbbScalestopbit.Text);
                BalanceFatory.Cparity = Convert.ToChar(cbbScalecheck.Text);

                BalanceType type = BalanceFatory.GetEnums(cbbScale.Text);
                if (type == BalanceType.NONE) return;
                decimal dec = 0;
                if (BalanceFatory.GetData(type, ref dec))
                {
                    MsgBox.Show("测试成功！输出： " + dec.ToString());
                }
                else
                {
                    MsgBox.Show("测试失败！");
                }
            }
            catch (Exception)
            {
                MsgBox.Show("测试失败！");
            }
        }
        #endregion
        #region 厨房打印机
        /// <summary>
        /// 读取打印机设置
        /// </summary>
        /// <returns></returns>
        private bool InitKitchenPrinter()
        {
            // Each of the four printer combos gets "NONE" first and then every installed printer
            // name, so index 0 is always NONE. The style combos are reset to their first item. The
            // tagged-combo loop below may then replace any of these with stored values.
            cbxKitchenPrinter1.Items.Clear();
            cbxKitchenPrinter2.Items.Clear();
            cbxKitchenPrinter3.Items.Clear();
            cbxKitchenPrinter4.Items.Clear();
            cbxKitchenPrinter1.Items.Add("NONE");
            cbxKitchenPrinter2.Items.Add("NONE");
            cbxKitchenPrinter3.Items.Add("NONE");
            cbxKitchenPrinter4.Items.Add("NONE");
            foreach (var pname in PrinterSettings.InstalledPrinters)
            {
                cbxKitchenPrinter1.Items.Add(pname);
                cbxKitchenPrinter2.Items.Add(pname);
                cbxKitchenPrinter3.Items.Add(pname);
                cbxKitchenPrinter4.Items.Add(pname);
            }
            cbxKitchenStyle1.SelectedIndex = 0;
            cbxKitchenStyle2.SelectedIndex = 0;
            cbxKitchenStyle3.SelectedIndex = 0;
            cbxKitchenStyle4.SelectedIndex = 0;
            // Every ComboBox on tpKitchenPrinter with a non-empty Tag is looked up in _sysData,
            // with the Tag as sys_var_id and _pos_id as branch_no. A row with a non-null value
            // selects that value. SaveKitchenPrinter writes back under the same Tag keys.
            foreach (Control cl in tpKitchenPrinter.Controls)
            {
                ComboBox cb = cl as ComboBox;
                if (cb != null && cb.Tag != null && !string.IsNullOrEmpty(cb.Tag.ToString()))
                {
                    DataRow drow = _sysData.Select(string.Format("sys_var_id='{0}' and branch_no='{1}'", cb.Tag.ToString(), _pos_id)).FirstOrDefault();
                    if (drow != null && !drow["sys_var_value"].Equals(System.DBNull.Value))
                        cb.SelectedItem = drow["sys_var_value"];
                }
            }
            return true;
        }
        /// <summary>
        /// 保存打印机设置
        /// </summary>
        /// <returns></returns>
        private bool SaveKitchenPrinter()
        {
            // Saves the selected item of each tagged ComboBox under its Tag, the same keys
            // InitKitchenPrinter reads. It always returns true.
            foreach (Control cl in tpKitchenPrinter.Controls)
            {
                ComboBox cb = cl as ComboBox;
                if (cb != null && cb.Tag != null && !string.IsNullOrEmpty(cb.Tag.ToString()))
                {
                    SaveValueForPos(cb.Tag.ToString(), cb.SelectedItem);
                }
            }
            return true;
        }
        #endregion
        #region 标签打印
        /// <summary>
        /// 读取标签打印机设置
        /// </summary>
        private void InitLabelPrinterSetting()
        {
            // Reads the label printer settings from the ini file in the application's startup
            // folder, with defaults for missing keys. A port of "usb" in any case shows the
            // printer-name field. This method only shows it;
            // cboLabelPrinterPort_SelectedIndexChanged both shows and hides it.
            string iniFile = Path.Combine(Application.StartupPath, "renbenor9.ini");
            string printname = SIIniFile.GetLocalSysParam("device", "label_printer_name", "", iniFile);
            string printmodel = SIIniFile.GetLocalSysParam("device", "label_printer_model", "NONE", iniFile);
            string printport = SIIniFile.GetLocalSysParam("device", "label_printer_port", "NONE", iniFile);
            string printheight = SIIniFile.GetLocalSysParam("device", "label_print_height", "37", iniFile);
            string printwidth = SIIniFile.GetLocalSysParam("device", "label_print_width", "60", iniFile);
            string rowheight = SIIniFile.GetLocalSysParam("device", "label_print_rowheight", "25", iniFile);
            this.txtPrinterName.Text = printname;
            this.cboLabelPrinterModel.Text = printmodel;
            this.cboLabelPrinterPort.Text = printport;
            this.txtLabelPrintHeight.Text = printheight;
            this.txtLabelPrintWidth.Text = printwidth;
            this.txtRowHeight.Text = rowheight;
            if (printport.Equals("usb", StringComparison.CurrentCultureIgnoreCase))
            {
                this.lblPrinterName.Visible = true;
                this.txtPrinterName.Visible = true;
            }
        }
        /// <summary>
        /// Rejects an exact "USB" port with an empty driver name. Height, width and row height must
        /// each parse as an int or be empty. For example, "37" passes, "3.5" is rejected with its
        /// message, and "" is stored as "0". Any failure returns false before anything is written.
        /// </summary>
        private bool SaveLabelPrinterSetting()
        {
            string printname = this.txtPrinterName.Text.Trim();
            string printport = this.cboLabelPrinterPort.Text.Trim();
            if (printport.Equals("USB") && string.IsNullOrEmpty(printname))
            {
                MsgBox.Show("请设置USB口打印机的驱动名称!");
                return false;
            }
            bool intpr = true;
            int intvalue = 0;
            intpr = int.TryParse(this.txtLabelPrintHeight.Text.Trim(), out intvalue);
            if (!intpr && this.txtLabelPrintHeight.Text.Trim() != "")
            {
                MsgBox.Show("标签纸高度不是正确的数字!");
                return false;
            }

            intpr = int.TryParse(this.txtLabelPrintWidth.Text.Trim(), out intvalue);
            if (!intpr && this.txtLabelPrintWidth.Text.Trim() != "")
            {
                MsgBox.Show("标签纸宽度不是正确的数字!");
                return false;
            }

            intpr = int.TryParse(this.txtRowHeight.Text.Trim(), out intvalue);
            if (!intpr && this.txtRowHeight.Text.Trim() != "")
            {
                MsgBox.Show("打印字体行高不是正确的数字!");
                return false;
            }

            SetLocalSysParam("device", "label_printer_name", this.txtPrinterName.Text.Trim());
            SetLocalSysParam("device", "label_printer_model", this.cboLabelPrinterModel.Text.Trim());
            SetLocalSysParam("device", "label_printer_port", this.cboLabelPrinterPort.Text.Trim());
            SetLocalSysParam("device", "label_print_height", (this.txtLabelPrintHeight.Text.Trim() == "" ? "0" : this.txtLabelPrintHeight.Text.Trim()));
            SetLocalSysParam("device", "label_print_width", this.txtLabelPrintWidth.Text.Trim() == "" ? "0" : this.txtLabelPrintWidth.Text.Trim());
            SetLocalSysParam("device", "label_print_rowheight", this.txtRowHeight.Text.Trim() == "" ? "0" : this.txtRowHeight.Text.Trim());


            return true;
        }

        private void cboLabelPrinterPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Visibility follows an exact, case-sensitive "USB" match. InitLabelPrinterSetting
            // ignores case when it loads the port.
            this.lblPrinterName.Visible = this.cboLabelPrinterPort.Text.Equals("USB");
            this.txtPrinterName.Visible = this.cboLabelPrinterPort.Text.Equals("USB");
        }
        #endregion
        /// <summary>
        /// Each page's initializer runs only if its tree-node key is missing from _lstLoaded, and
        /// the key is then added. Later calls skip pages already loaded. The kitchen printer page
        /// reads _sysData here.
        /// </summary>
        protected override void BeforeSysDataClear()
        {
            //基础设置
            if (!_lstLoaded.Contains("tvCashBox"))
            {
                InitCashBox();//钱箱设置
                _lstLoaded.Add("tvCashBox");
            }
            if (!_lstLoaded.Contains("tvDisplayer"))
            {
                InitDisplayer();//顾客显示屏
                _lstLoaded.Add("tvDisplayer");
            }
            if (!_lstLoaded.Contains("tvIcCard"))
            {
                InitReader();//IC 读卡器
                _lstLoaded.Add("tvIcCard");
            }
            if (!_lstLoaded.Contains("tvBalance"))
            {
                InitBalance();//条码秤商品
                _lstLoaded.Add("tvBalance");
            }
            if (!_lstLoaded.Contains("tvDouble"))
            {
                InitDouble();//双屏设置
                _lstLoaded.Add("tvDouble");
            }
            if (!_lstLoaded.Contains("tvScale"))
            {
                InitScale();//电子台秤设置
                _lstLoaded.Add("tvScale");
            }
            if (!_lstLoaded.Contains("tvPdj"))
            {
                initDg();//平电子称下传
                _lstLoaded.Add("tvPdj");
            }

            if (!_lstLoaded.Contains("tvKitchenPrinter"))
            {
                InitKitchenPrinter();
                _lstLoaded.Add("tvKitchenPrinter");
            }
            if (!_lstLoaded.Contains("tvSbPrinter"))
            {
                InitLabelPrinterSetting();
                _lstLoaded.Add("tvSbPrinter");
            }
        }

        protected override bool SaveParm()
        {
            // The grant string for this function is read for the current operator, and its second
            // character must be "1" to allow editing. The string needs at least two characters for
            // Substring(1, 1).
            string strRight = BLL.GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, "4121");
            bool isAllow = (strRight.Substring(1, 1) == "1");

            if (!isAllow)
            {
                MsgBox.Show("没有编辑权限！");
                return false;
            }
            // && stops at the first false, and the saves before it have already run. For example,
            // if SaveDoulb returns false, the scale, kitchen and label settings are not saved.
            // Label validation comes last, so its error appears after every other page has been
            // saved.
            return SavePDJ() && SavePinter() && SavaCashBox() && SavaDisplayer() && SaveReader() && SaveDoulb() && SaveScale()
               && SaveKitchenPrinter() && SaveLabelPrinterSetting();
        }


        /// <summary>
        /// Runs only when GetDefaultPOS finds rows for _pos_id. The POS code then chosen in the
        /// search dialog loads that POS's system data into _sysData, and InitControl redisplays it.
        /// An empty result from the dialog leaves everything as it was.
        /// </summary>
        protected override void btnDefault_Click(object sender, EventArgs e)
        {
            SYSSystemBll bllsystem = new SYSSystemBll();
            DataTable dt = bllsystem.GetDefaultPOS(_pos_id);
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Show("当前暂无默认信息！");
                return;
            }
            FormCommon.FrmSearchCode frmsearch = new FormCommon.FrmSearchCode(SearchCodeFlag.默认POS, "POS编码:");
            frmsearch.ShowDialog();
            if (frmsearch.Value != "")
            {
                _sysData = bllsystem.GetSystemData(frmsearch.Value, string.Empty);
                InitControl();
                MsgBox.Show("获取默认信息成功！");
            }


        }

        /// <summary>
        /// Needs at least one selected row and a scale text that is not blank. The first character
        /// of the trimmed scale text chooses the file name and encoding, and for "7" at least two
        /// rows must be selected. The file is written before the grid is saved. If SavedgItem
        /// fails, the file stays written, isdownload stays true and no download dialog opens.
        /// </summary>
        private void btn_downloadItems(object sender, EventArgs e)
        {
            if (dgItem.SelectedRows.Count == 0)
            {
                MsgBox.Show("未选择下传商品！");
                return;
            }
            if (string.IsNullOrEmpty(cbBBarscale.Text) || string.IsNullOrEmpty(cbBBarscale.Text.Trim()))
            {
                MsgBox.Show("没有设置电子称！");
                return;
            }
            // The blank check above guarantees at least one character, so Substring(0, 1) cannot
            // fail here. For example, a text starting with "K" gives dibalscopitems.txt written as
            // Unicode.
            string whichscale = cbBBarscale.Text.Trim().Substring(0, 1);
            if (whichscale == "7" && dgItem.SelectedRows.Count < 2)
            {
                MsgBox.Show("太航电子称每次下传至少需要选择2个商品！");
                return;
            }
            isdownload = true;
            //生成文件
            string localpath = "plu.txt";

            if (whichscale == "9" || whichscale == "F" || whichscale == "E" || whichscale == "O")
            {
                localpath = "dhbz.txt";
            }
            if (whichscale == "P")
            {
                localpath = "dbplu.txt";
            }
            if (whichscale == "P")
            {
                localpath = "dbplu.txt";
            }
            if (whichscale == "K")
            {
                localpath = "dibalscopitems.txt";
            }
            // "M" is not matched by the earlier checks, so its file name is still plu.txt. It is
            // placed in a BC folder under the application base, which is created if missing,
            // giving BC\plu.txt.
            if (whichscale == "M")
            {
                string mepath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BC\";
                if (!Directory.Exists(mepath)) Directory.CreateDirectory(mepath);
                localpath = @"BC\" + localpath;
            }

            if (whichscale == "N")
            {
                localpath = "PLUIN.txt";
            }

            // FileMode.Create replaces any file left by an earlier download. Rows are written in
            // the order SelectedRows gives them, and a row whose writeToLocal result is empty adds
            // no line. Only "K" writes Unicode; every other code writes gb2312.
            FileStream fs = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + localpath, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, whichscale == "K" ? Encoding.Unicode : Encoding.GetEncoding("gb2312"));
            string swstr = "";
            List<DataRow> selectedrows = new List<DataRow>();
            DataRow row;
            foreach (DataGridViewRow _selectedrow in dgItem.SelectedRows)
            {
                row = (_selectedrow.DataBoundItem as DataRowView).Row;
                selectedrows.Add(row);
                swstr = writeToLocal(row);
                if (!string.IsNullOrEmpty(swstr))
                {
                    sw.WriteLine(swstr);
                }
            }
            sw.Close();
            fs.Close();
            // 下载先保存
            if (!SavedgItem()) return;
            // Reached only after the file is written and every grid row is saved. The dialog gets
            // the same selected rows, the scale code and the relative file path, and using
            // disposes it after it closes.
            using (FrmElectronicWeigher f = new FrmElectronicWeigher(selectedrows.ToArray(), whichscale, localpath, pformat, pType))
            {
                f.Owner = this;
                f.ShowDialog();
            }

        }

        //判断下拉款中的下载方式是指类，供应商还是机构
        public List<DataColumnParm> GetBalanceItemColums2()
        {
            // Builds the grid columns for the type chosen in cmbDownType, falling back to by-goods
            // when nothing is selected. It also relabels the group box and the two buttons. By
            // goods gives nine columns and shows the radio buttons and check boxes. By supplier or
            // by branch gives two columns (no, name) and hides them. Any other type returns an
            // empty list and leaves the labels unchanged.
            List<DataColumnParm> dataColums = new List<DataColumnParm>();
            PdjDownType type;
            if (cmbDownType.SelectedValue != null)
            {
                type = (PdjDownType)cmbDownType.SelectedValue;
            }
            else
            {
                type = PdjDownType.按商品;
            }
            if (type.Equals(PdjDownType.按商品))
            {
                groupBox2.Text = "出、入库挑选商品下传";
                buttonEx14.Text = "全部商品";
                buttonEx13.Text = "商品";
                dataColums.Add(new DataColumnParm("item_clsno", "类别编码", 60, AlignmentMethod.Center));
                dataColums.Add(new DataColumnParm("item_no", "货号", 150, AlignmentMethod.Center));
                dataColums.Add(new DataColumnParm("item_subno", "自定义码", 100));
                dataColums.Add(new DataColumnParm("item_name", "品名", 150));
                dataColums.Add(new DataColumnParm("item_size", "规格", 60));
                dataColums.Add(new DataColumnParm("unit_no", "单位", 90));
                dataColums.Add(new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.Center));
                dataColums.Add(new DataColumnParm("price", "进价", 80, AlignmentMethod.Center));
                dataColums.Add(new DataColumnParm("qty", "数量", 150));
                DisplayButton(true);
            }
            else if (type.Equals(PdjDownType.按供应商))
            {
                groupBox2.Text = "挑选供应商下传";
                buttonEx14.Text = "全部供应商";
                buttonEx13.Text = "供应商";
                dataColums.Add(new DataColumnParm("no", "供应商编码", 120));
                dataColums.Add(new DataColumnParm("name", "供应商名称", 150));
                DisplayButton(false);
            }
            else if (type.Equals(PdjDownType.按机构))
            {
                groupBox2.Text = "挑选机构下传";
                buttonEx14.Text = "全部机构";
                buttonEx13.Text = "机构";
                dataColums.Add(new DataColumnParm("no", "机构编码", 120));
                dataColums.Add(new DataColumnParm("name", "机构名称", 150));
                DisplayButton(false);
            }
            
            return dataColums;

        }
        /// <summary>
        /// Sets both Enabled and Visible to the same value for the three radio buttons and three
        /// check boxes, so a hidden option can never be left active.
        /// </summary>
        private void DisplayButton(bool isVisible)
        {
            radioButton1.Enabled = isVisible;
            radioButton2.Enabled = isVisible;
            radioButton3.Enabled = isVisible;
            checkBox1.Enabled = isVisible;
            checkBox2.Enabled = isVisible;
            checkBox3.Enabled = isVisible;
            radioButton1.Visible = isVisible;
            radioButton2.Visible = isVisible;
            radioButton3.Visible = isVisible;
            checkBox1.Visible = isVisible;
            checkBox2.Visible = isVisible;
            checkBox3.Visible = isVisible;
        }
    }
}
