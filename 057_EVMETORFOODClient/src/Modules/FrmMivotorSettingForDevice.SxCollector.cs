/*
 * Builds stocktaking-terminal export files from the rows in dataGridViewEx1 and passes them to
 * PDJData.trans_pdj for the SX3500, SX3300 and SX3700 models, plus a further path that first
 * validates the port through LockInfo.checkSX3500. The SX item paths read the subno flag from
 * BDItemInfoBll and stop if CheckExistsItemSubno reports duplicates. They then copy every grid row
 * with a non-blank item_no into a working table and add one extra row per matching barcode from
 * BDItemBarcodeBll. The working table is sorted by item_no through its DefaultView, any earlier
 * file at the output path under the application base directory is deleted, and the sorted rows are
 * projected into the device layout and written as comma-separated text or as a DBF file.
 * checkBox1, checkBox2 and checkBox3 zero the purchase price, sale price and reference quantity,
 * and the radio buttons pick the count type string passed to the transfer.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device.Comm;
using EVMETOR.FOOD.Client.FormBase;
using FrmExistsItemSubno = EVMETOR.Renbenor.Client.FormCommon.FrmExistsItemSubno;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>生成商品文件的通用配置界面</summary>
    public partial class FrmMivotorSettingForDevice : FrmSetting
    {
        #region 盘点机可用

        #region sx3500,sx3300 通用配置

        /// <summary>
        /// 1-获取参数，
        /// 获取商品类型、生产商等信息。
        /// 2-写入txt文件
        /// 3-打开txt所需要的盘点机软件
        /// </summary>
        private void write_data_to_sx3500(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType)
        {
            // The device check runs before any data is read or any file is deleted, so when it
            // fails the method returns and an earlier ePos.Txt stays in place.
            bool checkResult = EVMETOR.FOOD.Device.PDJData.check_pdj(sissli_port, sissll_baud, "SX3500");
            if (!checkResult)
            {
                return;
            }
            BDItemInfoBll bll = new BDItemInfoBll();
            // When GetSelectItemSubNo returns true, the device receives item_subno as each item's
            // code instead of item_no, which is why the duplicate check below runs first.
            bool getItemSubNo = bll.GetSelectItemSubNo();
            BDItemBarcodeBll barcodeBll = new BDItemBarcodeBll();
            // The whole barcode table is loaded once and filtered in memory per item below, rather
            // than queried once per grid row.
            DataTable itemBarcodeTable = barcodeBll.Select();
            // The columns written below (item_no, item_clsno, item_name, item_size, item_unit,
            // in_price, sale_price, ref_nqty) must exist in the table GetDataTable(false) returns,
            // or the assignments throw.
            DataTable dt = GetDataTable(false);
            //检查是否存在重复的电脑自编码
            if (getItemSubNo && CheckExistsItemSubno())
            {
                // CheckExistsItemSubno runs only when the subno flag is on; if it finds duplicates
                // it shows its dialog and returns true, and the export is abandoned before any
                // file work.
                return;
            }
            foreach (DataRow row in dataGridViewEx1.DtSource.Rows)
            {
                //去掉编码为空的数据
                var item_no = SIString.TryStr(row["item_no"]).Trim();
                // Rows with a blank item_no are skipped entirely, so they also contribute no
                // barcode rows.
                if (item_no.Length == 0) continue;
                //获取电脑自编码
                var item_subno = SIString.TryStr(row["item_subno"]).Trim();

                DataRow newRow = dt.NewRow();
                newRow["item_clsno"] = SIString.TryStr(row["item_clsno"]);
                // The device code switches to item_subno when the flag is on, but the barcode
                // lookup below still filters by the original item_no, so barcodes attach to the
                // same item either way.
                if (!getItemSubNo)
                {
                    newRow["item_no"] = item_no;
                }
                else
                {
                    newRow["item_no"] = item_subno;
                }
                newRow["item_name"] = SIString.TryStr(row["item_name"]);
                newRow["item_size"] = SIString.TryStr(row["item_size"]);
                newRow["item_unit"] = SIString.TryStr(row["unit_no"]);
                // checkBox1 zeroes the purchase price, checkBox2 the sale price and checkBox3 the
                // reference quantity; when a box is unchecked, its value comes from the grid's
                // price, sale_price or qty column through SIString.TryDec.
                if (checkBox1.Checked)
                {
                    newRow["in_price"] = 0;
                }
                else
                {
                    newRow["in_price"] = SIString.TryDec(row["price"]);
                }
                if (checkBox2.Checked)
                {
                    newRow["sale_price"] = 0;
                }
                else
                {
                    newRow["sale_price"] = SIString.TryDec(row["sale_price"]);
                }
                if (checkBox3.Checked)
                {
                    newRow["ref_nqty"] = 0;
                }
                else
                {
                    newRow["ref_nqty"] = SIString.TryDec(row["qty"]);
                }
                // The item row is added before its barcode rows, and each barcode row copies the
                // item row's already zeroed or parsed values, so the checkboxes apply to barcodes
                // too.
                dt.Rows.Add(newRow);
                //加入国际条码-国际条码找不到的话，不再加条码
                if (itemBarcodeTable != null && itemBarcodeTable.Rows.Count > 0)
                {
                    // Single quotes are doubled so that an item_no such as A'1 does not break the
                    // DataTable.Select filter expression. For example, an item with two barcodes
                    // yields three rows in dt: one keyed by its code and one keyed by each
                    // barcode.
                    DataRow[] arr = itemBarcodeTable.Select(string.Format("item_no='{0}'", item_no.Replace("'", "''")));
                    foreach (DataRow barcodeRow in arr)
                    {
                        DataRow barCodeNewRow = dt.NewRow();
                        // Barcode rows put the barcode itself in item_no, so each barcode reaches
                        // the terminal as its own code, carrying the parent item's name, unit,
                        // prices and quantity.
                        barCodeNewRow["item_no"] = SIString.TryStr(barcodeRow["item_barcode"]).Trim();
                        barCodeNewRow["item_clsno"] = newRow["item_clsno"];
                        barCodeNewRow["item_name"] = newRow["item_name"];
                        barCodeNewRow["item_size"] = newRow["item_size"];
                        barCodeNewRow["item_unit"] = newRow["item_unit"];
                        barCodeNewRow["in_price"] = newRow["in_price"];
                        barCodeNewRow["sale_price"] = newRow["sale_price"];
                        barCodeNewRow["ref_nqty"] = newRow["ref_nqty"];
                        dt.Rows.Add(barCodeNewRow);
                    }

                }
            }
            // ApplicationBase is concatenated directly with the file name, so the file lands
            // inside the application folder only when that base path ends with a directory
            // separator.
            string path = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "ePos.Txt"; ;
            // Sorting through DefaultView leaves dt's own row order unchanged. Only the
            // enumeration of dt.DefaultView below comes out ordered by item_no, with barcode rows
            // interleaved among item codes.
            dt.DefaultView.Sort = "item_no";
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            // Column order here is the field order in the file, and the width array passed to
            // SetTxtData pairs with these nine columns by position.
            DataTable res = new DataTable();
            res.Columns.Add("商品编码", typeof(string));
            res.Columns.Add("商品名称", typeof(string));
            res.Columns.Add("商品单位", typeof(string));
            res.Columns.Add("盘点标记", typeof(char));
            res.Columns.Add("盘点数量", typeof(decimal));
            res.Columns.Add("参考数量", typeof(decimal));
            res.Columns.Add("单据标志", typeof(decimal));
            res.Columns.Add("进价", typeof(decimal));
            res.Columns.Add("销价", typeof(decimal));
            foreach (DataRowView row in dt.DefaultView)
            {
                DataRow dr = res.NewRow();
                dr[0] = row["item_no"];
                // Double quotes and commas are stripped from name and unit because the file is
                // comma-separated; for example, Milk, 1L is written as Milk 1L.
                dr[1] = SIString.TryStr(row["item_name"]).Replace("\"", "").Replace(",", "");
                dr[2] = SIString.TryStr(row["item_unit"]).Replace("\"", "").Replace(",", "");
                // The count mark, counted quantity and document flag are fixed at zero for every
                // row; only the reference quantity and the two prices come from the item.
                dr[3] = "0";
                dr[4] = 0;
                dr[5] = row["ref_nqty"];
                dr[6] = 0;
                dr[7] = row["in_price"];
                dr[8] = row["sale_price"];
                res.Rows.Add(dr);
            }
            // There are nine widths for the nine columns, in the same order, so adding, removing
            // or reordering a column above means changing the matching entry here.
            EVMETOR.FOOD.Device.Comm.DBFUility.SetTxtData(res, path, ",", new int[] { 18, 40, 4, 1, 8, 8, 4, 8, 8 });
            // Any state other than radioButton1 being checked is sent as the outbound count type.
            string strType = radioButton1.Checked ? "入库盘点" : "出库盘点";
            EVMETOR.FOOD.Device.PDJData.trans_pdj(strType, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3500");
        }
        /// <summary>
        /// 1-获取参数，
        /// 获取商品类型、生产商等信息。
        /// 2-写入dbf文件
        /// 3-调用win32api
        /// </summary>
        private void wirte_data_to_sx3300(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType)
        {
            // This is the same gate as the SX3500 path, using the SX3300 model name that is also
            // passed to trans_pdj at the end.
            bool checkResult = EVMETOR.FOOD.Device.PDJData.check_pdj(sissli_port, sissll_baud, "SX3300");
            if (!checkResult)
            {
                return;
            }
            BDItemInfoBll bll = new BDItemInfoBll();
            bool getItemSubNo = bll.GetSelectItemSubNo();
            DataTable dt = GetDataTable(false);

            BDItemBarcodeBll barcodeBll = new BDItemBarcodeBll();
            DataTable itemBarcodeTable = barcodeBll.Select();
            //检查是否存在重复的电脑自编码
            if (getItemSubNo && CheckExistsItemSubno())
            {
                // On duplicates the export stops here, before the DBF file is deleted or rebuilt.
                return;
            }
            foreach (DataRow row in dataGridViewEx1.DtSource.Rows)
            {
                //去掉编码为空的数据
                var item_no = SIString.TryStr(row["item_no"]).Trim();
                // Blank item codes are dropped, exactly as in the SX3500 path.
                if (item_no.Length == 0) continue;
                //获取电脑自编码
                var item_subno = SIString.TryStr(row["item_subno"]).Trim();

                DataRow newRow = dt.NewRow();
                newRow["item_clsno"] = SIString.TryStr(row["item_clsno"]);
                if (!getItemSubNo)
                {
                    newRow["item_no"] = item_no;
                }
                else
                {
                    // When the subno flag is on, the subno is written as the device code, while
                    // barcode matching below still uses item_no.
                    newRow["item_no"] = item_subno;
                }
                newRow["item_name"] = SIString.TryStr(row["item_name"]);
                newRow["item_size"] = SIString.TryStr(row["item_size"]);
                newRow["item_unit"] = SIString.TryStr(row["unit_no"]);
                if (checkBox1.Checked)
                {
                    newRow["in_price"] = 0;
                }
                else
                {
                    newRow["in_price"] = SIString.TryDec(row["price"]);
                }
                if (checkBox2.Checked)
                {
                    newRow["sale_price"] = 0;
                }
                else
                {
                    newRow["sale_price"] = SIString.TryDec(row["sale_price"]);
                }
                if (checkBox3.Checked)
                {
                    newRow["ref_nqty"] = 0;
                }
                else
                {
                    newRow["ref_nqty"] = SIString.TryDec(row["qty"]);
                }
                // The item row is added first, and its barcode rows copy its final values.
                dt.Rows.Add(newRow);
                //加入国际条码-国际条码找不到的话，不再加条码
                if (itemBarcodeTable != null && itemBarcodeTable.Rows.Count > 0)
                {
                    // The quote doubling keeps the filter valid for codes containing an
                    // apostrophe.
                    DataRow[] arr = itemBarcodeTable.Select(string.Format("item_no='{0}'", item_no.Replace("'", "''")));
                    foreach (DataRow barcodeRow in arr)
                    {
                        DataRow barCodeNewRow = dt.NewRow();
                        barCodeNewRow["item_no"] = SIString.TryStr(barcodeRow["item_barcode"]).Trim();
                        barCodeNewRow["item_clsno"] = newRow["item_clsno"];
                        barCodeNewRow["item_name"] = newRow["item_name"];
                        barCodeNewRow["item_size"] = newRow["item_size"];
                        barCodeNewRow["item_unit"] = newRow["item_unit"];
                        barCodeNewRow["in_price"] = newRow["in_price"];
                        barCodeNewRow["sale_price"] = newRow["sale_price"];
                        barCodeNewRow["ref_nqty"] = newRow["ref_nqty"];
                        dt.Rows.Add(barCodeNewRow);
                    }
                }
            }

             // The DBF file name follows the count direction, rkd.dbf when radioButton1 is checked
             // and ckd.dbf otherwise, so inbound and outbound exports go to different files.
             string dbfFileName = (radioButton1.Checked ? "rkd.dbf" : "ckd.dbf");
             string dbffilePath = String.Format("{0}{1}", System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, dbfFileName);
            // The ToTable call on the sorted view below produces a copy already ordered by
            // item_no, and that copy is what gets written.
            dt.DefaultView.Sort = "item_no";
            if (File.Exists(dbffilePath))
            {
                File.Delete(dbffilePath);
            }

            // There are nine DBF fields with fixed types and sizes: the unit field is 8
            // characters, wider than the 4-character unit width of the SX3500 text file, counts
            // and prices are numeric with 2 decimals, and the document flag has 4. The value list
            // in the ReWriteRowData call lines up with these nine fields by position.
            DotNetDBF.DBFField[] dBfields = new DotNetDBF.DBFField[9];
            dBfields[0] = new DotNetDBF.DBFField("商品编码", DotNetDBF.NativeDbType.Char, 18);
            dBfields[1] = new DotNetDBF.DBFField("商品名称", DotNetDBF.NativeDbType.Char, 40);
            dBfields[2] = new DotNetDBF.DBFField("商品单位", DotNetDBF.NativeDbType.Char, 8);
            dBfields[3] = new DotNetDBF.DBFField("盘点标志", DotNetDBF.NativeDbType.Char, 1);
            dBfields[4] = new DotNetDBF.DBFField("盘点数量", DotNetDBF.NativeDbType.Number, 18, 2);
            dBfields[5] = new DotNetDBF.DBFField("参考数量", DotNetDBF.NativeDbType.Number, 18, 2);
            dBfields[6] = new DotNetDBF.DBFField("单据标志", DotNetDBF.NativeDbType.Number, 16, 4);
            dBfields[7] = new DotNetDBF.DBFField("进价", DotNetDBF.NativeDbType.Number, 18, 2);
            dBfields[8] = new DotNetDBF.DBFField("销价", DotNetDBF.NativeDbType.Number, 18, 2);
            //创建本表
            EVMETOR.FOOD.Device.Comm.DBFUility.ReWriteRowData(dbffilePath, dBfields, dt.DefaultView.ToTable(), new object[] { "item_no"
                            ,"item_name"
                            ,"item_unit"
                            ,"0"
                            ,0m
                            ,"ref_nqty"
                            ,0m
                            ,"in_price"
                            ,"sale_price"});

            string strType = radioButton1.Checked ? "入库盘点" : "出库盘点";
            string upPath = dbffilePath;
            // This call passes an upload argument and the DBF path by ref, unlike the SX3500 call.
            // upPath is a separate variable, so whatever trans_pdj leaves in it does not change
            // dbffilePath.
            EVMETOR.FOOD.Device.PDJData.trans_pdj(strType, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3300", "upload", ref upPath);
        }

        private void write_data_to_sx3700(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType)
        {
            // strType starts empty and is set only by the branches below; in the item branch, if
            // none of the three radio buttons is checked, it reaches trans_pdj as an empty string.
            string strType = string.Empty;
            DataTable fileTable = new DataTable();
            // Both download types write to this same ePos.Txt, which is deleted up front on every
            // call, even one that later returns early on duplicate subnos.
            string fileTxt = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "ePos.Txt";
            if (File.Exists(fileTxt))
            {
                File.Delete(fileTxt);
            }
            // The cast requires cmbDownType.SelectedValue to hold a PdjDownType; a null or any
            // other type throws here before anything is written.
            var downType = (PdjDownType)cmbDownType.SelectedValue;
            // Item downloads go through the same row building and barcode expansion as the other
            // models, while every other down type sends only code and name pairs.
            if (downType.Equals(PdjDownType.Item))//下载商品文件
            {
                BDItemInfoBll bll = new BDItemInfoBll();
                bool getItemSubNo = bll.GetSelectItemSubNo();
                BDItemBarcodeBll barcodeBll = new BDItemBarcodeBll();
                DataTable itemBarcodeTable = barcodeBll.Select();
                DataTable dt = GetDataTable(false);
                //检查是否存在重复的电脑自编码
                if (getItemSubNo && CheckExistsItemSubno())
                {
                    // On duplicates the method returns after ePos.Txt has already been deleted, so
                    // no file is left for this call.
                    return;
                }
                foreach (DataRow row in dataGridViewEx1.DtSource.Rows)
                {
                    //去掉编码为空的数据
                    var item_no = SIString.TryStr(row["item_no"]).Trim();
                    // IsNullOrEmpty after Trim has the same effect as the length checks in the
                    // other paths.
                    if (string.IsNullOrEmpty(item_no)) continue;
                    //获取电脑自编码
                    var item_subno = SIString.TryStr(row["item_subno"]).Trim();

                    DataRow newRow = dt.NewRow();
                    newRow["item_clsno"] = SIString.TryStr(row["item_clsno"]);
                    if (!getItemSubNo)
                    {
                        newRow["item_no"] = item_no;
                    }
                    else
                    {
                        newRow["item_no"] = item_subno;
                    }
                    newRow["item_name"] = SIString.TryStr(row["item_name"]);
                    newRow["item_size"] = SIString.TryStr(row["item_size"]);
                    newRow["item_unit"] = SIString.TryStr(row["unit_no"]);
                    if (checkBox1.Checked)
                    {
                        newRow["in_price"] = 0;
                    }
                    else
                    {
                        newRow["in_price"] = SIString.TryDec(row["price"]);
                    }
                    if (checkBox2.Checked)
                    {
                        newRow["sale_price"] = 0;
                    }
                    else
                    {
                        newRow["sale_price"] = SIString.TryDec(row["sale_price"]);
                    }
                    if (checkBox3.Checked)
                    {
                        newRow["ref_nqty"] = 0;
                    }
                    else
                    {
                        newRow["ref_nqty"] = SIString.TryDec(row["qty"]);
                    }
                    dt.Rows.Add(newRow);
                    //加入国际条码-国际条码找不到的话，不再加条码
                    if (itemBarcodeTable != null && itemBarcodeTable.Rows.Count > 0)
                    {
                        // The barcode rows for the item are looked up by its original item_no,
                        // with quotes escaped for the filter.
                        DataRow[] arr = itemBarcodeTable.Select(string.Format("item_no='{0}'", item_no.Replace("'", "''")));
                        foreach (DataRow barcodeRow in arr)
                        {
                            DataRow barCodeNewRow = dt.NewRow();
                            barCodeNewRow["item_no"] = SIString.TryStr(barcodeRow["item_barcode"]).Trim();
                            barCodeNewRow["item_clsno"] = newRow["item_clsno"];
                            barCodeNewRow["item_name"] = newRow["item_name"];
                            barCodeNewRow["item_size"] = newRow["item_size"];
                            barCodeNewRow["item_unit"] = newRow["item_unit"];
                            barCodeNewRow["in_price"] = newRow["in_price"];
                            barCodeNewRow["sale_price"] = newRow["sale_price"];
                            barCodeNewRow["ref_nqty"] = newRow["ref_nqty"];
                            dt.Rows.Add(barCodeNewRow);
                        }
                    }
                }
                // As in the other paths, only the DefaultView enumerated below is ordered; the
                // rows of dt are not moved.
                dt.DefaultView.Sort = "item_no";

                // This layout has twelve columns, matched by the twelve widths passed to
                // SetTxtData in the same order, and the order number and supplier code are written
                // blank for every row.
                fileTable.Columns.Add("单号", typeof(string));
                fileTable.Columns.Add("供应商编码", typeof(string));
                fileTable.Columns.Add("商品编码", typeof(string));
                fileTable.Columns.Add("商品名称", typeof(string));
                fileTable.Columns.Add("编码类型", typeof(int));
                fileTable.Columns.Add("商品单位", typeof(string));
                fileTable.Columns.Add("盘点标记", typeof(string));
                fileTable.Columns.Add("盘点数量", typeof(decimal));
                fileTable.Columns.Add("参考数量", typeof(decimal));
                fileTable.Columns.Add("单据标志", typeof(int));
                fileTable.Columns.Add("进价", typeof(decimal));
                fileTable.Columns.Add("销价", typeof(decimal));
                foreach (DataRowView row in dt.DefaultView)
                {
                    DataRow dr = fileTable.NewRow();
                    dr[0] = "";
                    dr[1] = "";
                    dr[2] = row["item_no"];
                    dr[3] = SIString.TryStr(row["item_name"]).Replace("\"", "").Replace(",", "");
                    // The code type is written as 0 for both item codes and barcode codes.
                    dr[4] = 0;
                    dr[5] = SIString.TryStr(row["item_unit"]).Replace("\"", "").Replace(",", "");
                    dr[6] = "0";
                    dr[7] = "0";
                    dr[8] = row["ref_nqty"];
                    dr[9] = 0;
                    dr[10] = row["in_price"];
                    dr[11] = row["sale_price"];
                    fileTable.Rows.Add(dr);
                }
                EVMETOR.FOOD.Device.Comm.DBFUility.SetTxtData(fileTable, fileTxt, ",", new int[] { 12, 10, 30, 40, 1, 8, 1, 8, 8, 4, 8, 8 });
                // The radio buttons are tested in sequence and each match overwrites strType, so
                // if more than one were checked the last one tested would win; radioButton3 adds
                // an item count type that the other models do not offer.
                if (radioButton1.Checked)
                {
                    strType = "入库盘点";
                }
                if (radioButton2.Checked)
                {
                    strType = "出库盘点";
                }
                if (radioButton3.Checked)
                {
                    strType = "商品盘点";
                }

            }
            else
            {
                // Supplier and organization downloads use a two-column file of code and name,
                // written with widths 10 and 60.
                fileTable.Columns.Add("编码", typeof(string));
                fileTable.Columns.Add("名称", typeof(string));

                BDItemInfoBll bll = new BDItemInfoBll();
                bool getItemSubNo = bll.GetSelectItemSubNo();
                //检查是否存在重复的电脑自编码
                if (getItemSubNo && CheckExistsItemSubno())
                {
                    // If the grid has no item_subno column, CheckExistsItemSubno flags nothing,
                    // and this branch continues to the code and name export.
                    return;
                }
                foreach (DataRow row in dataGridViewEx1.DtSource.Rows)
                {
                    // Code and name come from the grid's no and name columns rather than item_no,
                    // so this branch requires the grid to carry those columns.
                    var item_no = SIString.TryStr(row["no"]).Trim();
                    if (string.IsNullOrEmpty(item_no)) continue;
                    DataRow dr = fileTable.NewRow();
                    dr[0] = item_no;
                    dr[1] = SIString.TryStr(row["name"]);
                    fileTable.Rows.Add(dr);
                }
                EVMETOR.FOOD.Device.Comm.DBFUility.SetTxtData(fileTable, fileTxt, ",", new int[] { 10, 60 });
                // Any down type other than Item and Supplier is labelled 机构, the organization
                // list.
                strType = downType.Equals(PdjDownType.Supplier) ? "供应商" : "机构";
            }
            // One transfer call serves both branches, with the count type or list label chosen
            // above.
            EVMETOR.FOOD.Device.PDJData.trans_pdj(strType, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3700");
        }

        /// <summary>检查是否存在重复的自编码</summary>
        private bool CheckExistsItemSubno()
        {
            // The result is stored in the _DtExistsItemSubno field and rebuilt on every call, so
            // the dialog shows only the current grid's duplicates.
            _DtExistsItemSubno = new DataTable();
            _DtExistsItemSubno.Columns.Add("商品编码");
            _DtExistsItemSubno.Columns.Add("商品自编码");
            _DtExistsItemSubno.Columns.Add("备注");
            foreach (DataRow row in dataGridViewEx1.DtSource.Rows)
            {
                //判断是否含有 电脑自编码 字段
                if (dataGridViewEx1.DtSource.Columns["item_subno"] != null)
                {
                    // Each row's trimmed subno is searched across the whole grid, and more than
                    // one match means another row shares it. For example, rows A and B that both
                    // have subno 100 each find two matches, so both are listed, giving two entries
                    // for one duplicate pair. Rows whose stored item_subno is an empty string
                    // match each other the same way.
                    DataRow[] rs = dataGridViewEx1.DtSource.Select(
                        String.Format("item_subno = '{0}'", SIString.TryStr(row["item_subno"]).Trim().Replace("'", "''")));
                    if (rs.Length > 1)
                    {
                        _DtExistsItemSubno.Rows.Add(row["item_no"], row["item_subno"], "重复的自编码");
                    }
                }
            }
            // A non-empty result opens FrmExistsItemSubno modally with the list and a message,
            // disposes the form after it closes, and returns true so the caller aborts the export.
            if (_DtExistsItemSubno != null && _DtExistsItemSubno.Rows.Count > 0)
            {
                FrmExistsItemSubno frmExistsItem = new FrmExistsItemSubno();
                frmExistsItem.ExistsItemSubno = this._DtExistsItemSubno;
                frmExistsItem.LabelName = "已启用盘点使用自编码功能，下传到盘点机不允许自编码重复，请修改后再下传";
                frmExistsItem.ShowDialog();
                frmExistsItem.Dispose();
                return true;
            }

            return false;
        }

        #endregion
        #region sx3500采集器
        private string Test()
        {
            // Two empty buffers are passed to Usb_HTMessage with 0, and only the text left in the
            // error buffer is returned; whatever is placed in objBuffer is discarded.
            StringBuilder objBuffer = new StringBuilder();
            StringBuilder objErr = new StringBuilder();
            EVMETOR.FOOD.Device.pdj.Win32Uility.Usb_HTMessage(objBuffer, objErr, 0);
            return objErr.ToString();
        }
        #endregion
        #region sx3300采集器
        /// <summary>Weigher set Table</summary>
        private DataTable weighterSet
        {
            get
            {
                // The table is created on first access and then kept in mWeighterSet, so its rows
                // persist across calls and each user must clear them, as wirte_data_from_longfly1
                // does.
                if (mWeighterSet == null)
                {
                    mWeighterSet = new DataTable();
                    mWeighterSet.Columns.Add("item_no", typeof(String));
                    mWeighterSet.Columns.Add("item_subno", typeof(String));
                    mWeighterSet.Columns.Add("item_clsno", typeof(String));
                    mWeighterSet.Columns.Add("item_name", typeof(String));
                    mWeighterSet.Columns.Add("item_size", typeof(String));
                    mWeighterSet.Columns.Add("item_unit", typeof(String));
                    mWeighterSet.Columns.Add("sale_price", typeof(decimal));
                    mWeighterSet.Columns.Add("in_price", typeof(decimal));
                    mWeighterSet.Columns.Add("ref_nqty", typeof(decimal));
                }
                return mWeighterSet;
            }
        }
        /// <summary>Weigher set Table</summary>
        private DataTable weighterSet1
        {
            get
            {
                // This uses the same lazy pattern in mWeighterSet1, but the columns follow the
                // grid's names (unit_no, price, qty) rather than the export names, and sale_price
                // and qty are typed as strings.
                if (mWeighterSet1 == null)
                {
                    mWeighterSet1 = new DataTable();
                    mWeighterSet1.Columns.Add("item_no", typeof(String));
                    mWeighterSet1.Columns.Add("item_subno", typeof(String));
                    mWeighterSet1.Columns.Add("item_clsno", typeof(String));
                    mWeighterSet1.Columns.Add("item_name", typeof(String));
                    mWeighterSet1.Columns.Add("item_size", typeof(String));
                    mWeighterSet1.Columns.Add("unit_no", typeof(String));
                    mWeighterSet1.Columns.Add("sale_price", typeof(String));
                    mWeighterSet1.Columns.Add("price", typeof(decimal));
                    mWeighterSet1.Columns.Add("qty", typeof(String));
                }
                return mWeighterSet1;
            }
        }

        /// <summary>获取参数，并将数据写入txt，再通过win32API将txt下载至盘点机</summary>
        private void wirte_data_from_longfly1()
        {
            //----------  model -----------
            string pdj_port = GetLocalSysParam("app_env", "pdj_port", "NONE");
            // Port, baud and serial number are read from local app_env settings rather than passed
            // in. Baud defaults to 57600 and pdj_sn to 0, and a stored value that is not a number
            // makes long.Parse or int.Parse throw.
            BDItemInfoBll bll = new BDItemInfoBll();

            //---------- port ------------
            string local_port = GetLocalSysParam("app_env", "pdj_port", "NONE");

            //------------ baud ---------------
            long sissll_baud = long.Parse(GetLocalSysParam("app_env", "pdj_baud", "57600").Trim());

            //------------ pdj_sn ---------
            int sissgi_pdj_sn = int.Parse(GetLocalSysParam("app_env", "pdj_sn", "0").Trim());

            bool getItemSubNo = bll.GetSelectItemSubNo();

            // The port number is taken from the trailing digits of the port setting. If the
            // port name ends in a non-digit, such as the default "NONE", int.Parse throws.
            int i = EVMETOR.Renbenor.Common.LockInfo.checkSX3500(int.Parse(local_port.Substring(local_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length)), sissll_baud);
            // Zero lets the export continue, and -1 through -6 each show a message and return:
            // port number error, port open failure, serial number read failure, and, for -4 to -6,
            // not shipped by the original factory. Any other nonzero code matches no branch and
            // falls through to the export.
            if (i != 0)
            {
                if (i == -1)
                {
                    MessageBox.Show("端口号错误");
                    return;
                }
                else if (i == -2)
                {
                    MessageBox.Show("打开端口失败");
                    return;
                }
                else if (i == -3)
                {
                    MessageBox.Show("读序列号失败");
                    return;
                }
                else if (i == -4 || i == -5 || i == -6)
                {
                    MessageBox.Show("非原厂发货");
                    return;
                }
            }



            BDItemBarcodeBll barcodeBll = new BDItemBarcodeBll();
            DataTable itemBarcodeTable = barcodeBll.Select();
            // weighterSet is cached between calls, so its rows are cleared here to keep an earlier
            // export's items out of this one.
            weighterSet.Rows.Clear();
            // This repeats the row building of the SX paths, with the same skipping, subno choice
            // and checkbox zeroing, but into the cached weighterSet.
            foreach (DataRow row in dataGridViewEx1.DtSource.Rows)
            {
                //去掉编码为空的数据
                var item_no = SIString.TryStr(row["item_no"]).Trim();
                if (item_no.Length == 0) continue;
                //获取电脑自编码
                var item_subno = SIString.TryStr(row["item_subno"]).Trim();

                DataRow newRow = weighterSet.NewRow();
                newRow["item_clsno"] = SIString.TryStr(row["item_clsno"]);
                if (!getItemSubNo)
                {
                    newRow["item_no"] = item_no;
                }
                else
                {
                    newRow["item_no"] = item_subno;
                }
                newRow["item_name"] = SIString.TryStr(row["item_name"]);
                newRow["item_size"] = SIString.TryStr(row["item_size"]);
                newRow["item_unit"] = SIString.TryStr(row["unit_no"]);
                if (checkBox1.Checked)
                {
                    newRow["in_price"] = 0;
                }
                else
                {
                    newRow["in_price"] = SIString.TryDec(row["price"]);
                }
                if (checkBox2.Checked)
                {
                    newRow["sale_price"] = 0;
                }
                else
                {
                    newRow["sale_price"] = SIString.TryDec(row["sale_price"]);
                }
                if (checkBox3.Checked)
                {
                    newRow["ref_nqty"] = 0;
                }
                else
                {
                    newRow["ref_nqty"] = SIString.TryDec(row["qty"]);
                }
                weighterSet.Rows.Add(newRow);
                //加入国际条码-国际条码找不到的话，不再加条码
                if (itemBarcodeTable != null && itemBarcodeTable.Rows.Count > 0)
                {
                    // Barcode rows are matched on the original item_no and get the barcode as
                    // their code, as in the other paths.
                    DataRow[] arr = itemBarcodeTable.Select(string.Format("item_no='{0}'", item_no.Replace("'", "''")));
                    foreach (DataRow barcodeRow in arr)
                    {
                        DataRow barCodeNewRow = weighterSet.NewRow();
                        barCodeNewRow["item_no"] = SIString.TryStr(barcodeRow["item_barcode"]).Trim();
                        barCodeNewRow["item_clsno"] = newRow["item_clsno"];
                        barCodeNewRow["item_name"] = newRow["item_name"];
                        barCodeNewRow["item_size"] = newRow["item_size"];
                        barCodeNewRow["item_unit"] = newRow["item_unit"];
                        barCodeNewRow["in_price"] = newRow["in_price"];
                        barCodeNewRow["sale_price"] = newRow["sale_price"];
                        barCodeNewRow["ref_nqty"] = newRow["ref_nqty"];
                        weighterSet.Rows.Add(barCodeNewRow);
                    }

                }
            }
            // This writes to the same ePos.Txt path and nine-column layout as the SX3500 export,
            // so the two paths overwrite each other's file.
            string path = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "ePos.Txt";
            weighterSet.DefaultView.Sort = "item_no";
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            DataTable res = new DataTable();
            res.Columns.Add("商品编码", typeof(string));
            res.Columns.Add("商品名称", typeof(string));
            res.Columns.Add("商品单位", typeof(string));
            res.Columns.Add("盘点标记", typeof(char));
            res.Columns.Add("盘点数量", typeof(decimal));
            res.Columns.Add("参考数量", typeof(decimal));
            res.Columns.Add("单据标志", typeof(decimal));
            res.Columns.Add("进价", typeof(decimal));
            res.Columns.Add("销价", typeof(decimal));

            foreach (DataRowView row in weighterSet.DefaultView)
            {
                DataRow dr = res.NewRow();
                dr[0] = row["item_no"];
                dr[1] = SIString.TryStr(row["item_name"]).Replace("\"", "").Replace(",", "");

                dr[2] = SIString.TryStr(row["item_unit"]).Replace("\"", "").Replace(",", "");
                dr[3] = "0";
                dr[4] = 0;
                dr[5] = row["ref_nqty"];
                dr[6] = 0;
                dr[7] = row["in_price"];
                dr[8] = row["sale_price"];
                res.Rows.Add(dr);
            }

            // These are the same nine widths as the SX3500 text file, paired with the columns of
            // res by position.
            EVMETOR.FOOD.Device.Comm.DBFUility.SetTxtData(res, path, ",", new int[] { 18, 40, 4, 1, 8, 8, 4, 8, 8 });
            String strType = radioButton1.Checked ? "入库盘点" : "出库盘点";
            // The file is handed to the overload that takes the count type, port, baud, serial
            // number and file path, and the port goes over as the full setting string, not the
            // number parsed for the check.
            wirte_data_from_longfly1(strType, local_port, sissll_baud, sissgi_pdj_sn, path);
        }

        #endregion

        #endregion
    }
}
