/*
 * Imports stocktake terminal data into the sheet's detail, and holds several sheet-wide helpers.
 * ReadData3700 checks the terminal type in renbenor9.ini and reads a comma-separated text file, or
 * reuses rows left pending from an earlier run. For some sheet kinds it stores the rows as pending
 * and lets the user pick one sheet through FrmImport, while ReadPdjData instead downloads a DBF
 * file over the configured port. Both call BeforeImport and then pass a DataTable to
 * ReadData3700_T on a worker thread, which fills _DtImportInput, calls NewImportS1 and posts
 * _InsAfterImport back through BeginInvoke in its finally block. The remaining members set
 * read-only state on binding, detect changes in the master panel, check the detail view for
 * duplicates and feed column lists to the expression editor.
 */
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.Util;
using System;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL.Common;
using System.Linq;

namespace EVMETOR.Renbenor.Client.FormBase
{
    public partial class FrmSheet : FrmBase
    {
        #region SX3700 相关代码
        /// <summary>
        /// 盘点机导入方法（兼容老版本）
        /// </summary>
        protected void ReadData3700()
        {
            // The ini file sits next to the executable; when the key is absent the type reads
            // "NONE", which fails the check below, so the import stops with a message.
            string mm_ini = Application.StartupPath + "\\renbenor9.ini";

            string pdjName = SIIniFile.GetLocalSysParam("app_env", "pdj_name", "NONE", mm_ini);

            // ToUpper makes the match case-insensitive, so "sx3700" passes as well.
            if (!pdjName.ToUpper().Equals("SX3700"))
            {
                MsgBox.Show("非SX3700盘点机，请联系购买厂商！");
                return;
            }
            // 'SX3700
            string doc = string.Format("{0}ePos.Txt", AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
            // The old ePos.Txt is removed first so that the file read below can only be one
            // written during this run; the attribute is reset so that a read-only file can still
            // be deleted.
            if ((File.Exists(doc)))
            {
                File.SetAttributes(doc, FileAttributes.Normal);
                File.Delete(doc);
            }
            // fhatv takes the second field of the last line read, with quotes and every "F"
            // removed, and becomes the suffix of stored sheet numbers and iPDANo; checkVer takes
            // the first field and is compared with "V2.10" for PM sheets.
            string fhatv = string.Empty;
            string checkVer = string.Empty;
            // True means the user chose to import the rows left pending from an earlier run
            // instead of reading the terminal again.
            bool flag = false;

            DataTable temptable = new DataTable();
            IMPdjinBll pdjBll = new IMPdjinBll();
            // Pending rows are looked up by branch and by the upper-case transaction code.
            temptable = pdjBll.Sel_t_im_pdjin(GVar.BranchNo, _transNo.ToString().ToUpper());
            if (temptable.Rows.Count > 0)
            {
                // Yes reuses the pending rows, No reads the terminal anew and the pending rows are
                // replaced in temptable below, Cancel stops the import.
                DialogResult tDialogResult = MsgBox.ShowYesNoCancel("上次存在尚未导入的单据，是否本次选择导入？");
                if (tDialogResult == DialogResult.Cancel)
                {
                    return;
                }
                else if (tDialogResult == DialogResult.Yes)
                {
                    flag = true;
                }
            }

            if (!flag)
            {
                // The stream below opens ePos.Txt after this call; when the file is missing the
                // catch shows the error and fhatv stays empty.
                SX3700.Read_Data_From_SX3700(Application.StartupPath, AppInfo.ServerName, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd, AppInfo.ServerPort, AppInfo.BranchNo, _transNo.ToString());
                try
                {
                    using (var fileStream = new System.IO.FileStream(doc, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // Every line overwrites checkVer and fhatv, so only the last line's values
                        // remain; a line with fewer than two fields throws, and the catch below
                        // reports it.
                        using (var sr = new System.IO.StreamReader(fileStream, System.Text.Encoding.GetEncoding("GB2312")))
                        {
                            string str = string.Empty;
                            while ((str = sr.ReadLine()) != null)
                            {
                                string[] items = str.Split(',');
                                checkVer = items[0].Replace("\"", "");
                                fhatv = items[1].Replace("\"", "").Replace("F", "");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    MsgBox.Show("读取盘点机信息时：" + e.Message);
                }

                // Without a value from the file, the time of day stands in as the suffix, e.g.
                // 14:30:05.123 gives "143005123", so runs at different times get different
                // suffixes.
                if (string.IsNullOrEmpty(fhatv))
                {
                    var d = DateTime.Now;
                    fhatv = d.ToString("HHmmssfff");
                }
                // pdjver is compared as text, so "V3.00" or "V3.10" turns V3 on and "V2.90" leaves
                // it off; any error reading the ini leaves it off.
                bool isV3 = false;
                try
                {
                    string jinpmxIniFilePath = Application.StartupPath + "\\inventorymachin.ini";
                    var strpdjver = SIIniFile.GetLocalSysParam("flag", "pdjver", "0", jinpmxIniFilePath);
                    isV3 = string.Compare(strpdjver.Trim().ToUpper(), "V3.00") >= 0;
                }
                catch (Exception e)
                {
                    isV3 = false;
                }

                // A fresh table replaces any pending rows; with V3 the item_subno column comes
                // right after item_no, so the column order differs between versions.
                temptable = new DataTable();
                temptable.Columns.Add("sheet_no", typeof(string));
                temptable.Columns.Add("sup_no", typeof(string));
                temptable.Columns.Add("item_no", typeof(string));
                if (isV3)
                {
                    temptable.Columns.Add("item_subno", typeof(string));
                }
                temptable.Columns.Add("item_name", typeof(string));
                temptable.Columns.Add("item_flag", typeof(int));
                temptable.Columns.Add("item_unit_no", typeof(string));
                temptable.Columns.Add("check_flag", typeof(string));
                temptable.Columns.Add("check_qty", typeof(decimal));
                temptable.Columns.Add("ref_qty", typeof(decimal));
                temptable.Columns.Add("sheet_flag", typeof(int));
                temptable.Columns.Add("item_inprice", typeof(decimal));
                temptable.Columns.Add("item_saleprice", typeof(decimal));
                // The text file is loaded into these columns with a comma as separator.
                EVMETOR.Renbenor.Common.Device.DBFUility.GetTextData(temptable, doc, ",");

                // '其他盘点机需要buy导入
                if (_transNo.Equals(SheetTransNo.CR)
                    || _transNo.Equals(SheetTransNo.YP)
                    || (_transNo.Equals(SheetTransNo.PM) && string.Compare(checkVer, "V2.10", true) > 0)
                    )
                {

                    // CR and YP always, and PM only when the file's version is above "V2.10"
                    // (compared case-insensitively), store the rows as pending before a sheet is
                    // chosen.
                    if (temptable != null && temptable.Rows.Count > 0)
                    {
                        var dt = new List<t_im_pdjin>();
                        foreach (DataRow dr in temptable.Rows)
                        {
                            var an = new t_im_pdjin();
                            // The sheet number gets "-" plus fhatv, e.g. "A01" with fhatv
                            // "143005123" becomes "A01-143005123", so reads at different times
                            // keep apart.
                            an.sheet_no = (dr["sheet_no"].ToString().Trim() + "-" + fhatv);
                            an.sup_no = dr["sup_no"].ToString().Trim();
                            an.item_no = dr["item_no"].ToString().Trim();
                            an.item_name = dr["item_name"].ToString().Trim();
                            an.item_flag = SIString.TryInt(dr["item_flag"].ToString().Trim());
                            // Only the first word of the unit is kept, e.g. "BOX 12" is stored as
                            // "BOX".
                            an.item_unit_no = getFirstStr(dr["item_unit_no"].ToString().Trim());    // 全向追加
                            an.check_qty = SIString.TryDec(dr["check_qty"].ToString().Trim());
                            an.ref_qty = SIString.TryDec(dr["ref_qty"].ToString().Trim());
                            an.sheet_flag = dr["sheet_flag"].ToString().Trim();
                            an.item_inprice = SIString.TryDec(dr["item_inprice"].ToString().Trim());
                            an.item_saleprice = SIString.TryDec(dr["item_saleprice"].ToString().Trim());
                            an.iPDANo = fhatv;
                            an.branch_no = GVar.StockNo;
                            dt.Add(an);
                        }
                        // After saving, the table is reloaded, so it now holds every pending row
                        // for this branch and code in the stored form, including rows left from
                        // earlier runs.
                        pdjBll.PDJ_t_im_pdjin(dt);
                    }
                    temptable = pdjBll.Sel_t_im_pdjin(GVar.BranchNo, _transNo.ToString().ToUpper());
                }
            }

            #region   导入时检测单据号
            // The same kinds as above, plus a chosen reuse of pending rows, list the rows per
            // sheet for the user to pick; anything else imports the whole file directly.
            if (_transNo == SheetTransNo.CR
                || _transNo == SheetTransNo.YP
                || (_transNo == SheetTransNo.PM && string.Compare(checkVer, "V2.10", true) > 0)
                || flag
                )
            {
                DataTable gridSource = new DataTable();
                gridSource.Columns.Add("sheet_no");
                gridSource.Columns.Add("suply_no");
                gridSource.Columns.Add("suply_name");
                DataTable tpCusInfo = null;
                // For CR the names come from the supplier and customer list selected with "S"; for
                // every other kind they come from the branch list.
                if (_transNo == SheetTransNo.CR)
                {
                    EVMETOR.Renbenor.BLL.BDSupcustInfoBll sup = new BDSupcustInfoBll();
                    tpCusInfo = sup.Select("S");
                }
                else
                {
                    EVMETOR.Renbenor.BLL.BDBranchInfoBll bra = new BDBranchInfoBll();
                    tpCusInfo = bra.GetBranchInfo();
                }
                // gridSource gets one row per distinct sheet number, read from column 0, with the
                // code from column 1, as in the table built above.
                foreach (DataRow row in temptable.Rows)
                {
                    var rowsSheetNo = SIString.TryStr(row[0]).Trim();
                    // Blank rows and sheet numbers shorter than two characters are skipped.
                    if (string.IsNullOrEmpty(rowsSheetNo) || rowsSheetNo.Length < 2) //去除空白行
                    {
                        continue;
                    }
                    DataRow[] rowsSheetInfo = gridSource.Select(string.Format(" sheet_no='{0}' "
                                                                                    , SIString.TryStr(rowsSheetNo)));
                    if (rowsSheetInfo == null || rowsSheetInfo.Length <= 0)
                    {
                        var dr = gridSource.NewRow();
                        dr[0] = rowsSheetNo;
                        dr[1] = row[1];
                        // Sheets other than CR and YP show the current stock number instead of the
                        // row's sup_no, and the name is looked up by that number.
                        if (!(_transNo == SheetTransNo.CR || _transNo == SheetTransNo.YP))
                        {
                            dr[1] = GVar.StockNo;
                        }
                        if (tpCusInfo != null && tpCusInfo.Rows.Count > 0)
                        {
                            var cr = tpCusInfo.Select(string.Format(" no='{0}' ", SIString.TryStr(row[1])));
                            if (!(_transNo == SheetTransNo.CR || _transNo == SheetTransNo.YP))
                            {
                                cr = tpCusInfo.Select(string.Format(" no='{0}' ", GVar.StockNo));
                            }
                            if (cr != null && cr.Length > 0)
                            {
                                dr[2] = cr[0]["name"];
                            }
                        }
                        gridSource.Rows.Add(dr); //该单据号的第一行数据，其他行单据号相同则不添加
                    }
                }
                // Cancel ends without importing; otherwise SheetNo is the sheet the user picked.
                FrmImport dia = new FrmImport(gridSource, _transNo);
                if (dia.ShowDialog() == DialogResult.Cancel)
                {
                    dia.Dispose();
                    return;
                }
                _pdj_sheet = dia.SheetNo;
                dia.Dispose();

                // Only the picked sheet's rows are copied into a clone that keeps the same
                // columns.
                DataRow[] dataRows = temptable.Select(string.Format(" sheet_no='{0}' ", _pdj_sheet));
                DataTable dt = temptable.Clone();
                foreach (DataRow p in dataRows)
                {
                    dt.ImportRow(p);
                }
                // The supplier of the first picked row goes to SetSupplyValue, which does nothing
                // here unless a derived sheet overrides it.
                string supplyNo = EVMETOR.Renbenor.Util.SIString.TryStr(dataRows[0]["sup_no"]);
                this.SetSupplyValue(supplyNo);
                //根据参数判断是否读取商品编码组成结构 带出单品属性
                EVMETOR.Renbenor.BLL.BDItemInfoBll pddBll = new BDItemInfoBll();
                bool takestock_itemsub = pddBll.GetSelectItemSubNo();
                // BeforeImport runs on the UI thread before the worker starts; the worker's
                // finally block posts _InsAfterImport when it ends.
                BeforeImport();
                this._ThdImport = new Thread(() =>
                {
                    this.ReadData3700_T(dt, takestock_itemsub);
                });
                this._ThdImport.Start();
            }
            else
            {
                // Every row of the file is imported at once, without a sheet choice, after the
                // warning is shown.
                MsgBox.Show("导入后，3700盘点机中的单据会被标记为已读,无法再次读取。建议导入后，保存此单据。");
                EVMETOR.Renbenor.BLL.BDItemInfoBll pddBll = new BDItemInfoBll();
                bool takestock_itemsub = pddBll.GetSelectItemSubNo();
                BeforeImport();
                this._ThdImport = new Thread(() =>
                {
                    this.ReadData3700_T(temptable, takestock_itemsub);
                });
                this._ThdImport.Start();

            }
            #endregion
        }

        /// <summary>
        /// 去除第一个空格或者多个空格
        /// </summary>
        /// <returns></returns>
        private string getFirstStr(string str)
        {
            // Spaces become commas, then the text is split with empty parts dropped; e.g. "BOX
            // 12" yields "BOX", while a single word comes back unchanged.
            str = str.Trim().Replace(" ", ",");      // 去掉英文空格

            string[] tmp_list = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (tmp_list.Length > 1) return tmp_list[0];

            return str;
        }

        /// <summary>
        /// 设置供应商编码
        /// </summary>
        /// <param name="supplyNo"></param>
        protected virtual void SetSupplyValue(string supplyNo) { }

        /// <summary>
        /// 盘点机导入（SX3300）
        /// </summary>
        protected void ReadData3300()
        {
            ReadPdjData("SX3300");
        }

        /// <summary>
        /// 盘点机导入（SX3500）
        /// </summary>
        protected void ReadData3500()
        {
            ReadPdjData("SX3500");
        }

        /// <summary>
        /// Reads the stocktake file (pdd.dbf: 商品编码, 盘点数量...) from the terminal on the port set in
        /// renbenor9.ini, as FrmStmPDInit sends it there, and imports its lines as ReadData3700
        /// does (a repeated item adds up its quantity).
        /// </summary>
        private void ReadPdjData(string pdjType)
        {
            // "NONE" means no port is set; the baud rate defaults to 57600 and the serial number
            // to 0, and a value that is not a number makes Parse throw.
            string mm_ini = Application.StartupPath + "\\renbenor9.ini";
            string pdj_port = SIIniFile.GetLocalSysParam("app_env", "pdj_port", "NONE", mm_ini);
            if (pdj_port == "NONE")
            {
                MsgBox.Show("请设置好盘点机类型和通讯端口后再导入！");
                return;
            }
            long baud = long.Parse(SIIniFile.GetLocalSysParam("app_env", "pdj_baud", "57600", mm_ini).Trim());
            int sn = int.Parse(SIIniFile.GetLocalSysParam("app_env", "pdj_sn", "0", mm_ini).Trim());
            // A failed check or transfer stops silently here; the transfer returns the downloaded
            // file's path through the ref argument.
            if (!PDJData.check_pdj(pdj_port, baud, pdjType))
                return;
            string file = string.Empty;
            if (!PDJData.trans_pdj("库存盘点", pdj_port, baud, sn, 0, pdjType, "download", ref file))
                return;
            // The whole DBF table goes to the import without a sheet choice.
            DataTable temptable = EVMETOR.Renbenor.Common.Device.DBFUility.ReadTableFDBF(file);
            bool takestock_itemsub = new BDItemInfoBll().GetSelectItemSubNo();
            BeforeImport();
            this._ThdImport = new Thread(() =>
            {
                this.ReadData3700_T(temptable, takestock_itemsub);
            });
            this._ThdImport.Start();
        }

        /// <summary>
        /// Runs on the worker thread and accepts both the text table and the DBF table: the
        /// quantity comes from pd_nqty, 盘点数量 or check_qty, and the item from item_no or 商品编码, the
        /// later column winning when several exist. PI and DI sheets take item_inprice as the price
        /// and other sheets take item_saleprice; a missing column leaves 0.
        /// </summary>
        protected void ReadData3700_T(DataTable temptable, bool takestock_itemsub)
        {

            try
            {
                int i = 0;
                for (i = 0; i < temptable.Rows.Count; i++)
                {
                    decimal bqty = 0;
                    decimal pd_price = 0;
                    if (temptable.Columns.IndexOf("pd_nqty") >= 0)
                    {
                        // Parse throws on an empty or non-numeric cell, which ends the whole loop
                        // in the catch below; rows added before that stay in _DtImportInput.
                        bqty = decimal.Parse(temptable.Rows[i]["pd_nqty"].ToString());
                    }
                    if (temptable.Columns.IndexOf("盘点数量") >= 0)
                    {
                        bqty = decimal.Parse(temptable.Rows[i]["盘点数量"].ToString());
                    }
                    if (temptable.Columns.IndexOf("check_qty") >= 0)
                    {
                        bqty = decimal.Parse(temptable.Rows[i]["check_qty"].ToString());
                    }
                    string l_txm = "";
                    if (temptable.Columns.IndexOf("item_no") >= 0)
                    {
                        l_txm = SIString.TryStr(temptable.Rows[i]["item_no"]).Trim();
                    }
                    if (temptable.Columns.IndexOf("商品编码") >= 0)
                    {
                        l_txm = SIString.TryStr(temptable.Rows[i]["商品编码"]).Trim();
                    }
                    switch (_transNo.ToString())
                    {
                        case "PI":
                        case "DI":
                            if (temptable.Columns.IndexOf("item_inprice") >= 0)
                            {
                                pd_price = decimal.Parse(temptable.Rows[i]["item_inprice"].ToString());
                            }
                            break;
                        default:
                            if (temptable.Columns.IndexOf("item_saleprice") >= 0)
                            {
                                pd_price = decimal.Parse(temptable.Rows[i]["item_saleprice"].ToString());
                            }
                            break;
                    }
                    // Rows with a zero quantity or a blank item are skipped; each kept line
                    // appends one input row, and repeated items are not merged in this loop.
                    if (bqty != 0 && l_txm.Trim().Length > 0)
                    {
                        DataRow drd = _DtImportInput.NewRow();
                        drd["item_no"] = l_txm.Trim();
                        drd["qty"] = bqty;
                        drd["price"] = pd_price;
                        _DtImportInput.Rows.Add(drd);
                    }
                }

                // The price pass below runs only when both tables have rows and _DtImprot has a
                // valid_price column.
                NewImportS1();
                if (_DtImportInput != null && _DtImportInput.Rows.Count > 0 && _DtImprot != null && _DtImprot.Rows.Count > 0 && _DtImprot.Columns.Contains("valid_price"))
                {
                    // The system parameter is named after the code, e.g. "SX3700SET_PI", read for
                    // branch "000" with a default of "0"; only "1" copies the terminal price into
                    // valid_price, taking the first input row of each item.
                    string sx3700lv = "SX3700SET_" + _transNo.ToString();
                    sx3700lv = GCommonBll.GetSysParm("000", sx3700lv, "0");
                    if (sx3700lv == "1")
                    {
                        foreach (DataRow r in _DtImprot.Rows)
                        {
                            var l_item_no = r["item_no"].ToString().Trim();
                            DataRow[] drs = _DtImportInput.Select(string.Format(" item_no='{0}' ", l_item_no));
                            if (drs != null && drs.Length > 0)
                            {
                                r["valid_price"] = SIString.TryDec(drs[0]["price"]);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The message goes through BeginInvoke because this runs off the UI thread.
                this.BeginInvoke(new MethodInvoker(() => MsgBox.Show(e.Message)));
            }
            finally
            {
                // Posted from finally, so the after-import step runs on the UI thread even when
                // the import failed.
                this.BeginInvoke(this._InsAfterImport);
            }

        }
        #endregion
        private delegate void _DlgAfterImport();
        private delegate void _DlgDisImportMsg();

        /// <summary>
        /// 设置控件状态
        /// </summary>
        /// <param name="control"></param>
        private void SetControlState(Control control)
        {
            // The ReadOnly property is found by reflection, so any control type that has one is
            // handled the same way.
            var roProp = control.GetType().GetProperties().SingleOrDefault(prop => prop.Name.Equals("ReadOnly"));

            if (roProp != null)
            {
                var currentReadOnlyState = SIString.TryBool(roProp.GetValue(control, null));

                // On the first binding, controls that are read-only by design are recorded so that
                // later unlocking leaves them read-only.
                if (currentReadOnlyState && _isFirstBinding)
                {
                    this._defaultReadonlyControls.Add(control.Name);
                }

                // An audited sheet makes every such control read-only; otherwise only controls not
                // recorded above become editable.
                if (_sheetState == SheetState.AUDIT)
                {
                    roProp.SetValue(control, true, null);
                }
                else
                {
                    if (!this._defaultReadonlyControls.Contains(control.Name))
                    {
                        roProp.SetValue(control, false, null);
                    }
                }
            }
            else
            {
                // Controls without a ReadOnly property are disabled on an audited sheet and
                // enabled otherwise.
                control.Enabled = !(_sheetState == SheetState.AUDIT);
            }
        }
        /// <summary>
        /// The afterBinding passed in is ignored; SetControlState is always used instead.
        /// </summary>
        protected override void BindControl(Control control, object dataSource, Action<Control> afterBinding = null)
        {
            base.BindControl(control, dataSource, this.SetControlState);
        }

        /// <summary>
        /// PM sheets always pass filterValue as SelectAllTag; CR and PI sheets do so only when
        /// supitem_ctrl is "2". Picked items come back through tlDetailList_SelectItemsCallback
        /// while the modal dialog is open.
        /// </summary>
        protected void OpenFrmItemSelect(FilterMode filterMode, string filterValue, bool isFilterTree, string item_no)
        {
            IEntity masterEntityData = this.GetMasterEntityData();
            FrmItemSelect dia = new FrmItemSelect(_transNo, masterEntityData, filterMode, filterValue, isFilterTree, item_no);
            if(_transNo== SheetTransNo.PM)
            {
                dia.SelectAllTag = filterValue;
            }
            if (_transNo == SheetTransNo.CR || _transNo == SheetTransNo.PI)
            {
                if (EVMETOR.Renbenor.DAL.Common.GCommonDal.GetSysParm("000", "supitem_ctrl", "0") == "2")
                {
                    dia.SelectAllTag = filterValue;
                }
            }
            dia.SelectItemsCallback += this.tlDetailList_SelectItemsCallback;
            dia.ShowDialog();
            dia.Dispose();
        }

        /// <summary>
        /// Column names default to item_no and real_qty.
        /// </summary>
        protected class ScanModel
        {
            public string ItemNoColName = "item_no";
            public string ItemNo = string.Empty;
            public string QtyColName = "real_qty";
            public decimal ItemQty = 0;

            public System.Windows.Forms.DataGridViewRow FindRow;
        }

        /// <summary>
        /// Id holds the control's Name, value its current value as text.
        /// </summary>
        private class ControlModel
        {
            public string Id;
            public string value;

            public ControlModel()
            {
            }
        }

        public delegate void DlgCellEndEdit(object sender, DataGridViewCellEventArgs e);

        /// <summary>
        /// Values of the master panel's input controls when the sheet was loaded.
        /// </summary>
        private List<ControlModel> _controlModels = new List<ControlModel>();

        /// <summary>
        /// Takes the values of the master panel's input controls as the loaded state.
        /// </summary>
        protected void ResetControlModel()
        {
            // A new list replaces the earlier snapshot entirely.
            _controlModels = new List<ControlModel>();
            ReadControlModels(this.pnlMasterInfo, _controlModels);
        }

        /// <summary>
        /// Whether an input control of the panel holds another value than when the sheet was loaded.
        /// </summary>
        protected bool IsControlModelHasChange(Control panel)
        {
            // Controls are matched by Name; a control absent from the snapshot is ignored. E.g. a
            // text box holding "a" at load and "b" now returns true.
            List<ControlModel> now = new List<ControlModel>();
            ReadControlModels(panel, now);
            foreach (ControlModel model in now)
            {
                ControlModel loaded = _controlModels.Find(m => m.Id == model.Id);
                if (loaded != null && loaded.value != model.value)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Binding controls are checked first, then text, combo, date, check and radio controls; a
        /// control with no value is searched for child controls instead.
        /// </summary>
        private static void ReadControlModels(Control parent, List<ControlModel> models)
        {
            foreach (Control c in parent.Controls)
            {
                string value = null;
                if (c is EVMETOR.Win.IBindingControl)
                    value = SIString.TryStr(((EVMETOR.Win.IBindingControl)c).Value);
                else if (c is TextBoxBase || c is ComboBox || c is DateTimePicker)
                    value = c.Text;
                else if (c is CheckBox)
                    value = ((CheckBox)c).Checked.ToString();
                else if (c is RadioButton)
                    value = ((RadioButton)c).Checked.ToString();
                if (value != null)
                    models.Add(new ControlModel { Id = c.Name, value = value });
                else
                    ReadControlModels(c, models);
            }
        }

        /// <summary>
        /// The raw-material (原料) sheets' branch check before saving; a sheet kind without one
        /// passes.
        /// </summary>
        protected virtual bool CheckYLBranch()
        {
            return true;
        }

        /// <summary>
        /// Ends the grid's edit and takes the detail table's changes, so the rows and the view
        /// indexes agree again.
        /// </summary>
        protected void AcceptChanges()
        {
            // EndEdit commits the cell being edited first; AcceptChanges then drops deleted rows
            // and marks added and changed rows as unchanged.
            this.dgvDetail.EndEdit();
            if (this.dgvDetail.DtSource != null)
                this.dgvDetail.DtSource.AcceptChanges();
        }

        /// <summary>
        /// The row number (from 1) of the first row holding the item, 0 when none.
        /// </summary>
        protected int FindSameItem(string itemNo)
        {
            return FindSameItem(itemNo, -1);
        }

        /// <summary>
        /// The row number (from 1, in the detail's view) of another row holding the item; 0 when
        /// none. exceptRow is the view index of the row being edited (-1: none).
        /// </summary>
        protected int FindSameItem(string itemNo, int exceptRow)
        {
            // Positions are those of the DefaultView, so sorting or filtering changes the numbers;
            // both sides are trimmed before comparing.
            DataTable dt = this.dgvDetail.DtSource;
            if (dt == null || !dt.Columns.Contains("item_no"))
                return 0;
            DataView view = dt.DefaultView;
            for (int i = 0; i < view.Count; i++)
            {
                if (i != exceptRow && SIString.TryStr(view[i]["item_no"]).Trim() == SIString.TryStr(itemNo).Trim())
                    return i + 1;
            }
            return 0;
        }

        /// <summary>
        /// False, with the message, when a row other than rowNo (counted from 1) holds the value in
        /// column colName.
        /// </summary>
        protected bool FindSameItem(string value, int rowNo, ref string msg, string colName)
        {
            DataTable dt = this.dgvDetail.DtSource;
            if (dt == null || !dt.Columns.Contains(colName))
                return true;
            DataView view = dt.DefaultView;
            for (int i = 0; i < view.Count; i++)
            {
                // rowNo counts from 1, so the view index is shifted by one before the comparison.
                if (i + 1 != rowNo && SIString.TryStr(view[i][colName]).Trim() == SIString.TryStr(value).Trim())
                {
                    msg = string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", value, i + 1);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// False, with the message, when a row other than rowIndex (the view index of the row
        /// being edited) holds the item number; true when it may be entered there.
        /// </summary>
        protected bool InputSameItem(string itemNo, int rowIndex, ref string msg)
        {
            // The view index is turned into a row number counting from 1.
            return FindSameItem(itemNo, rowIndex + 1, ref msg, "item_no");
        }

        /// <summary>
        /// False, with the message, when a row other than rowIndex (the view index of the row
        /// being edited) holds the item's sub code.
        /// </summary>
        protected bool FindSameItemSubNo(string itemSubNo, int rowIndex, ref string msg)
        {
            return FindSameItem(itemSubNo, rowIndex + 1, ref msg, "item_subno");
        }

        /// <summary>
        /// The items picked in the item dialog become detail rows: each picked row fills the
        /// detail columns of the same name. Sheets with their own pricing override this.
        /// </summary>
        protected virtual void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            DataTable dt = this.dgvDetail.DtSource;
            if (dt == null || e.DataGridViewRows == null || e.DataGridViewRows.Count <= 0)
                return;
            // A trailing empty row is filled first instead of leaving a blank line.
            if (dt.Rows.Count > 0 && dt.Columns.Contains("item_no") && SIString.TryStr(dt.Rows[dt.Rows.Count - 1]["item_no"]) == "")
                dt.Rows.RemoveAt(dt.Rows.Count - 1);
            // Picked rows are appended from last to first, so the last picked item ends up first
            // among the new rows.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow picked = e.DataGridViewRows[i];
                DataRow row = dt.NewRow();
                foreach (DataGridViewCell cell in picked.Cells)
                {
                    // Cells are matched to detail columns by DataPropertyName; a null cell or a
                    // name the detail lacks leaves the column's default.
                    string name = picked.DataGridView.Columns[cell.ColumnIndex].DataPropertyName;
                    if (!string.IsNullOrEmpty(name) && dt.Columns.Contains(name) && cell.Value != null)
                        row[name] = cell.Value;
                }
                dt.Rows.Add(row);
            }
            // Changes are taken, the summary is recalculated and the sheet is marked as changed.
            this.AcceptChanges();
            this.dgvDetail.RecalculateSummary();
            _isChange = true;
        }

        /// <summary>
        /// 公式: a column of the detail is computed from the other number columns.
        /// </summary>
        private void tliExpr_Click(object sender, EventArgs e)
        {
            List<string> editCols = GetEditExprEditCol();
            List<string> canUseCols = GetEditExprCanUseCol();
            // The grid's CellEndEdit handler is passed so that edited values go through the same
            // handling as manual input.
            new FrmEditExpression(this.dgvDetail, editCols, canUseCols, this.dgvDetail_CellEndEdit).ShowDialog();
        }

        /// <summary>
        /// 公式可改的列（子类重载）: by default the number columns that are not read-only.
        /// </summary>
        protected virtual List<string> GetEditExprEditCol()
        {
            List<string> editCols = new List<string>();
            foreach (DataColumnParm col in this.dgvDetail.ListColumn)
            {
                if (IsExprNumberCol(col) && !col.IsReadonly)
                    editCols.Add(col.ColumnName);
            }
            return editCols;
        }

        /// <summary>
        /// 公式可引用的列（子类重载）: by default every number column.
        /// </summary>
        protected virtual List<string> GetEditExprCanUseCol()
        {
            List<string> canUseCols = new List<string>();
            foreach (DataColumnParm col in this.dgvDetail.ListColumn)
            {
                if (IsExprNumberCol(col))
                    canUseCols.Add(col.ColumnName);
            }
            return canUseCols;
        }

        // Only number columns take part (money, price, quantity, rate, percent).
        private static bool IsExprNumberCol(DataColumnParm col)
        {
            // Relies on the enum order: every format from Money through Percent counts as a number
            // column.
            return col.GlobalFormat >= GlobalFormatType.Money && col.GlobalFormat <= GlobalFormatType.Percent;
        }
    }
}
