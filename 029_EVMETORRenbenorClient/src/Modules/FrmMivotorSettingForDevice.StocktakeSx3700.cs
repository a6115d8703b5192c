/*
 * Handlers on the device-settings form that turn the grid's rows into a comma-separated ePos.Txt
 * file and pass it to the SX3700 stocktake transfer, and that keep the card-reader, barcode-scale,
 * scale, printer and cash-drawer controls in step with what is selected. write_data_to_sx3700
 * deletes the old file, checks item sub-numbers through CheckExistsItemSubno (which can show a
 * dialog and stop the export), builds a table whose layout depends on the download type, writes it
 * with fixed column widths and then calls PDJData.trans_pdj. The scale handlers share
 * _bDibaoQingFeng. cbbScale_SelectedIndexChanged sets IsCheckedtld before ControlTLD applies it to
 * the printer, cash-box and display tabs.
 */
#region

using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Device;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

#endregion

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 盘点机参数配置
    /// </summary>
    public partial class FrmMivotorSettingForDevice : Client.FormBase.FrmSetting
    {
        /// <summary>
        /// 写数据到SX3700
        /// </summary>
        private void write_data_to_sx3700(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType)
        {
            // Stays empty unless a branch below assigns it; in the item branch, if none of the
            // three radio buttons is checked, an empty report type reaches trans_pdj.
            string s_plci_rpt_type = string.Empty;
            DataTable dt = new DataTable();
            string sTxtFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "ePos.Txt";
            //删除文件
            if (File.Exists(sTxtFile))
            {
                // The old file is removed before any validation, so an early return below leaves
                // no export file at all rather than a stale one.
                File.Delete(sTxtFile);
            }

            // Direct cast: cmbDownType must be bound to PdjDownType values, otherwise this line
            // throws.
            PdjDownType downType = (PdjDownType)cmbDownType.SelectedValue;
            if (downType.Equals(PdjDownType.商品))//商品盘点
            {
                BDItemInfoBll itemBll = new BDItemInfoBll();
                // When true, the item sub-number replaces the item number as the code written for
                // the master row.
                bool isItemSubno = itemBll.GetSelectItemSubNo();

                BDItemBarcodeBll barBll = new BDItemBarcodeBll();
                // Every barcode is loaded once here and filtered per item in memory inside the
                // loop.
                DataTable barTable = barBll.Select();

                // dtTemp must provide the item_no, item_clsno, item_name, item_size, item_unit,
                // in_price, sale_price and ref_nqty columns assigned below.
                DataTable dtTemp = GetDataTable(false);
                // Duplicate sub-numbers would give the device two identical codes; the check shows
                // the duplicates and returns true, which ends the method without writing or
                // transferring.
                if (isItemSubno && CheckExistsItemSubno())
                {
                    return;
                }
                foreach (DataRow dr in this.dataGridViewEx1.DtSource.Rows)
                {
                    string itemNo = SIString.TryStr(dr["item_no"]).Trim();
                    // Grid rows with a blank item number are skipped, and so are their barcodes.
                    if (string.IsNullOrEmpty(itemNo)) { continue; }
                    string itemSubNo = SIString.TryStr(dr["item_subno"]).Trim();
                    
                    DataRow drTemp = dtTemp.NewRow();

                    drTemp["item_clsno"] = SIString.TryStr(dr["item_clsno"]);
                    
                   
                    if (!isItemSubno)
                    {
                        drTemp["item_no"] = itemNo;
                    }
                    else
                    {
                        drTemp["item_no"] = itemSubNo;
                    }
                    drTemp["item_name"] = SIString.TryStr(dr["item_name"]);
                    drTemp["item_size"] = SIString.TryStr(dr["item_size"]);
                    drTemp["item_unit"] = SIString.TryStr(dr["unit_no"]);
                    // Each of the three checkboxes zeroes one exported value (purchase price, sale
                    // price, reference quantity) instead of taking it from the grid.
                    if (checkBox1.Checked)
                    {
                        drTemp["in_price"] = 0m;
                    }
                    else
                    {
                        drTemp["in_price"] = SIString.TryDec(dr["price"]);
                    }
                    if (checkBox2.Checked)
                    {
                        drTemp["sale_price"] = 0m;
                    }
                    else
                    {
                        drTemp["sale_price"] = SIString.TryDec(dr["sale_price"]);
                    }
                    if (checkBox3.Checked)
                    {
                        drTemp["ref_nqty"] = 0m;
                    }
                    else
                    {
                        drTemp["ref_nqty"] = SIString.TryDec(dr["qty"]);
                    }
                    dtTemp.Rows.Add(drTemp);
                    // With no barcode table, each item contributes only its master row.
                    if (barTable == null || barTable.Rows.Count <= 0)
                    {
                        continue;
                    }
                    // Barcodes are matched on the real item number, not the sub-number, so they
                    // are still found in sub-number mode.
                    DataRow[] barDataRows = barTable.Select(string.Format("item_no='{0}'", itemNo));
                    foreach (DataRow barDataRow in barDataRows)
                    {
                        // Each barcode becomes an extra row whose code is the barcode and whose
                        // other values copy the master row; an item with two barcodes therefore
                        // yields three rows.
                        DataRow barTempRow = dtTemp.NewRow();
                        barTempRow["item_no"] = SIString.TryStr(barDataRow["item_barcode"]).Trim();
                        barTempRow["item_clsno"] = drTemp["item_clsno"];
                        barTempRow["item_name"] = drTemp["item_name"];
                        barTempRow["item_size"] = drTemp["item_size"];
                        barTempRow["item_unit"] = drTemp["item_unit"];
                        barTempRow["in_price"] = drTemp["in_price"];
                        barTempRow["sale_price"] = drTemp["sale_price"];
                        barTempRow["ref_nqty"] = drTemp["ref_nqty"];
                        
                        dtTemp.Rows.Add(barTempRow);
                    }
                }
                // Only the view is sorted; the loop below reads DefaultView, so the file comes out
                // ordered by code as a string, with barcode rows mixed in among master rows.
                dtTemp.DefaultView.Sort = "item_no";
                // Columns are written by position and paired in order with the twelve widths
                // passed to SetTxtData, so adding or reordering a column means changing that array
                // too.
                dt.Columns.Add("单号", typeof(string));
                dt.Columns.Add("供应商编码", typeof(string));
                dt.Columns.Add("商品编码", typeof(string));
                dt.Columns.Add("商品名称", typeof(string));
                dt.Columns.Add("编码类型", typeof(int));
                dt.Columns.Add("商品单位", typeof(string));
                dt.Columns.Add("盘点标记", typeof(string));
                dt.Columns.Add("盘点数量", typeof(decimal));
                dt.Columns.Add("参考数量", typeof(decimal));
                dt.Columns.Add("单据标志", typeof(int));
                dt.Columns.Add("进价", typeof(decimal));
                dt.Columns.Add("销价", typeof(decimal));
                foreach (DataRowView drv in dtTemp.DefaultView)
                {
                    DataRow dr = dt.NewRow();
                    // Order number and supplier code are always blank in this export.
                    dr[0] = "";
                    dr[1] = "";
                    dr[2] = drv["item_no"];
                    // Quotes and commas are stripped from the name because the file uses a comma
                    // as its separator.
                    dr[3] = SIString.TryStr(drv["item_name"]).Replace("\"", "").Replace(",", "");
                    // Code type, stocktake flag, counted quantity and document flag are constants;
                    // the string "0" in the decimal column is converted by the DataRow.
                    dr[4] = 0;
                    dr[5] = SIString.TryStr(drv["item_unit"]).Replace("\"", "").Replace(",", "");
                    dr[6] = "0";
                    dr[7] = "0";
                    dr[8] = drv["ref_nqty"];
                    dr[9] = 0;

                    dr[10] = drv["in_price"];
                    dr[11] = drv["sale_price"];
                    dt.Rows.Add(dr);
                }
                // Widths follow the column order above, for example 30 for the code and 40 for the
                // name.
                DBFUility.SetTxtData(dt, sTxtFile, ",", new int[] { 12, 10, 30, 40, 1, 8, 1, 8, 8, 4, 8, 8 });
                // The radio buttons are tested in sequence, so if more than one were checked the
                // last one tested would win.
                if (radioButton1.Checked)
                {
                    s_plci_rpt_type = "入库盘点";
                }
                if (radioButton2.Checked)
                {
                    s_plci_rpt_type = "出库盘点";
                }
                if (radioButton3.Checked)
                {
                    s_plci_rpt_type = "商品盘点";
                }
            }
            else//供应商或机构盘点
            {
                // Supplier and branch downloads use only a two-column code/name layout, written
                // with widths 10 and 60.
                dt.Columns.Add("编码", typeof(string));
                dt.Columns.Add("名称", typeof(string));

                BDItemInfoBll itemBll = new BDItemInfoBll();
                bool isItemSubno = itemBll.GetSelectItemSubNo();
                // The sub-number check also runs here; it records nothing and returns false when
                // the grid has no item_subno column.
                if (isItemSubno && CheckExistsItemSubno())
                {
                    return;
                }

                foreach (DataRow dr in this.dataGridViewEx1.DtSource.Rows)
                {
                    // In this mode the grid supplies no/name columns instead of item columns.
                    string itemNo = SIString.TryStr(dr["no"]).Trim();
                    if (string.IsNullOrEmpty(itemNo)) { continue; }

                    DataRow drTemp = dt.NewRow();
                    drTemp[0] = itemNo;
                    drTemp[1] = SIString.TryStr(dr["name"]);
                    dt.Rows.Add(drTemp);
                }
                DBFUility.SetTxtData(dt, sTxtFile, ",", new[] { 10, 60 });
                // Every download type other than supplier is sent as the branch type.
                s_plci_rpt_type = downType.Equals(PdjDownType.供应商) ? "供应商" : "机构";
            }
            // Reached only when no duplicate check aborted; the port, baud and serial come from
            // the caller, followed by the constant 1 and the device name.
            PDJData.trans_pdj(s_plci_rpt_type, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3700");
        }

        /// <summary>
        /// 自编码已启用，是否存在自编码一样的
        /// </summary>
        /// <returns></returns>
        private bool CheckExistsItemSubno()
        {
            // Rebuilt on each call, so the dialog lists only the duplicates found in this pass.
            this._DtExistsItemSubno = new DataTable();
            this._DtExistsItemSubno.Columns.Add("商品编码");
            this._DtExistsItemSubno.Columns.Add("商品自编码");
            this._DtExistsItemSubno.Columns.Add("备注");
            DataRow[] sdrs_temp;
            foreach (DataRow dr in dataGridViewEx1.DtSource.Rows)
            {
                // Without an item_subno column no row is recorded and the method returns false.
                if (dataGridViewEx1.DtSource.Columns["item_subno"] != null)
                {
                    // Select returns every row with the same trimmed sub-number; more than one
                    // match means a duplicate. Each row of a duplicated group is added, so two
                    // rows sharing one sub-number give two entries.
                    sdrs_temp = dataGridViewEx1.DtSource.Select(string.Format("item_subno = '{0}'", (SIString.TryStr(dr["item_subno"])).Trim()));
                    if (sdrs_temp.Length > 1)
                    {
                        this._DtExistsItemSubno.Rows.Add(new object[] {dr["item_no"],dr["item_subno"],"重复的自编码"});
                    }
                }
            }
            if (this._DtExistsItemSubno != null && this._DtExistsItemSubno.Rows.Count > 0)
            {
                // The dialog is modal and disposed once closed; returning true tells the caller to
                // stop the download.
                FormCommon.FrmExistsItemSubno sfrm_exists = new FormCommon.FrmExistsItemSubno();
                sfrm_exists.ExistsItemSubno = this._DtExistsItemSubno;
                sfrm_exists.LabelName = "已启用盘点使用自编码功能，下传到盘点机不允许自编码重复，请修改后再下传";
                sfrm_exists.ShowDialog();
                sfrm_exists.Dispose();
                return true;
            }
            return false; 
        }

        private void combRWName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReSetRWType();
        }

        /// <summary>
        /// 重设读卡类型
        /// </summary>
        private void ReSetRWType()
        {
            // Index 0 clears only the card-type list and leaves the port list as it was.
            if (combRWName.SelectedIndex == 0)
            {
                ictype.Items.Clear();
            }
            else if (combRWName.SelectedIndex == 1)//德卡式读卡器/条码
            {
                ictype.Items.Clear();
                ictype.Items.Add("M1");
                ictype.SelectedIndex = 0;
                combRWPort.Items.Clear();
                combRWPort.Items.Add("NONE");
                combRWPort.Items.Add("USB");
                combRWPort.Items.Add("COM1");
                combRWPort.Items.Add("COM2");
                combRWPort.Items.Add("COM3");
                combRWPort.Items.Add("COM4");
                ictype.SelectedIndex = 0;
            }
            else if (combRWName.SelectedIndex == 2)
            {
                // This reader gets two card types and a port list without USB.
                ictype.Items.Clear();
                ictype.Items.Add("SLE4442");
                ictype.Items.Add("SLE4428");
                ictype.SelectedIndex = 0;
                combRWPort.Items.Clear();
                combRWPort.Items.Add("NONE");
                combRWPort.Items.Add("COM1");
                combRWPort.Items.Add("COM2");
                combRWPort.Items.Add("COM3");
                combRWPort.Items.Add("COM4");
                ictype.SelectedIndex = 0;
            }
            else if (combRWName.SelectedIndex == 3)//天创射频
            {
                // Like the reader at index 2, this one's port list has no USB entry.
                ictype.Items.Clear();
                ictype.Items.Add("M1");
                ictype.SelectedIndex = 0;
                combRWPort.Items.Clear();
                combRWPort.Items.Add("NONE");
                combRWPort.Items.Add("COM1");
                combRWPort.Items.Add("COM2");
                combRWPort.Items.Add("COM3");
                combRWPort.Items.Add("COM4");

                ictype.SelectedIndex = 0;
            }
            else if (combRWName.SelectedIndex == 4)//USB
            {
                ictype.Items.Clear();
                ictype.Items.Add("SLE4442");
                // The port text is set to USB first, and the port list is then rebuilt with USB as
                // one of its entries.
                combRWPort.Text = "USB";
                ictype.SelectedIndex = 0;
                combRWPort.Items.Clear();
                combRWPort.Items.Add("NONE");
                combRWPort.Items.Add("USB");
                combRWPort.Items.Add("COM1");
                combRWPort.Items.Add("COM2");
                combRWPort.Items.Add("COM3");
                combRWPort.Items.Add("COM4");

                ictype.SelectedIndex = 0;
            }
            else if (combRWName.SelectedIndex == 5)//HNT300
            {
                ictype.Items.Clear();
                ictype.Items.Add("M1");
                ictype.SelectedIndex = 0;
                combRWPort.Items.Clear();
                combRWPort.Items.Add("NONE");
                combRWPort.Items.Add("USB");
                combRWPort.Items.Add("COM1");
                combRWPort.Items.Add("COM2");
                combRWPort.Items.Add("COM3");
                combRWPort.Items.Add("COM4");

                ictype.SelectedIndex = 0;
            }
            else 
            {
                // Any other reader index refills only the card types and leaves the port list
                // untouched.
                ictype.Items.Clear();
                ictype.Items.Add("SLE4442");
                ictype.Items.Add("SLE4442");
                ictype.Items.Add("SLE4428");
                ictype.SelectedIndex = 0;
            }
            
        }

        private void cbBBarscale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The scale type is the first character of the selected text; an empty selection
            // leaves it empty, as in the tab handler below.
            string barCodeScaleType = "";
            if (!string.IsNullOrEmpty(cbBBarscale.Text.Trim()))
            {
                barCodeScaleType = cbBBarscale.Text.Trim().Substring(0, 1);
            }
            // The extra button is shown only for scale types not listed in strarry.
            buttonEx9.Visible = Array.IndexOf(strarry, barCodeScaleType) < 0;

            // Type K unchecks and locks the PLU option and sets _bDibaoQingFeng, which the tab
            // handler below also sets from the same first character.
            if (barCodeScaleType.Equals("K"))//第三方秤条码规则影响界面控件状态
            {
                cBxPlu.Checked = false;
                cBxPlu.Enabled = false;
                this._bDibaoQingFeng = true;
            }
            else
            {
                cBxPlu.Enabled = true;
                this._bDibaoQingFeng = false;
            }
            if (barCodeScaleType.Equals("7")) //CAS75物重达克斤转换
            {
                cBxTh.Enabled = true;
            }
            else
            {
                cBxTh.Enabled = false;
            }
        }

        private void butSelectAll_Click(object sender, EventArgs e)
        {
            if (dgItem.RowCount > 0)
            {
                // Toggles selection: if not every visible cell is selected, all rows are selected;
                // otherwise all rows are deselected.
                if (!dgItem.AreAllCellsSelected(false))
                {
                    for (int a = 0; a < dgItem.RowCount; a++)
                    {
                        dgItem.Rows[a].Selected = true;
                    }
                }
                else
                {
                    for (int a = 0; a < dgItem.RowCount; a++)
                    {
                        dgItem.Rows[a].Selected = false;
                    }
                }
            }
        }

        private void tcnBalance_SelectedIndexChanged(object sender, EventArgs e)
        {
            string barCodeScaleType = "";
            if (!string.IsNullOrEmpty(cbBBarscale.Text))
            {
                barCodeScaleType = cbBBarscale.Text.Trim().Substring(0, 1);
            }

            // The id column is relabelled as a shortcut key for type K and as the scale's internal
            // item code otherwise, keeping the flag consistent with the barcode-scale handler.
            if (barCodeScaleType.Equals("K"))
            {
                this.dgItem.Columns["id"].HeaderText = "快捷键";
                this._bDibaoQingFeng = true;
            }
            else
            {
                this.dgItem.Columns["id"].HeaderText = "商品秤内码";
                this._bDibaoQingFeng = false;
            }
        }

        private void cbbScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every scale change resets the serial settings to 8 data bits, 9600 baud, 1 stop bit
            // and no parity, overwriting earlier edits.
            cbbScaledatabit.Text = "8";
            cbbScalebond.Text = "9600";
            cbbScalestopbit.Text = "1";
            cbbScalecheck.Text = "N";
            // ToUpper makes the comparison ignore the case of the Latin part of the name.
            if (cbbScale.Text.ToUpper() == "托利多ISMART")
            {
                IsCheckedtld = true;
            }
            else
            {
                IsCheckedtld = false;
            }
            ControlTLD(IsCheckedtld);

        }
        /// <summary>
        /// 托利多快速下传商品
        /// </summary>
        /// <param name="isChecked"></param>
        public void ControlTLD(bool isChecked)
        {
            // Selecting the Toledo scale also selects it as the printer and turns off the Windows
            // printer option.
            if (isChecked)
            {
                this.combPrintName.Text = "托利多ISMART";
                this.chkWinPriner.Checked = false;

            }
            else
            {
                // The printer reverts to NONE only when both the combo and strPrintName_renbenor
                // hold the Toledo name, so a printer chosen independently is kept.
                if (this.combPrintName.Text == "托利多ISMART" && strPrintName_renbenor == "托利多ISMART")
                    this.combPrintName.Text = "NONE";
            }
            // Every direct child of the printer tab except its test button is disabled while the
            // Toledo scale is active.
            foreach (Control controler in tpPrinter.Controls)
            {
                if (controler.Name != "btnPrintTest")
                {
                    controler.Enabled = !isChecked;
                }

            }
            // The cash-box and display tabs are changed only once they appear in _lstLoaded.
            if (this._lstLoaded.Contains("tvCashBox"))
            {
                foreach (Control controler in tpCashBox.Controls)
                {
                    if (controler.Name != "btnTest")
                    {
                        controler.Enabled = !isChecked;
                    }
                }
            }
            if (this._lstLoaded.Contains("tvDisplayer"))
            {
                foreach (Control controler in tpDisplayer.Controls)
                {
                    if (controler.Name != "btnDispTest")
                    {
                        controler.Enabled = !isChecked;
                    }
                }
            }
        }
        /// <summary>
        /// 第三方钱箱下发驱动文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void combDrawerPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Driver-file mode and command mode are exclusive: one input is enabled and the other
            // is disabled.
            if (this.combDrawerPort.Text == "钱箱驱动文件")
            {
                this.txtDrawerFile.Enabled = true;
                this.btnDrawerFile.Enabled = true;
                this.txtDrawerCommand.Enabled = false;
            }
            else
            {
                this.txtDrawerFile.Enabled = false;
                this.btnDrawerFile.Enabled = false;
                this.txtDrawerCommand.Enabled = true;
            }
        }
        /// <summary>
        /// 选择钱箱文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDrawerFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "exe文件(*.exe)|*.exe";
            // Cancelling the dialog leaves the current path unchanged.
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                txtDrawerFile.Text = openFile.FileName;
            }
        }

        /// <summary>
        /// 配置盘点器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_setting_Click(object sender, EventArgs e)
        {
            // Passes the startup path and database connection details to the SX3700 setup, then
            // saves the form; btnSave_Click must therefore accept a null sender and null event
            // args.
            EVMETOR.Renbenor.Common.SX3700.Setting(Application.StartupPath, AppInfo.ServerName, AppInfo.DbName, AppInfo.DbLoginID,
                                                AppInfo.DbLoginPwd, AppInfo.ServerPort, AppInfo.BranchNo);
            this.btnSave_Click(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
