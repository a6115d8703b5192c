/*
 * Imports stocktake-terminal data from an SX3700 device into a sheet form, and saves or restores a
 * sheet's offline detail and master files. ReadData3700 checks the device setting, then either
 * reads the device's ePos.Txt or reuses rows staged through IMPdjinBll. For some sheet types it
 * lets the user pick one sheet in FrmImport. It then calls BeforeImport on the UI thread and
 * starts _ThdImport. On that thread, ReadData3700_T fills _DtImportInput, calls NewImportS1, may
 * copy terminal prices into _DtImprot, and posts _InsAfterImport back to the form.
 * AutoImportOffLineData restores the master XML before loading the detail file.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using System.Data;
using System.Threading;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Comm;
using System.IO;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.BLL;
using System.Xml;


namespace EVMETOR.FOOD.Client.FormBase
{
    /// <summary>
    /// 单据窗体的基类.
    /// </summary>
    public partial class FrmSheet : FrmBase
    {
        #region 导入盘点机数据

        /// <summary>
        /// 从专用盘点机上传数据（适用于SX3700型号盘点机）
        /// </summary>
        protected void ReadData3700()
        {
            // The model is read from zmbal3.ini, key app_env/pdj_name, with default "NONE". It is
            // upper-cased before the check, so "sx3700" also passes, and any other value stops
            // here.
            string sx3700Path = string.Format("{0}{1}", Application.StartupPath, "\\zmbal3.ini");
            string pdj_name = SIIniFile.GetLocalSysParam("app_env", "pdj_name", "NONE", sx3700Path);
            if (!pdj_name.ToUpper().Equals("SX3700"))
            {
                MsgBox.Show("非SX3700盘点机，请联系购买厂商！");
                return;
            }

            ///定义上传文件数据的存放目录及文件名
            
            string ls_get_fle = string.Format("{0}ePos.Txt", AppDomain.CurrentDomain.SetupInformation.ApplicationBase); //接收盘点机数据文件 
            // A leftover ePos.Txt is removed before the device is read, so the read below cannot
            // pick up an earlier run. The attributes are reset first so that a read-only file can
            // still be deleted.
            if (File.Exists(ls_get_fle))
            {
                File.SetAttributes(ls_get_fle, FileAttributes.Normal);
                File.Delete(ls_get_fle);
            }
            string pdj_soft_version = string.Empty; 
            string iPDANO = string.Empty;
            bool flag = false;
            DataTable temptable = new DataTable();
            IMPdjinBll pdjInBll = new IMPdjinBll();
            // Returns rows staged earlier for this branch and upper-cased transaction type; any
            // row means a previous upload was not imported.
            temptable = pdjInBll.Sel_t_im_pdjin(GVar.BranchNo, _transNo.ToString().ToUpper());
            if (temptable.Rows.Count > 0)
            {
                // Yes sets flag and reuses the staged rows without reading the device. No reads
                // the device again. Cancel aborts.
                DialogResult dr = MsgBox.ShowYesNoCancel("上次存在尚未导入的单据，是否本次选择导入？");
                if (dr == DialogResult.Cancel)
                {
                    return;
                }
                if (dr == DialogResult.Yes)
                {
                    flag = true;
                }
            }

            if (!flag)
            {
                // The code then opens ePos.Txt. If the file is missing or unreadable, the
                // exception is swallowed and iPDANO and pdj_soft_version stay empty.
                SX3700.Read_Data_From_SX3700(Application.StartupPath, AppInfo.ServerName, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd, AppInfo.ServerPort,AppInfo.BranchNo,_transNo.ToString());

                try
                {
                    using (FileStream fs = new FileStream(ls_get_fle, System.IO.FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("GB2312")))
                        {
                            string strLine = string.Empty;
                            // Each line overwrites both values, so only the last line counts. For
                            // example, a line "\"123\",\"F210\",..." gives iPDANO "123" and
                            // version "210". A line with no comma throws and ends the read.
                            while ((strLine = sr.ReadLine()) != null)
                            {
                                string[] aHead = strLine.Split(new char[] { ',' });                            
                                iPDANO = aHead[0].Replace("\"", "");
                                pdj_soft_version = aHead[1].Replace("\"", "").Replace("F", "");
                            }
                        }
                    }
                }
                catch (Exception)
                { }
                // Falls back to the time of day, for example "143005123" at 14:30:05.123, so
                // staged sheet numbers still get a suffix.
                if (string.IsNullOrEmpty(pdj_soft_version))
                {
                    pdj_soft_version = DateTime.Now.ToString("HHmmssfff");
                }
                string iniPath = string.Empty;
                string ini_version = string.Empty;
                bool bol_version = false;
                ///定义盘点机ini文件
                try
                {
                    iniPath = string.Format("{0}\\inventorymachin.ini", Application.StartupPath);
                    ini_version = SIIniFile.GetLocalSysParam("flag", "pdjver", "0", iniPath);
                    // True when the pdjver value sorts at or after "V3.00", for example "V3.10". A
                    // missing key (default "0") or a failed read leaves it false.
                    bol_version = (string.Compare(ini_version.Trim().ToUpper(), "V3.00") >= 0);
                }
                catch (Exception)
                {
                    bol_version = false;
                }
                temptable = new DataTable();
                //单据编号
                temptable.Columns.Add("sheet_no", typeof(string));
                //供应商编号            
                temptable.Columns.Add("sup_no", typeof(string));
                //商品编码
                temptable.Columns.Add("item_no", typeof(string));
                // This column list, including the optional item_subno, is the schema that
                // GetTextData fills from the comma-separated ePos.Txt.
                if (bol_version)//按商品助记符盘点
                {
                    temptable.Columns.Add("item_subno", typeof(string));
                }
                //商品名称
                temptable.Columns.Add("item_name", typeof(string));
                //盘点机商品类型
                temptable.Columns.Add("item_flag", typeof(int));
                //计量单位
                temptable.Columns.Add("item_unit_no", typeof(string));
                //备注
                temptable.Columns.Add("check_flag", typeof(string));
                //盘点数量            
                temptable.Columns.Add("check_qty", typeof(decimal));
                //系统数量
                temptable.Columns.Add("ref_qty", typeof(decimal));
                //盘点机数据标识
                temptable.Columns.Add("sheet_flag", typeof(int));
                //进价
                temptable.Columns.Add("item_inprice", typeof(decimal));
                //零售价            
                temptable.Columns.Add("item_saleprice", typeof(decimal));
                DBFUility.GetTextData(temptable, ls_get_fle, ",");
                // && binds tighter than ||, so the iPDANO test applies only to DI; CR and DO
                // always stage their rows.
                if (_transNo.Equals(SheetTransNo.CR) || _transNo.Equals(SheetTransNo.DO) || _transNo.Equals(SheetTransNo.DI) && string.Compare(iPDANO, "V2.10", true) > 0)
                {
                    if (temptable != null && temptable.Rows.Count > 0)
                    {
                        List<t_im_pdjin> sheetList = new List<t_im_pdjin>();
                        foreach (DataRow dr in temptable.Rows)
                        {
                            t_im_pdjin model = new t_im_pdjin();
                            // Appends the version so each upload gets distinct sheet numbers; for
                            // example "PD001" with version "210" becomes "PD001-210".
                            model.sheet_no = dr["sheet_no"].ToString().Trim() + "-" + pdj_soft_version;
                            model.sup_no = dr["sup_no"].ToString().Trim();
                            model.item_no = dr["item_no"].ToString().Trim();
                            model.item_name = dr["item_name"].ToString().Trim();
                            model.item_flag = SIString.TryInt(dr["item_flag"].ToString().Trim());
                            model.item_unit_no = dr["item_unit_no"].ToString().Trim();
                            model.check_qty = SIString.TryDec(dr["check_qty"].ToString().Trim());
                            model.ref_qty = SIString.TryDec(dr["ref_qty"].ToString().Trim());
                            model.sheet_flag = dr["sheet_flag"].ToString().Trim();
                            model.item_inprice = SIString.TryDec(dr["item_inprice"].ToString().Trim());
                            model.item_saleprice = SIString.TryDec(dr["item_saleprice"].ToString().Trim());
                            model.iPDANo = pdj_soft_version;
                            model.branch_no = GVar.StockNo;
                            sheetList.Add(model);
                        }
                        // After staging, temptable is reloaded from the staged table, so the
                        // chooser below sees the suffixed sheet numbers, including sheets left
                        // from earlier uploads.
                        pdjInBll.PDJ_t_im_pdjin(sheetList);
                    }
                    temptable = pdjInBll.Sel_t_im_pdjin(GVar.BranchNo, _transNo.ToString().ToUpper());
                }
            }

            ///选择供应商及分店                            
            if (_transNo.Equals(SheetTransNo.CR) || _transNo.Equals(SheetTransNo.DO) || _transNo.Equals(SheetTransNo.DI) && string.Compare(iPDANO, "V2.10", true) > 0 || flag == true)
            {
                // dt holds one row per distinct sheet, with its partner code and name, for
                // FrmImport.
                DataTable dt = new DataTable();
                dt.Columns.Add("sheet_no", typeof(string));
                dt.Columns.Add("suply_no", typeof(string));
                dt.Columns.Add("suply_name", typeof(string));
                DataTable dtSuply = null;
                // CR looks up partners with Select("S"); every other type looks up branches.
                if (_transNo.Equals(SheetTransNo.CR))
                {
                    BDSupcustInfoBll supcustInfoBll = new BDSupcustInfoBll();
                    dtSuply = supcustInfoBll.Select("S");
                }
                else
                {
                    BDBranchInfoBll branchInfoBll = new BDBranchInfoBll();
                    dtSuply = branchInfoBll.GetBranchInfo();
                }
                foreach (DataRow dr in temptable.Rows)
                {
                    string sheetno = SIString.TryStr(dr[0]).Trim();
                    // Blank or one-character sheet numbers are skipped and never offered.
                    if (string.IsNullOrEmpty(sheetno) || sheetno.Length < 2)
                    {
                        continue;
                    }
                    // Only the first row of each sheet adds an entry, so that row decides the
                    // sheet's partner column.
                    DataRow[] row = dt.Select(string.Format(" sheet_no='{0}' ", SIString.TryStr(sheetno)));
                    if (row == null || row.Length <= 0)
                    {
                        DataRow newRow = dt.NewRow();
                        newRow[0] = sheetno;
                        newRow[1] = dr[1];//暂定使用供应商编码
                        // For types other than CR and DO, the partner column and the name lookup
                        // both use GVar.StockNo instead of the row's sup_no.
                        if (!_transNo.Equals(SheetTransNo.CR) && !_transNo.Equals(SheetTransNo.DO))
                        {
                            newRow[1] = GVar.StockNo;
                        }
                        if (dtSuply != null && dtSuply.Rows.Count > 0)
                        {
                            DataRow[] suplyrow = dtSuply.Select(string.Format(" no='{0}' ", SIString.TryStr(dr[1])));
                            if (!_transNo.Equals(SheetTransNo.CR) && !_transNo.Equals(SheetTransNo.DO))//当处理的单据不是采购单据时
                            {
                                suplyrow = dtSuply.Select(string.Format(" no='{0}' ", GVar.StockNo));
                            }
                            if (suplyrow != null && suplyrow.Length > 0)
                            {
                                newRow[2] = suplyrow[0]["name"];
                            }
                        }
                        dt.Rows.Add(newRow);
                    }

                }
                // The chooser gets 采购订单 only when this sheet is 采购订单; all other types pass None.
                FrmImport frm = new FrmImport(dt, _transNo == SheetTransNo.采购订单 ? EVMETOR.Renbenor.Model.SheetTransNo.采购订单 : EVMETOR.Renbenor.Model.SheetTransNo.None);
                DialogResult drresult = frm.ShowDialog();
                if (drresult == DialogResult.Cancel)
                {
                    return;
                }
                // _pdj_sheet keeps the chosen sheet number; the filter then keeps only that
                // sheet's rows.
                _pdj_sheet = frm.SheetNo;
                DataRow[] drImport = temptable.Select(string.Format(" sheet_no='{0}' ", frm.SheetNo));
                
                // Clone copies only the schema, and ImportRow copies the selected rows, so
                // temptable shrinks to the chosen sheet.
                DataTable dtTemp = temptable.Clone();
                foreach (DataRow dr in drImport)
                {
                    dtTemp.ImportRow(dr);
                }
                temptable = dtTemp;

                // The supplier of the chosen sheet's first row goes to SetSupplyValue, so a
                // derived form can fill its header.
                string ls_supple_no = SIString.TryStr(drImport[0]["sup_no"]);
                SetSupplyValue(ls_supple_no);

               BDItemInfoBll itemInfoBll = new BDItemInfoBll();
               bool takestock_itemsub = itemInfoBll.GetSelectItemSubNo();

               // BeforeImport runs on the UI thread before the worker starts. The lambda captures
               // temptable after it was narrowed above.
               BeforeImport();
               _ThdImport = new Thread(new ThreadStart(() =>
               {
                     ReadData3700_T(temptable,takestock_itemsub);
                
               }));
               _ThdImport.Start();
            }
            else
            {
                // The user is warned before the import, since the device marks the sheets as read.
                MsgBox.Show("导入后，3700盘点机中的单据会被标记为已读,无法再次读取。建议导入后，保存此单据。");
                BDItemInfoBll itemInfoBll = new BDItemInfoBll();
                bool takestock_itemsub = itemInfoBll.GetSelectItemSubNo();

                BeforeImport();
                _ThdImport = new Thread(new ThreadStart(() =>
                {
                    ReadData3700_T(temptable,takestock_itemsub);
                
                }));
                _ThdImport.Start();
                
            }
        }

        /// <summary>
        /// Hook that does nothing by default. Derived forms can override it to apply the supplier
        /// code of the chosen sheet.
        /// </summary>
        protected virtual void SetSupplyValue(string supplyNo)
        {
        }
        

        /// <summary>
        /// Runs on the worker thread. Later column checks overwrite earlier ones, so check_qty wins
        /// over 盘点数量, which wins over pd_nqty, and 商品编码 wins over item_no. decimal.Parse throws on
        /// empty or non-numeric text, which ends the loop in the catch.
        /// </summary>
        protected void ReadData3700_T(DataTable temptable,bool takestock_itemsub)
        {
            try
            {
                #region 数据导入结果结果集
                //将结果集存放到_DtImportInput中    
                int index = 0;//当前循环的序号                
                for (index = 0; index < temptable.Rows.Count; index++)
                {
                    decimal Qty = new decimal(0);
                    decimal price = new decimal(0);
                    if (temptable.Columns.IndexOf("pd_nqty") >= 0)
                    {
                        Qty = decimal.Parse(temptable.Rows[index]["pd_nqty"].ToString());
                    }
                    if (temptable.Columns.IndexOf("盘点数量") >= 0)
                    {
                        Qty = decimal.Parse(temptable.Rows[index]["盘点数量"].ToString());
                    }
                    if (temptable.Columns.IndexOf("check_qty") >= 0)
                    {
                        Qty = decimal.Parse(temptable.Rows[index]["check_qty"].ToString());
                    }
                    string itemNo = "";
                    if (temptable.Columns.IndexOf("item_no") >= 0)
                    {
                        itemNo = SIString.TryStr(temptable.Rows[index]["item_no"]).Trim();
                    }
                    if (temptable.Columns.IndexOf("商品编码") >= 0)
                    {
                        itemNo = SIString.TryStr(temptable.Rows[index]["商品编码"]).Trim();
                    }
                    // PI and DI take the purchase price and every other type the sale price. A
                    // missing column leaves the price at 0.
                    switch (_transNo.ToString())
                    {
                        case "PI":
                        case "DI":
                            if (temptable.Columns.IndexOf("item_inprice") >= 0)
                            {
                                price = decimal.Parse(temptable.Rows[index]["item_inprice"].ToString());
                            }
                            break;
                        default:
                            if (temptable.Columns.IndexOf("item_saleprice") >= 0)
                            {
                                price = decimal.Parse(temptable.Rows[index]["item_saleprice"].ToString());
                            }
                            break;
                    }
                   
                    // Rows with zero quantity or no item code are dropped; negative quantities are
                    // kept.
                    if (Qty != new decimal(0) && itemNo.Trim().Length >0)//数量不为0
                    {
                        DataRow dr = _DtImportInput.NewRow();
                        dr["item_no"]=itemNo.Trim();
                        dr["qty"] = Qty;
                        dr["price"] = price;
                        _DtImportInput.Rows.Add(dr);
                    }
                }
                // NewImportS1 runs on the collected input. Prices are then copied only if
                // _DtImprot has rows and a valid_price column.
                NewImportS1();
                if (_DtImportInput != null && _DtImportInput.Rows.Count >0 && _DtImprot !=null && _DtImprot.Rows.Count >0 && _DtImprot.Columns.Contains("valid_price"))
                {
                    // The parameter name depends on the type, for example SX3700SET_DI, read for
                    // branch "000" with default "0"; only "1" enables the copy.
                    string sx3700set_ini = "SX3700SET_" + _transNo.ToString();
                    sx3700set_ini = GCommonBll.GetSysParm("000", sx3700set_ini, "0");
                    if (sx3700set_ini == "1")
                    {
                        foreach (DataRow dr in _DtImprot.Rows)
                        {
                            string item_no = dr["item_no"].ToString().Trim();
                            //再查询
                            DataRow[] dr2 = _DtImportInput.Select(string.Format(" item_no='{0}' ", item_no));
                            if (dr2 != null && dr2.Length >0)
                            {
                                dr["valid_price"] = SIString.TryDec(dr2[0]["price"]);
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The message is marshalled with BeginInvoke because the worker thread must not
                // touch controls.
                this.BeginInvoke(new MethodInvoker(() => MsgBox.Show(ex.Message)));
            }
            finally
            {
                // Placed in finally so the result display runs after both success and failure,
                // letting the form leave its import state.
                this.BeginInvoke(_InsAfterImport);//在窗体线程上进行数据导入结果显示
            }
        }

        #endregion

        #region 导出导入离线文件

        /// <summary>
        /// If the folder cannot be created, the method returns without exporting. The file is named
        /// after the type, for example "PIDetail.txt".
        /// </summary>
        public void AutoExportOffLineData()
        {
            bool hasRealQty = false;
            try
            {
                if (!Directory.Exists(SheetDataFile))
                {
                    Directory.CreateDirectory(SheetDataFile);
                }
            }
            catch
            {
                return;
            }
            // The same real_qty or OO test is used in AutoImportOffLineData, so the export and
            // import agree on the file layout.
            if (dgvDetail.DtSource.Columns.Contains("real_qty") || _transNo == SheetTransNo.OO)
            {
                hasRealQty = true;
            }
            string DetailFileName = SheetDataFile + "\\" + string.Format("{0}{1}", _transNo, "Detail.txt");
            ExportData(DetailFileName, hasRealQty);
        }

        /// <summary>
        /// Does nothing without the folder. The master XML is applied before the detail rows and
        /// deleted afterwards; NeedDelFile is set before ImportData. All errors are swallowed.
        /// </summary>
        private void AutoImportOffLineData()
        {
            if (!Directory.Exists(SheetDataFile))
            {
                return;
            }
            string DetailFileName = SheetDataFile + "\\" + string.Format("{0}{1}", _transNo, "Detail.txt");
            string MasterFileName = SheetDataFile + "\\" + string.Format("{0}{1}", _transNo, "Master.xml");
            try
            {
                if (File.Exists(MasterFileName))
                {
                    ImportSheetMasterXML(MasterFileName);
                }
                if (File.Exists(DetailFileName))
                {
                    NeedDelFile = true;
                    ImportData(DetailFileName, dgvDetail.DtSource.Columns.Contains("real_qty") || _transNo == SheetTransNo.OO);
                }
                if (File.Exists(MasterFileName))
                {
                    File.Delete(MasterFileName);
                }
            }
            catch
            {
            }
        }


        private class ControlModel
        {
            public string Id;
            public string value;
        }


        /// <summary>
        /// 导入上次保存的临时作业单主表数据
        /// </summary>
        /// <param name="saveMasterFileName"></param>
        /// <returns></returns>
        public bool ImportSheetMasterXML(string saveMasterFileName)
        {
            // The namespace and form name joined form the key that ReadBox uses for this form's
            // entries, for example "EVMETOR.FOOD.Client.FormBase" followed by the form's Name.
            string namespacename = this.GetType().Namespace;
            string strFile = saveMasterFileName;
            string strID = namespacename + this.Name;
            List<string> dicArr = null;
            try
            {
                if (!File.Exists(strFile))
                {
                    return false;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(strFile);
                RemForm.ReadBox(this, xmlDoc, strID, dicArr);
                return true;
            }
            catch (Exception ex)
            {
                // Load or restore errors are shown to the user and return false; a missing file
                // returns false with no message.
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        #endregion

        #region 盘点机扫描单据

        /// <summary>
        /// Holds a scanned item's grid row and quantity, with default column names item_no and
        /// real_qty for finding and updating that row.
        /// </summary>
        protected class ScanModel
        {
            public DataGridViewRow FindRow;
            public decimal ItemQty;
            public string ItemNoColName = "item_no";
            public string ItemNo = string.Empty;
            public string QtyColName = "real_qty";
        }

        #endregion

        #region 从文件导入数据

        public delegate void DlgCellEndEdit(object sender, DataGridViewCellEventArgs e);

        #endregion

        private delegate void _DlgAfterImport();

        private delegate void _DlgDisImportMsg();

    }
}
