/*
 * Sets up a stocktake handheld device from this settings form and sends it data. It restores the
 * saved device, port, baud rate, device number and price or quantity flags from local parameters,
 * and it persists them again in SavePDJ. The user fills a grid with goods, suppliers or branches.
 * The download button then chooses a writer by device type. Each writer adds one row per barcode
 * to every goods row, writes a sorted file next to the application and passes it to
 * PDJData.trans_pdj. The isInit flag stops the change handlers from resetting choices while initDg
 * restores them.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Windows.Forms;
using System.Data;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Common.Device;
using System.IO;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 参数设置
    /// </summary>
    public partial class FrmMivotorSettingForDevice : FrmSetting
    {
        /// <summary>
        /// Builds an empty table whose columns depend on the mode. With isInit true it matches the
        /// grid: goods columns, or just no and name for suppliers and branches. With false it is
        /// the export shape the writers fill, where unit_no becomes item_unit, price becomes
        /// in_price and qty becomes ref_nqty.
        /// </summary>
        private DataTable GetDataTable(bool isInit)
        {
            DataTable dt = new DataTable();
            if(isInit)
            {
                //盘点机下载类型
                PdjDownType pdjDownType = cmbDownType.SelectedValue == null ? PdjDownType.商品 : (PdjDownType)cmbDownType.SelectedValue; ;
                // A null SelectedValue, as before the combo is bound, counts as goods, so the
                // goods columns are built.
                if (pdjDownType.Equals(PdjDownType.商品))
                {
                    // These grid column names must match those read by the item callback and the
                    // writers (unit_no, price, qty), not the export names.
                    dt.Columns.Add("item_no", typeof(string));
                    dt.Columns.Add("item_subno", typeof(string));
                    dt.Columns.Add("item_clsno", typeof(string));
                    dt.Columns.Add("item_name", typeof(string));
                    dt.Columns.Add("item_size", typeof(string));
                    dt.Columns.Add("unit_no", typeof(string));
                    dt.Columns.Add("sale_price", typeof(decimal));
                    dt.Columns.Add("price", typeof(decimal));
                    dt.Columns.Add("qty", typeof(decimal));
                }
                else//供应商、机构资料
                {
                    // Supplier and branch rows carry only no and name; buttonEx13_Click checks for
                    // duplicates against no.
                    dt.Columns.Add("no", typeof(string));
                    dt.Columns.Add("name", typeof(string));
                }

            }
            else
            {
                // Export shape used by both writers; each grid row becomes one of these rows, plus
                // one more per barcode.
                dt.Columns.Add("item_no", typeof(string));
                dt.Columns.Add("item_subno", typeof(string));
                dt.Columns.Add("item_clsno", typeof(string));
                dt.Columns.Add("item_name", typeof(string));
                dt.Columns.Add("item_size", typeof(string));
                dt.Columns.Add("item_unit", typeof(string));
                dt.Columns.Add("sale_price", typeof(decimal));
                dt.Columns.Add("in_price", typeof(decimal));
                dt.Columns.Add("ref_nqty", typeof(decimal));
            }
            return dt;
        }
        /// <summary>
        /// 初始化列表
        /// </summary>
        private void initDg()
        {
            //盘点机下载类型
            cmbDownType.DataSource = BLL.GCommonBll.GetCombData("DOWNLOADTYPE");
            // The combo data is bound before any SelectedValue is assigned below, so those
            // assignments are matched against the value column.
            cmbDownType.DisplayMember = "text";
            cmbDownType.ValueMember = "value";
            

            // "NONE" is the fallback when no device or port was saved; buttonEx10_Click refuses to
            // download while either still reads NONE.
            comboBox1.SelectedItem = GetLocalSysParam("app_env", "pdj_name", "NONE");
            comboBox2.SelectedItem = GetLocalSysParam("app_env", "pdj_port", "NONE");
            
            // The baud rate falls back to 57600 and the device number to 0, matching the fallbacks
            // used when saving and downloading.
            tbxBaudrate.Text = GetLocalSysParam("app_env", "pdj_baud", "57600").Trim();
            textBox1.Text = GetLocalSysParam("app_env", "pdj_sn", "0").Trim();

            //串口通讯设置
            checkBox2.Checked = GetLocalSysParam("", "pdj_sale_price", "0")=="1";
            // Flags are stored as "1" or "0" under an empty section. When a box is checked, the
            // writers send 0 in place of purchase price (checkBox1), sale price (checkBox2) or
            // stock quantity (checkBox3).
            checkBox1.Checked = GetLocalSysParam("", "pdj_price", "0")=="1";
            checkBox3.Checked = GetLocalSysParam("", "pdj_stock_qty", "0")=="1";

            // The saved download type is applied only when the restored device is SX3700; every
            // other device is forced to 0 with the combo locked.
            string pdj_down_type = GetLocalSysParam("app_env", "pdj_down_type", "");
            if (comboBox1.Text.ToUpper().Equals("SX3700"))
            {
                if (string.IsNullOrEmpty(pdj_down_type))
                {
                    cmbDownType.SelectedValue = 0;
                }
                else
                {
                    // The saved text is what SavePDJ wrote from SelectedValue.ToString(); text
                    // that is not a number makes Convert.ToInt32 throw.
                    cmbDownType.SelectedValue = Convert.ToInt32(pdj_down_type);
                }
                cmbDownType.Enabled = true;
            }
            else
            {
                // Other device types cannot choose a download type, so the combo is reset and
                // disabled.
                cmbDownType.SelectedValue = 0;
                cmbDownType.Enabled = false;
            }

            // Columns are rebuilt first and then a fresh empty table is bound; its columns follow
            // the download type chosen just above.
            dataGridViewEx1.ListColumn = GetBalanceItemColums2();           //构建列
            dataGridViewEx1.SetDataGridViewColumns();
            dataGridViewEx1.DataSource = GetDataTable(true);

            // The flag is cleared only at the end, so the change events raised by the assignments
            // above return early instead of resetting the form or rebuilding the grid.
            isInit = false;
        }

        /// <summary>
        /// SetSX3700 runs even during initialisation so the panels match the restored device. After
        /// initialisation, a device change resets the download type to 0, checks radioButton1 and
        /// enables the type combo and radioButton3 only for SX3700.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            SetSX3700(comboBox1.Text);
            if (isInit)
            {
                return;
            }
            // When this changes the value, cmbDownType_SelectedValueChanged rebuilds the grid and
            // the rows already loaded are dropped.
            cmbDownType.SelectedValue = 0;
            radioButton1.Checked = true;
            //SX3700类型才可以选择下载类型
            if (comboBox1.Text.ToUpper().Equals("SX3700"))
            {
                if (comboBox1.Text.ToUpper().Equals("SX3700"))
                {
                    cmbDownType.Enabled = true;
                    radioButton3.Visible = true;
                }

            }
            else
            {
                cmbDownType.Enabled = false;
                radioButton3.Visible = false;
            }
        }

        /// <summary>
        /// Compares the name case-insensitively through ToUpper; null or empty counts as another
        /// device. Other devices show the three panels and hide btn_setting, and SX3700 does the
        /// reverse.
        /// </summary>
        private void SetSX3700(string name)
        {
            if (string.IsNullOrEmpty(name) || name.ToUpper() != "SX3700")
            {
                pnl_not3700panel1.Visible = true;
                pnl_not3700panel2.Visible = true;
                pnl_not3700panel3.Visible = true;
                btn_setting.Visible = false;
            }
            else
            {
                pnl_not3700panel1.Visible = false;
                pnl_not3700panel2.Visible = false;
                pnl_not3700panel3.Visible = false;
                btn_setting.Visible = true;
            }
        }

        /// <summary>
        /// After initialisation, a new download type replaces the grid columns and binds a new
        /// empty table, so rows loaded for the previous type are lost; the columns must match the
        /// rows the add handlers write.
        /// </summary>
        private void cmbDownType_SelectedValueChanged(object sender, EventArgs e)
        {
            if(isInit)
            {
                return;
            }
            dataGridViewEx1.ListColumn = GetBalanceItemColums2();           //构建列
            dataGridViewEx1.SetDataGridViewColumns();
            dataGridViewEx1.DataSource = GetDataTable(true);
        }

        /// <summary>
        /// Loads every record of the current download type into the grid. Goods are read for the
        /// current stock with the operator's data-grant settings, and suppliers through
        /// Select("S"). Any other type loads branch information. The cast throws if the combo has
        /// no value.
        /// </summary>
        private void buttonEx14_Click(object sender, EventArgs e)
        {
            PdjDownType pdjDownType = (PdjDownType)cmbDownType.SelectedValue;
            if (pdjDownType.Equals(PdjDownType.商品))
            {
                //查询所有商品
                Model.t_bd_item_info_select selectWhere = new Model.t_bd_item_info_select();
                selectWhere.StrSelect = string.Empty;
                selectWhere.IsSelectWhere = false;
                selectWhere.StrWhere = "";
                selectWhere.DataGrantType =Global.GOper.DataGrantType;
                selectWhere.ItemBrandDataGrant = Global.GOper.ItemBrandDataGrant;
                selectWhere.ItemClsDataGrant = Global.GOper.ItemClsDataGrant;
                selectWhere.IsSelectSingle = false;
                BDItemInfoBll costPriceBLL = new BDItemInfoBll();
                // The grid is unbound before the query so it does not keep showing the old table
                // while the new one is fetched.
                dataGridViewEx1.DataSource = null;
                System.Data.DataTable dt = costPriceBLL.GetItemInfoByBas(Global.GVar.StockNo, selectWhere);
                // Renames stock_qty to qty so the result matches the grid columns and the writers'
                // dr["qty"]; the rename throws if the result has no stock_qty column.
                dt.Columns["stock_qty"].ColumnName = "qty";
                dataGridViewEx1.DataSource = dt;
                // Goods are handled completely here, so the supplier and branch code below runs
                // only for the other types.
                return;
            }


            dataGridViewEx1.DataSource = null;
            DataTable dataSource = null;
            if (pdjDownType.Equals(PdjDownType.供应商))
            {
               
                BDSupcustInfoBll bDSupcustInfoBll = new BDSupcustInfoBll();
                dataSource=bDSupcustInfoBll.Select("S");
            }
            else
            {

                BDBranchInfoBll bDBranchInfoBll = new BDBranchInfoBll();
                // Every type other than goods and supplier reaches this branch and loads branch
                // information.
                dataSource = bDBranchInfoBll.GetBranchInfo();
            }
            dataGridViewEx1.DataSource = dataSource;
        }

        /// <summary>
        /// 选择资料
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void buttonEx13_Click(object sender, EventArgs e)
        {
            // The cast throws if the download-type combo has no value.
            PdjDownType pdjDownType = (PdjDownType)cmbDownType.SelectedValue;
            if (pdjDownType.Equals(PdjDownType.商品))
            {
                // Goods are added through the item picker, whose callback appends the picked rows;
                // the using block disposes the dialog once ShowDialog returns.
                using (FrmItemSelect frmItemSelect = new FrmItemSelect(SheetTransNo.锁定单, null, FilterMode.Cls, string.Empty, false))
                {
                    frmItemSelect.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(frmItemSelect_SelectItemsCallback1);
                    frmItemSelect.ShowDialog();
                }
            }
            else
            {
                // The caption serves both as the search dialog title and in the duplicate message.
                string caption = pdjDownType.Equals(PdjDownType.供应商) ? "供应商编码" : "机构编码";
                SearchCodeFlag searchCodeFlag = pdjDownType.Equals(PdjDownType.供应商) ? SearchCodeFlag.供应商档案 : SearchCodeFlag.门店机构档案;
                // With MultiSelect on, Value and ObjName hold comma-separated lists of codes and
                // names that are paired by position.
                FormCommon.FrmSearchCode frmSearchCode = new FormCommon.FrmSearchCode(searchCodeFlag, caption) { MultiSelect = true };
                frmSearchCode.ShowDialog();
                if (frmSearchCode.Value != "")
                {                    
                    string code = frmSearchCode.Value;
                    string name = frmSearchCode.ObjName;
                    if (string.IsNullOrEmpty(code))
                    {
                        return;
                    }
                    // A trailing row with an empty no is removed first, so new records are not
                    // added after a blank row.
                    if (dataGridViewEx1.Rows.Count > 0 && dataGridViewEx1.DtSource.Rows[dataGridViewEx1.Rows.Count - 1]["no"].ToString() == "")
                    {
                        dataGridViewEx1.DtSource.Rows.RemoveAt(dataGridViewEx1.Rows.Count - 1);
                        dataGridViewEx1.DtSource.AcceptChanges();
                    }
                    // na[i] is read for each code, so the name list needs at least as many entries
                    // as the code list.
                    string[] ch = code.Split(',');
                    string[] na = name.Split(',');
                    for (int i = 0; i < ch.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(ch[i]))
                        {
                            // A duplicate stops with a message only when a single code was chosen.
                            // With several codes, duplicates are skipped silently: choosing
                            // "S1,S2" when S1 already exists adds only S2.
                            if (dataGridViewEx1.DtSource.Select(string.Format(" no = '{0}'", ch[i])).Length > 0)
                            {
                                if (ch.Length <= 1)
                                {
                                    MsgBox.Show(string.Format("{0}[{1}]已存在", caption, ch[i]));
                                    return;
                                }
                            }
                            else
                            {
                                DataRow newRow = dataGridViewEx1.DtSource.NewRow();

                                newRow = dataGridViewEx1.DtSource.NewRow();
                                newRow["no"] = ch[i];
                                newRow["name"] = na[i];
                                dataGridViewEx1.DtSource.Rows.Add(newRow);
                                // AcceptChanges after each add marks the row unchanged, so the
                                // table never holds pending additions.
                                dataGridViewEx1.DtSource.AcceptChanges();
                            }
                        } 
                    }
                }
            }
           
            
        }

        #region 选择商品回调
        /// <summary>
        /// Adds each picked item whose item_no is not yet in the grid, copying its columns from the
        /// picker row. Nothing happens when the picker returns no rows. Changes are accepted once,
        /// after the loop.
        /// </summary>
        void frmItemSelect_SelectItemsCallback1(object sender, SelectItemEventArgs e)
        {

            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            // A blank trailing goods row is dropped before appending, as in buttonEx13_Click.
            if (dataGridViewEx1.Rows.Count > 0 && dataGridViewEx1.DtSource.Rows[dataGridViewEx1.Rows.Count - 1]["item_no"].ToString() == "")
            {
                dataGridViewEx1.DtSource.Rows.RemoveAt(dataGridViewEx1.Rows.Count - 1);
                dataGridViewEx1.DtSource.AcceptChanges();
            }
            string item_sub_no = string.Empty;
            for (int iLoop = 0; iLoop < e.DataGridViewRows.Count; iLoop++)
            {
                // Items are matched on item_no, so one item picked twice, or already in the grid,
                // is added only once.
                item_sub_no = SIString.TryStr(e.DataGridViewRows[iLoop].Cells["item_no"].Value);
                if (dataGridViewEx1.DtSource.Select(string.Format(" item_no = '{0}'", item_sub_no)).Length <= 0)
                {
                    DataRow newRow = dataGridViewEx1.DtSource.NewRow();

                    newRow = dataGridViewEx1.DtSource.NewRow();
                    newRow["item_clsno"] = SIString.TryStr(e.DataGridViewRows[iLoop].Cells["item_clsno"].Value);
                    newRow["item_no"] = SIString.TryStr(e.DataGridViewRows[iLoop].Cells["item_no"].Value);
                    newRow["item_subno"] = SIString.TryStr(e.DataGridViewRows[iLoop].Cells["item_subno"].Value);
                    newRow["item_name"] = SIString.TryStr(e.DataGridViewRows[iLoop].Cells["item_name"].Value);
                    newRow["item_size"] = SIString.TryStr(e.DataGridViewRows[iLoop].Cells["item_size"].Value);
                    newRow["unit_no"] = SIString.TryStr(e.DataGridViewRows[iLoop].Cells["unit_no"].Value);
                    newRow["sale_price"] = SIString.TryDec(e.DataGridViewRows[iLoop].Cells["sale_price"].Value);
                    newRow["price"] = SIString.TryDec(e.DataGridViewRows[iLoop].Cells["price"].Value);
                    // Stock quantity is copied when the operator is not set to hide stock, or when
                    // parameter manage_oper_stock of "000" is "0"; otherwise qty stays DBNull and
                    // the writers read it through TryDec.
                    if ((!Global.GOper.Is_Hide_Stock)
                        || BLL.GCommonBll.GetSysParm("000", "manage_oper_stock", "0") == "0")
                    {
                        newRow["qty"] = SIString.TryDec(e.DataGridViewRows[iLoop].Cells["stock_qty"].Value);
                    }

                    dataGridViewEx1.DtSource.Rows.Add(newRow);
                }
            }
            dataGridViewEx1.DtSource.AcceptChanges();
        }
        #endregion

        

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns>返回true或false</returns>
        private bool SavePDJ()
        {
            //保存到本地设置文件中
            SetLocalSysParam("app_env", "pdj_name", comboBox1.Text);
            // Values are saved as displayed text, so "NONE" is stored when nothing was chosen and
            // initDg restores it the same way.
            SetLocalSysParam("app_env", "pdj_port", comboBox2.Text);
            int Baudrate = 0;
            // A baud rate that is not a whole number is saved as 57600 instead of the typed text.
            if (!int.TryParse(tbxBaudrate.Text, out Baudrate))
            {
                Baudrate = 57600;
            }
            SetLocalSysParam("app_env", "pdj_baud", Baudrate.ToString());
            int pdj_sn = 0;
            // A failed TryParse leaves pdj_sn at 0, so "abc" is saved as "0".
            int.TryParse(textBox1.Text, out pdj_sn);
            SetLocalSysParam("app_env", "pdj_sn", pdj_sn.ToString());

            // The download type is written only when the combo has a value, so an earlier saved
            // type is kept otherwise.
            if (cmbDownType.SelectedValue != null)
            {
                SetLocalSysParam("app_env", "pdj_down_type", cmbDownType.SelectedValue.ToString());
            }

            // Flags are saved as "1" or "0" under the same empty section initDg reads them from.
            SetLocalSysParam("", "pdj_sale_price", checkBox2.Checked ? "1" : "0");
            SetLocalSysParam("", "pdj_price", checkBox1.Checked ? "1" : "0");
            SetLocalSysParam("", "pdj_stock_qty", checkBox3.Checked ? "1" : "0");

            // Always returns true; none of the steps above reports failure.
            return true;

        }

        private void buttonEx12_Click(object sender, EventArgs e)
        {
            // The rows are taken from the grid's bound table, so deletion works on the same data
            // the writers read.
            DataTable dt = dataGridViewEx1.DataSource as DataTable;
            // Rows are removed from the end back to the start so that removing one does not shift
            // the indexes of rows still to be checked; each grid row's bound data row is removed,
            // so sorting or filtering does not matter.
            for (int i = dataGridViewEx1.Rows.Count - 1; i >= 0; i--)
            {
                // The placeholder new row has no bound data row, so it is skipped.
                if (dataGridViewEx1.Rows[i].Selected && !dataGridViewEx1.Rows[i].IsNewRow)
                {
                    dt.Rows.Remove(((DataRowView)dataGridViewEx1.Rows[i].DataBoundItem).Row);
                }
            }
            // Accepting changes makes the removals final and leaves no rows marked deleted.
            dt.AcceptChanges();
        }


        /// <summary>
        /// Checks that a device and port were chosen, shows the waiting indicator, parses the baud
        /// rate and device number, and calls the writer for the device type. The indicator is
        /// hidden again in the finally block whatever happens.
        /// </summary>
        private void buttonEx10_Click(object sender, EventArgs e)
        {
            string pdjType = comboBox1.Text;
            string sissli_port = this.comboBox2.Text;
            // The comparison is case-sensitive and against the displayed text, matching the "NONE"
            // fallback used by initDg.
            if (sissli_port == "NONE" || pdjType == "NONE")
            {
                MsgBox.Show("请设置好盘点机类型和通讯端口后再下传！");
                return;
            }
            this.waiting1.Visible = true;

            string sissli_port_8 = sissli_port;
            try
            {
                // Unlike saving, a non-numeric baud rate or device number is not replaced by the
                // default; the catch below reports it. Empty text does fall back to 57600 and 0.
                long sissll_baud = string.IsNullOrEmpty(this.tbxBaudrate.Text.Trim()) ? 57600 : long.Parse(this.tbxBaudrate.Text.Trim());
                int sissgi_pdj_sn = string.IsNullOrEmpty(this.textBox1.Text.Trim()) ? 0 : int.Parse(this.textBox1.Text.Trim());
                // A device type matching none of the cases does nothing beyond showing and hiding
                // the waiting indicator.
                switch (pdjType)
                {
                    case "SX3300":
                        this.wirte_data_to_sx3300(sissli_port_8, sissll_baud, sissgi_pdj_sn, "SX3300");
                        break;
                    case "SX3500":
                        this.write_data_to_sx3500(sissli_port_8, sissll_baud, sissgi_pdj_sn, "SX3500");
                        break;
                    case "SX3700":
                        this.write_data_to_sx3700(sissli_port_8, sissll_baud, sissgi_pdj_sn, "SX3700");
                        break;

                }
            }
            catch (FormatException)
            {
                // FormatException and OverflowException are both reported as a bad number; other
                // exceptions from the writers are not caught here.
                MsgBox.Show("波特率或序号不是正确的数字!");
            }
            catch (OverflowException)
            {
                MsgBox.Show("波特率或序号不是正确的数字!");
            }
            finally
            {
                // Runs after a successful download, a reported number error or any other
                // exception, so the indicator never stays visible.
                this.waiting1.Visible = false;
            }

        }

        /// <summary>
        /// 写入数据到SX3500
        /// </summary>
        private void write_data_to_sx3500(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType)
        {
            // If the device check fails, nothing is read or written.
            bool sissblean = PDJData.check_pdj(sissli_port, sissll_baud, "SX3500");
            if (sissblean == false)
            {
                return;
            }

            BDItemInfoBll bdItemInfoBll = new BDItemInfoBll();
            // When sub numbers are in use, each item is exported under item_subno.
            // CheckExistsItemSubno returning true aborts the download before any file is written.
            bool isSelectSubItem = bdItemInfoBll.GetSelectItemSubNo();
            BDItemBarcodeBll barcodeBLL = new BDItemBarcodeBll();
            // The whole barcode table is loaded once and filtered per item inside the loop.
            DataTable BarcodeDT = barcodeBLL.Select();
            DataTable doantabSource = GetDataTable(false);
            if (isSelectSubItem)
            {
                if (CheckExistsItemSubno())
                {
                    return;
                }
            }
            // Rows with a blank item_no, such as a placeholder row, are skipped.
            foreach (DataRow dr in dataGridViewEx1.DtSource.Rows)
            {
                string item_no = SIString.TryStr(dr["item_no"]).Trim();
                if (item_no.Length == 0)
                {
                    continue;
                }
                string item_sub_no = SIString.TryStr(dr["item_subno"]).Trim();
                DataRow newRow = doantabSource.NewRow();
                newRow["item_clsno"] = SIString.TryStr(dr["item_clsno"]);
                if (!isSelectSubItem)
                {
                    newRow["item_no"] = item_no;
                }
                else
                {
                    newRow["item_no"] = item_sub_no;
                }
                newRow["item_name"] = SIString.TryStr(dr["item_name"]);
                newRow["item_size"] = SIString.TryStr(dr["item_size"]);
                newRow["item_unit"] = SIString.TryStr(dr["unit_no"]);

                // Each checked box replaces its value with 0 in the export; unchecked boxes send
                // the grid value through TryDec.
                if (checkBox1.Checked)
                {
                    newRow["in_price"] = 0M;
                }
                else
                {
                    newRow["in_price"] = SIString.TryDec(dr["price"]);
                }
                if (checkBox2.Checked)
                {
                    newRow["sale_price"] = 0M;
                }
                else
                {
                    newRow["sale_price"] = SIString.TryDec(dr["sale_price"]);
                }
                if (checkBox3.Checked)
                {
                    newRow["ref_nqty"] = 0M;
                }
                else
                {
                    newRow["ref_nqty"] = SIString.TryDec(dr["qty"]);
                }

                // After the item's own row, one copy is added for each of its barcodes, with the
                // barcode as item_no and all other values unchanged. Item A with barcodes B1 and
                // B2 thus exports three rows, A, B1 and B2, at the same prices.
                doantabSource.Rows.Add(newRow);
                if (BarcodeDT != null && BarcodeDT.Rows.Count > 0)
                {
                    // Barcodes are looked up by the grid item_no even when the main row is
                    // exported under item_subno.
                    DataRow[] arrBarcds = BarcodeDT.Select(string.Format("item_no='{0}'", item_no));
                    if (arrBarcds != null && arrBarcds.Length > 0)
                    {
                        foreach (DataRow barcdRow in arrBarcds)
                        {
                            DataRow nr = doantabSource.NewRow();
                            nr["item_no"] = SIString.TryStr(barcdRow["item_barcode"]).Trim();
                            nr["item_clsno"] = newRow["item_clsno"];
                            nr["item_name"] = newRow["item_name"];
                            nr["item_size"] = newRow["item_size"];
                            nr["item_unit"] = newRow["item_unit"];
                            nr["in_price"] = newRow["in_price"];
                            nr["sale_price"] = newRow["sale_price"];
                            nr["ref_nqty"] = newRow["ref_nqty"];
                            doantabSource.Rows.Add(nr);
                        }
                    }
                }

            }
            // The text file goes to the application base directory; any earlier file is deleted so
            // each download starts fresh.
            string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "ePos.Txt";
            // The file rows are written in the order of this item_no-sorted view, barcode rows
            // included.
            doantabSource.DefaultView.Sort = "item_no";
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            // The table's column order is the field order of the text file; the widths passed
            // below follow the same order.
            DataTable tempDataTable = new DataTable();

            tempDataTable.Columns.Add("商品编码", typeof(string));
            tempDataTable.Columns.Add("商品名称", typeof(string));
            tempDataTable.Columns.Add("商品单位", typeof(string));
            tempDataTable.Columns.Add("盘点标记", typeof(char));
            tempDataTable.Columns.Add("盘点数量", typeof(decimal));
            tempDataTable.Columns.Add("参考数量", typeof(decimal));
            tempDataTable.Columns.Add("单据标志", typeof(decimal));
            tempDataTable.Columns.Add("进价", typeof(decimal));
            tempDataTable.Columns.Add("销价", typeof(decimal));

            foreach (DataRowView dr in doantabSource.DefaultView)
            {
                DataRow newRow = tempDataTable.NewRow();
                newRow[0] = dr["item_no"];
                // Double quotes and commas are removed from name and unit, since the comma is the
                // field separator.
                newRow[1] = SIString.TryStr(dr["item_name"]).Replace("\"", "").Replace(",", "");
                newRow[2] = SIString.TryStr(dr["item_unit"]).Replace("\"", "").Replace(",", "");
                // The stocktake flag, counted quantity and document flag are always sent as "0", 0
                // and 0; only the code, name, unit, reference quantity and prices come from the
                // data.
                newRow[3] = "0";
                newRow[4] = 0M;
                newRow[5] = dr["ref_nqty"];
                newRow[6] = 0M;
                newRow[7] = dr["in_price"];
                newRow[8] = dr["sale_price"];

                tempDataTable.Rows.Add(newRow);
            }
            // The widths are given per column in table order: 18 for the code, 40 for the name, 4
            // for the unit, 1 for the flag, and so on.
            DBFUility.SetTxtData(tempDataTable, filePath, ",", new int[] { 18, 40, 4, 1, 8, 8, 4, 8, 8 });
            // radioButton1 selects "入库盘点", and any other choice "出库盘点". The chosen name goes to
            // the device transfer along with the port, baud rate and device number.
            string typename = radioButton1.Checked ? "入库盘点" : "出库盘点";
            PDJData.trans_pdj(typename, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3500");
        }
        /// <summary>
        /// 写入数据到SX3300
        /// </summary>
        private void wirte_data_to_sx3300(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType)
        {

            // As for the text export, a failed device check returns before any data is read or any
            // file is written.
            bool sissblean = PDJData.check_pdj(sissli_port, sissll_baud, "SX3300");
            if (sissblean == false)
            {
                return;
            }
            BDItemInfoBll bdItemInfoBll = new BDItemInfoBll();
            bool isSelectSubItem = bdItemInfoBll.GetSelectItemSubNo();
            // The rows are built exactly as in write_data_to_sx3500, including the sub-number
            // choice, the zeroing flags and one extra row per barcode.
            DataTable doantabSource = GetDataTable(false);
            BDItemBarcodeBll barcodeBLL = new BDItemBarcodeBll();
            DataTable BarcodeDT = barcodeBLL.Select();
            if (isSelectSubItem)
            {
                if (CheckExistsItemSubno())
                {
                    return;
                }
            }
            foreach (DataRow dr in dataGridViewEx1.DtSource.Rows)
            {
                string item_no = SIString.TryStr(dr["item_no"]).Trim();
                if (item_no.Length == 0)
                {
                    continue;
                }
                string item_sub_no = SIString.TryStr(dr["item_subno"]).Trim();

                DataRow newRow = doantabSource.NewRow();
                newRow["item_clsno"] = SIString.TryStr(dr["item_clsno"]);
                if (!isSelectSubItem)
                {
                    newRow["item_no"] = item_no;
                }
                else
                {
                    newRow["item_no"] = item_sub_no;
                }
                newRow["item_name"] = SIString.TryStr(dr["item_name"]);
                newRow["item_size"] = SIString.TryStr(dr["item_size"]);
                newRow["item_unit"] = SIString.TryStr(dr["unit_no"]);

                if (checkBox1.Checked)
                {
                    newRow["in_price"] = 0M;
                }
                else
                {
                    newRow["in_price"] = SIString.TryDec(dr["price"]);
                }
                if (checkBox2.Checked)
                {
                    newRow["sale_price"] = 0M;
                }
                else
                {
                    newRow["sale_price"] = SIString.TryDec(dr["sale_price"]);
                }
                if (checkBox3.Checked)
                {
                    newRow["ref_nqty"] = 0M;
                }
                else
                {
                    newRow["ref_nqty"] = SIString.TryDec(dr["qty"]);
                }


                doantabSource.Rows.Add(newRow);
                if (BarcodeDT != null && BarcodeDT.Rows.Count > 0)
                {
                    DataRow[] arrBarcds = BarcodeDT.Select(string.Format("item_no='{0}'", item_no));
                    if (arrBarcds != null && arrBarcds.Length > 0)
                    {
                        foreach (DataRow barcdRow in arrBarcds)
                        {
                            DataRow nr = doantabSource.NewRow();
                            nr["item_no"] = SIString.TryStr(barcdRow["item_barcode"]).Trim();
                            nr["item_clsno"] = newRow["item_clsno"];
                            nr["item_name"] = newRow["item_name"];
                            nr["item_size"] = newRow["item_size"];
                            nr["item_unit"] = newRow["item_unit"];
                            nr["in_price"] = newRow["in_price"];
                            nr["sale_price"] = newRow["sale_price"];
                            nr["ref_nqty"] = newRow["ref_nqty"];
                            doantabSource.Rows.Add(nr);
                        }
                    }
                }
            }

            // radioButton1 chooses the file rkd.dbf and any other choice ckd.dbf; the same choice
            // later picks the name passed to trans_pdj.
            string fileName = radioButton1.Checked ? "rkd.dbf" : "ckd.dbf";

            // The file goes to the application base directory and is deleted first if it exists.
            string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + fileName;
            doantabSource.DefaultView.Sort = "item_no";
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            //创建机型字段
            DotNetDBF.DBFField[] fields = new DotNetDBF.DBFField[9];
            // The nine DBF fields follow the same order as the text export, but the unit field
            // here is 8 characters wide instead of 4.
            fields[0] = new DotNetDBF.DBFField("商品编码", DotNetDBF.NativeDbType.Char, 18);
            fields[1] = new DotNetDBF.DBFField("商品名称", DotNetDBF.NativeDbType.Char, 40);
            fields[2] = new DotNetDBF.DBFField("商品单位", DotNetDBF.NativeDbType.Char, 8);
            fields[3] = new DotNetDBF.DBFField("盘点标志", DotNetDBF.NativeDbType.Char, 1);
            fields[4] = new DotNetDBF.DBFField("盘点数量", DotNetDBF.NativeDbType.Numeric, 18, 2);
            fields[5] = new DotNetDBF.DBFField("参考数量", DotNetDBF.NativeDbType.Numeric, 18, 2);
            fields[6] = new DotNetDBF.DBFField("单据标志", DotNetDBF.NativeDbType.Numeric, 16, 4);
            fields[7] = new DotNetDBF.DBFField("进价", DotNetDBF.NativeDbType.Numeric, 18, 2);
            fields[8] = new DotNetDBF.DBFField("销价", DotNetDBF.NativeDbType.Numeric, 18, 2);

            // Receives a sorted copy of the export rows and nine sources in field order. Column
            // names sit alongside the literals "0" and 0M in the flag and count positions,
            // matching the constants the text export writes.
            DBFUility.ReWriteRowData(filePath,
                    fields,
            doantabSource.DefaultView.ToTable(),
           "item_no", "item_name", "item_unit", "0", 0M, "ref_nqty", 0M, "in_price", "sale_price");

            fileName = radioButton1.Checked ? "入库盘点" : "出库盘点";

            // The transfer gets the stocktake name, the connection settings, "upload" and the file
            // path, which is passed by ref.
            PDJData.trans_pdj(fileName, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3300", "upload", ref filePath);
        }
    }
}
