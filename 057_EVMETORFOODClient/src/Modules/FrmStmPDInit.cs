/*
 * Runs a popup that opens a stock-count batch for the current branch and downloads the batch's
 * items to a handheld counting device. On load, an open batch returned by the business layer is
 * shown read-only. btnNew resets the screen; btnSave inserts a new batch row, runs the stock
 * backup and check steps, and deletes the row again if any of them fails. btn_download_Click
 * validates the screen, reads the device settings from the ini file named in the constructor, and
 * hands off to a writer chosen by device type. Each writer takes the items from GetPDData, adds
 * one extra row per barcode, writes a text or DBF file in the application folder and calls the
 * device transfer. The range combo's SelectedIndexChanged handler clears the class or brand code
 * on every change, so code that sets the range must set the code afterwards.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.UControls;

using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using System.IO;
using EVMETOR.FOOD.Device;
using DotNetDBF;
using System.Drawing;
using EVMETOR.FOOD.Device.Comm;
using EVMETOR.FOOD.Device.pdj;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
	/// <summary>
	///盘点初始化
	/// </summary>
	public partial class FrmStmPDInit : FrmPopup
	{
		/// <summary>
		/// Every batch read and write goes through this one instance: the open-batch lookup, sheet
		/// numbering, insert, the post-save checks, the rollback delete and the read-back of
		/// successFlag.
		/// </summary>
		private IMCheckInitBll _checkInitBll = new IMCheckInitBll();

        /// <summary>
        /// Filled in by the constructor; every ini lookup for device type, port, baud, unit number
        /// and the three zeroing flags reads this path.
        /// </summary>
        private string _strInitFile = "";

        /// <summary>
        /// Rebuilt from scratch on each CheckExistsItemSubno call, so it only ever holds the
        /// duplicates found by the latest export attempt.
        /// </summary>
        protected DataTable _DtExistsItemSubno;

        /// <summary>
        /// Backing field for weighterSet; it stays null until that property is first read, and then
        /// the same table is reused.
        /// </summary>
        private DataTable mWeighterSet;

		public FrmStmPDInit()
		{
			InitializeComponent();
            // Application.StartupPath has no trailing separator, which is why the file name
            // literal starts with a backslash.
            _strInitFile = Application.StartupPath + @"\zmbal3.ini";
            // The waiting panel stays hidden until a download starts; btn_download_Click shows it
            // and hides it again in its finally block.
            waiting1.Visible = false;
		}

        private void FrmInitStockCheck_Load(object sender, EventArgs e)
        {
            // All start-up filling is in LoadFrmData, so the load event does nothing else.
            LoadFrmData();
        }

        private void LoadFrmData()
        {
            // The branch code comes from the global session value; the designer leaves this
            // control disabled, so the user cannot change it on this form.
            ucclBranchNO.Value = GVar.BranchNo;
            // Setting the index fires ComboBoxObject_SelectedIndexChanged, which clears
            // ucscClsBrandNo; the open-batch values below must therefore be applied after this
            // line.
            ucclRange.SelectedIndex = 0;
            // Only the first row of the result is read; a null or empty result leaves the form as
            // a blank new batch with range 0 selected.
            DataTable dt = _checkInitBll.GetInitSheetNo(GVar.BranchNo);
            if(dt!=null&& dt.Rows.Count>0)
            {
                txtSheetNo.Text = dt.Rows[0]["sheet_no"].ToString().Trim();
                // oper_range holds the combo index that btnSave stored as text, for example "2"
                // for class counting, and TryInt turns it back into the index. This has to come
                // before the code assignment on the next line, because changing the index clears
                // that code.
                ucclRange.SelectedIndex = SIString.TryInt(dt.Rows[0]["oper_range"]);
                ucscClsBrandNo.Value = SIString.TryStr(dt.Rows[0]["check_cls"]);
                txtMemo.Text = SIString.TryStr(dt.Rows[0]["memo"]);
                // The index change above may have enabled the search button for ranges 2 and 3;
                // these lines lock it again so an open batch stays read-only.
                ucscClsBrandNo.isButtonEnable = false;
                ucscClsBrandNo.isEnable = false;
                // The grey back colour makes the locked code box look disabled, as the range
                // handler does for ranges that need no code.
                ucscClsBrandNo.TexBoxObj.BackColor = System.Drawing.SystemColors.Control;
                txtMemo.Enabled = false;
                ucclRange.Enabled = false;
            }
        }

		//新建盘点批次
		private void btnNew_Click(object sender, EventArgs e)
		{
			// Creating a batch needs the menu's edit right; without it the screen is left exactly
			// as it was.
			if (!MenuModel.GrantEdit)
			{
				MsgBox.Show("您没有编辑的权限！");
				return;
			}

            DataTable dt;
            // The same open-batch query as LoadFrmData; an open batch only triggers a
            // confirmation, it does not block.
            dt = _checkInitBll.GetInitSheetNo(GVar.BranchNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Cancel keeps the current screen. OK only resets the controls below; nothing is
                // written to the database until btnSave.
                if (MsgBox.ShowOKCancel("当前盘点批号还未关闭，是否需要新建一个盘点批号") == DialogResult.Cancel)
                {
                    return;
                }
            }
			txtSheetNo.Text = "";
			// Setting index 0 fires the range handler, which clears the code and disables its
			// search, so the following code lines only restate that state.
			ucclRange.SelectedIndex = 0;
			ucscClsBrandNo.Value = "";
			txtMemo.Text = "";
			ucclRange.Enabled = true;
			// The code box stays disabled until the user picks range 2 or 3, at which point the
			// handler enables its search button.
			ucscClsBrandNo.isEnable = false;
			ucscClsBrandNo.isButtonEnable = false;
			txtMemo.Enabled = true;
			// Only one of the two buttons is enabled at a time, so a fresh screen can be saved
			// once and then needs btnNew again.
			btnNew.Enabled=false;
			btnSave.Enabled=true;
		}

		//保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saving checks the same edit right as btnNew, because the save button can be reached
            // without going through it.
            if (!MenuModel.GrantEdit)
            {
                MsgBox.Show("您没有编辑的权限！");
                return;
            }
            // VailData may clear a single class or brand code that fails lookup, and shows the
            // matching message itself.
            if (!VailData())
            {
                return;
            }
            // The prompt asks the user to finish and approve outstanding documents and stop stock
            // movement first; only Yes continues, and No leaves everything untouched.
            if (MsgBox.ShowYesNo("盘点前务必补入遗漏的业务单据,审核未审核的业务单据(如收货单、盘点差异和库存调整单等),暂停出入库业务,是否继续保存?)") == DialogResult.Yes)
            {
                // Ranges 2 and 3 are class and brand counting; both need a code, which VailData
                // has already required, so this repeats that rule right before the insert.
                if (ucclRange.SelectedIndex == 2 || ucclRange.SelectedIndex == 3)
                {
                    if (string.IsNullOrEmpty(ucscClsBrandNo.Value.Trim()))
                    {
                        MsgBox.Show("请选择类别品牌");
                        return;
                    }
                }

                t_im_check_init entity = new t_im_check_init();
                // The sheet number is only generated here, from the "PD" prefix, the table name
                // and the branch, so txtSheetNo stays empty until a save succeeds.
                entity.sheet_no = _checkInitBll.GetSheetNo("PD", "t_im_check_init", GVar.BranchNo);
                entity.branch_no = ucclBranchNO.Value.Trim();
                // The range is stored as its combo index in text form, for example index 3 gives
                // "3"; LoadFrmData turns it back with TryInt.
                entity.oper_range = SIString.TryStr(ucclRange.SelectedIndex).Trim();
                // A comma-separated list of codes, which VailData does not look up, is stored
                // exactly as typed.
                entity.check_cls = ucscClsBrandNo.Value.Trim();
                entity.memo = this.txtMemo.Text.Trim();
                entity.oper_id = GOper.OperId;
                entity.oper_date = DateTime.Now;
                // The batch starts unapproved and with successFlag 0; the read-back below treats a
                // value still at 0 as a failed backup.
                entity.approve_flag = "0";
                entity.successFlag = 0;
                // The row is inserted before the check steps run, so they can refer to this sheet
                // number; the failure path below deletes it again.
                _checkInitBll.Insert(entity);
                // The new sheet number is shown right away, and the check calls below read it back
                // from this text box.
                txtSheetNo.Text = entity.sheet_no;

                // The screen is locked as soon as the row exists, so the range and code cannot
                // change while the check steps use them.
                btnSave.Enabled = false;
                ucclRange.Enabled = false;
                ucscClsBrandNo.isEnable = false;
                ucscClsBrandNo.isButtonEnable = false;
                txtMemo.Enabled = false;
                btnNew.Enabled = true;

                // Starts true and is set false by any failed step or by an exception, so every
                // failure ends in the same rollback.
                bool successFlag = true;
                try
                {
                    //预算库存
                    //备份盘点商品库存，保存盘点时库存情况
                    _checkInitBll.CheckInitAfterSave(txtSheetNo.Text, (SIString.TryStr(ucclRange.SelectedIndex).Trim()), ucclBranchNO.Value, ucscClsBrandNo.Value,"");
                    // The range is chosen by its display text, which is item 0 in the designer
                    // list; renaming that item would send whole-store counts down the other
                    // branch.
                    if (ucclRange.Text == "全场盘点")
                    {
                        // The second whole-store check runs only when this first one passes,
                        // because of the else-if; either returning false marks the save as failed.
                        if (!_checkInitBll.CheckSumStock(entity.sheet_no, ucclBranchNO.Value))
                        {
                            successFlag = false;
                        }
                        else if (!_checkInitBll.CheckRenbenorAndSumByQc(entity.sheet_no, ucclBranchNO.Value))
                        {
                            successFlag = false;
                        }
                    }
                    else
                    {
                        // Every range other than whole-store gets this single check instead of the
                        // two above.
                        if (!_checkInitBll.CheckRenbenorAndSum(entity.sheet_no, ucclBranchNO.Value))
                        {
                            successFlag = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is not shown; it only leads to the generic rollback message
                    // below.
                    successFlag = false;
                }

                // On failure the batch row is deleted and the number cleared, so no half-prepared
                // batch is left open.
                if (!successFlag)
                {
                    MsgBox.Show("此盘点单盘点商品预处理错误，请重新新建盘点单!");
                    _checkInitBll.DeleteSheet(entity);
                    txtSheetNo.Text = "";

                    // Save stays disabled while range and memo are open again, so the user has to
                    // press btnNew before trying another save; download is disabled too.
                    btnSave.Enabled = false;
                    ucclRange.Enabled = true;
                    ucscClsBrandNo.isEnable = false;
                    ucscClsBrandNo.isButtonEnable = false;
                    txtMemo.Enabled = true;
                    btnNew.Enabled = true;
                    btn_download.Enabled = false;
                    return;
                }

                // Same locked layout as LoadFrmData uses for an open batch.
                ucscClsBrandNo.isButtonEnable = false;
                ucscClsBrandNo.isEnable = false;
                ucscClsBrandNo.TexBoxObj.BackColor = System.Drawing.SystemColors.Control;
                txtMemo.Enabled = false;
                ucclRange.Enabled = false;
                try
                {
                    // The saved row is read back by its sheet number, to see whether the backup
                    // step changed successFlag from the 0 it was inserted with.
                    ListParams pa = new ListParams();
                    pa.Add("sheet_no", ComparOperators.Equal, ParamDataType.String, txtSheetNo.Text);
                    DataTable dt = _checkInitBll.Select(pa);
                    // An empty result throws on Rows[0], and the catch below turns that into the
                    // same message as a successFlag of 0.
                    if (dt != null && SIString.TryInt(dt.Rows[0]["successFlag"]) == 0)
                    {
                        MsgBox.Show("备份库存数据异常，请重新申请批号!");
                        // Returning here skips the success message; the batch row and the locked
                        // controls stay as they are.
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.Show("备份库存数据异常，请重新申请批号!");
                    return;
                }
                // Reached only when the insert, the check steps and the successFlag read-back all
                // passed.
                MsgBox.Show("保存成功!");
            }
            
        }

		//关闭
		private void btnClose_Click(object sender, EventArgs e)
		{
			// Closing needs no save prompt, because btnSave writes the batch at once and nothing
			// on the screen is pending.
			this.Close();
		}

		/// <summary>
		/// Runs when a key event comes from the code box, and is also called by VailData for a
		/// single code. A code that is not found is cleared, which VailData then reports as
		/// missing.
		/// </summary>
		private void ucscClsBrandNo_evtKeyDownDgt()
		{
			string cls_brand = ucscClsBrandNo.Value.Trim();
            // An empty code needs no lookup; VailData decides on its own whether empty is allowed.
            if (cls_brand == string.Empty)
            {
                return;
            }
            // Matched by display text, so this is the class range (index 2); any other range text
            // skips both lookups.
            if (this.ucclRange.Text == "类别盘点")
			{
                BDItemClsBll bllItemCls = new BDItemClsBll();
                ListParams parameter = new ListParams();
                parameter.Add("item_clsno", ComparOperators.Equal, ParamDataType.String, cls_brand);
                // The class table is filtered on the exact trimmed code; no rows means the code is
                // unknown.
                DataTable dt = bllItemCls.Select(parameter);
                if (dt.Rows.Count == 0)
                {
                    // Clearing the code, instead of showing a message, is how the caller learns
                    // the lookup failed.
                    ucscClsBrandNo.Value = string.Empty;
                    return;
                }
			}
			else if (this.ucclRange.Text == "品牌盘点")
			{
                // Brand range (index 3): the same rule as above, checked against the brand table.
                BDItemBrandBll bllItemBrand = new BDItemBrandBll();
                ListParams parameter = new ListParams();
                parameter.Add("item_brandno", ComparOperators.Equal, ParamDataType.String, cls_brand);
                DataTable dt = bllItemBrand.Select(parameter);
                if (dt.Rows.Count == 0)
                {
                    ucscClsBrandNo.Value = string.Empty;
                    return;
                }
			}
		}

        /// <summary>
        /// 保存之前检查数据是否合法
        /// </summary>
        /// <returns></returns>
        private bool VailData()
        {
            // SelectedIndex is -1 only when nothing is chosen; the DropDownList style stops free
            // text, so no other invalid value can occur.
            if (ucclRange.SelectedIndex < 0)
            {
                MsgBox.Show("请选择盘点范围");
                return false;
            }
            // The branch is filled from the session at load, so this only fails if that global
            // value was empty.
            if (string.IsNullOrEmpty(ucclBranchNO.Value))
            {
                MsgBox.Show("请选择盘点仓库");
                return false;
            }

            // Indexes 2 and 3 are class and brand counting, the only ranges that need a code.
            if (ucclRange.SelectedIndex == 2 || ucclRange.SelectedIndex == 3)
            {
                //判断是否输入了类别品牌
                if (!ucscClsBrandNo.Value.Trim().Contains(","))//判断是否是输入的“,“分隔多个类别品牌
                {
                    // Only a single code is looked up. For example "01" is checked and cleared if
                    // unknown, while "01,02" is passed through without any lookup.
                    ucscClsBrandNo_evtKeyDownDgt();
                }
                // Also catches a code that the lookup above has just cleared, so an unknown single
                // code ends in this message.
                if (string.IsNullOrEmpty(ucscClsBrandNo.Value.Trim()))
                {
                    MsgBox.Show("请选择类别品牌");
                    return false;
                }
            }
            // True lets btnSave and btn_download_Click go ahead; every failure path has already
            // shown its own message.
            return true ;
        }

		/// <summary>
		/// Runs on every range change, including the index assignments made in code by LoadFrmData
		/// and btnNew.
		/// </summary>
		private void ComboBoxObject_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (ucclRange.SelectedIndex == 2)
            {
                // Class range: the search popup switches to item classes and its button is
                // enabled.
                ucscClsBrandNo.SearchFlag = SearchCodeFlag.ItemCls;
                ucscClsBrandNo.isButtonEnable = true;
            }
            else if (ucclRange.SelectedIndex == 3)
            {
                // Brand range: the same control switches to brand lookup.
                ucscClsBrandNo.SearchFlag = SearchCodeFlag.ItemBrand;
                ucscClsBrandNo.isButtonEnable = true;
            }
            else
            {
                // Ranges without a code lock and grey the box so that no stale code is shown.
                ucscClsBrandNo.Value = "";
                ucscClsBrandNo.isButtonEnable = false;
                ucscClsBrandNo.isEnable = false;
                ucscClsBrandNo.TexBoxObj.BackColor = System.Drawing.SystemColors.Control;
            }
			// The code is cleared on every change, so a class code chosen under index 2 does not
			// carry over when the user switches to brand counting.
			ucscClsBrandNo.Value=string.Empty;
			// Focus moves to the code box so the user can enter a code for the new range right
			// away.
			ucscClsBrandNo.Focus();
		}
        #region 盘点机数据下传
        /// <summary>
        /// 下传数据到盘点机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_download_Click(object sender, EventArgs e)
        {
            // The panel is shown and the button disabled before validation, so even a failed
            // validation passes through the finally block that undoes both.
            waiting1.Visible = true;
            waiting1.showInfo = "数据处理中...";
            btn_download.Enabled = false;
            try
            {

                // Validation runs inside the try, so its early return still hides the waiting
                // panel and re-enables the button.
                if (!VailData())
                {
                    return;
                }
                // The device type comes from the app_env section under pdj_name, and "NONE" is
                // returned when the key is missing.
                string pdjType = SIIniFile.GetLocalSysParam("app_env", "pdj_name", "NONE", _strInitFile);
                // The upper-case compare makes any letter case match. This path passes the
                // database connection details and the sheet number, not the port settings, and it
                // returns before the port check below.
                if (!string.IsNullOrEmpty(pdjType) && pdjType.ToUpper() == "SX3700")
                {
                    SX3700.Write_Data_To_SX3700(Application.StartupPath, AppInfo.ServerName, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd, AppInfo.ServerPort, AppInfo.BranchNo,
                                                txtSheetNo.Text.Trim());
                    return;
                }
                // The port is read from the same section; "NONE" again means the key is missing.
                string sissli_port = SIIniFile.GetLocalSysParam("app_env", "pdj_port", "NONE", _strInitFile);
                // Both settings must be present before any of the writers below is called.
                if (sissli_port == "NONE" || pdjType == "NONE")
                {
                    MsgBox.Show("请设置好盘点机类型和通讯端口后再下传！");
                    return;
                }
                string sisslpdj_port = SIIniFile.GetLocalSysParam("app_env", "pdj_port", "NONE", _strInitFile);
                // Missing keys fall back to 57600 and 0, but a value that is present and not
                // numeric makes Parse throw; the catch rethrows it and the finally still restores
                // the panel and button.
                long sissll_baud = long.Parse(SIIniFile.GetLocalSysParam("app_env", "pdj_baud", "57600", _strInitFile).Trim());
                int sissgi_pdj_sn = int.Parse(SIIniFile.GetLocalSysParam("app_env", "pdj_sn", "0", _strInitFile).Trim());
                // Each flag is true only when its key is exactly "1", and a true flag makes the
                // writers send 0 for sale price, purchase price or reference quantity; a missing
                // key means real values are sent.
                bool sale_price = SIIniFile.GetLocalSysParam("", "pdj_sale_price", "0", _strInitFile) == "1";
                bool pdj_price = SIIniFile.GetLocalSysParam("", "pdj_price", "0", _strInitFile) == "1";
                bool pdj_stock_qty = SIIniFile.GetLocalSysParam("", "pdj_stock_qty", "0", _strInitFile) == "1";
                
                // The match here ignores case, like the check above. A type not listed does
                // nothing.
                switch ((pdjType ?? "").ToUpper())
                {
                    case "SX3300":
                        // This writer produces a DBF file; the other two produce a comma-separated
                        // text file.
                        wirte_data_to_sx3300(sisslpdj_port, sissll_baud, sissgi_pdj_sn, pdjType, sale_price, pdj_price, pdj_stock_qty);
                        break;
                    case "SX3500":
                        write_data_to_sx3500(sisslpdj_port, sissll_baud, sissgi_pdj_sn, pdjType, sale_price, pdj_price, pdj_stock_qty);
                        break;
                    case "SX3700":
                        write_data_to_sx3700(sisslpdj_port, sissll_baud, sissgi_pdj_sn, pdjType, sale_price, pdj_price, pdj_stock_qty);
                        break;
                }

            }
            catch (Exception ex)
            {
                // The exception goes on to the caller unchanged; this catch exists only so the
                // finally block runs.
                throw ex;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the waiting panel is never
                // left on screen.
                waiting1.Visible = false;
                btn_download.Enabled = true;
            }
        }
        /// <summary>
        /// The nine-column layout built here matches the one weighterSet builds, so rows can be
        /// filled the same way in either table.
        /// </summary>
        private DataTable GetDataTable(bool isInit)
        {
            return new DataTable
            {
                Columns = 
                {
                    {"item_no",typeof(string) },
                    {"item_subno",typeof(string) },
                    {"item_clsno",typeof(string) },
                    {"item_name",typeof(string) },
                    {"item_size",typeof(string) },
                    {"item_unit",typeof(string) },
                    {"sale_price",typeof(decimal) },
                    {"in_price",typeof(decimal) },
                    {"ref_nqty",typeof(decimal) }
                }
            };
        }
        /// <summary>
        /// Probes the device, builds one row per item plus one per barcode, writes the rows sorted
        /// by code into a fixed-width comma text file, and hands that file to the transfer routine.
        /// </summary>
        private void write_data_to_sx3500(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType, bool sale_price, bool pdj_price, bool pdj_stock_qty)
        {
            // The device is probed first; if the probe fails the method returns with no message of
            // its own.
            bool initFlag = EVMETOR.FOOD.Device.PDJData.check_pdj(sissli_port, sissll_baud, "SX3500");
            if (!initFlag)
            {
                return;
            }

            BDItemInfoBll bllItemInfo = new BDItemInfoBll();
            // When this returns true, each item's own code (item_subno) replaces item_no as the
            // code sent to the device.
            bool subNo = bllItemInfo.GetSelectItemSubNo();
            BDItemBarcodeBll bllItemBarCode = new BDItemBarcodeBll();
            // All barcodes are loaded once and then filtered in memory for each item inside the
            // loop.
            DataTable dtItemBarcode = bllItemBarCode.Select();
            DataTable dtEVMETOR3500Data = GetDataTable(false);
            // The item list depends on the current range and code, and on the sheet number shown.
            DataTable dt = GetPDData();
            //清空商品重复自编码表
            if (subNo && CheckExistsItemSubno(dt))
            {
                // Duplicate own codes would clash on the device, so after the dialog the whole
                // export stops and no file is written.
                return;
            }
            foreach (DataRow r in dt.Rows)
            {
                string itemno = SIString.TryStr(r["item_no"]).Trim();
                // Rows without an item number are skipped along with their barcodes.
                if (itemno.Length == 0)
                {
                    continue;
                }
                string subno = SIString.TryStr(r["item_subno"]).Trim();
                DataRow newRow = dtEVMETOR3500Data.NewRow();
                newRow["item_clsno"] = SIString.TryStr(r["item_clsno"]);
                // item_no is set to the plain code first and then overridden when own codes are in
                // use; for example item 1001 with own code A1 goes out as A1.
                newRow["item_no"] = itemno;
                // 自编码
                if (!subNo)
                {
                    newRow["item_no"] = itemno;
                }
                else
                {
                    newRow["item_no"] = subno;
                }
                newRow["item_name"] = SIString.TryStr(r["item_name"]);
                newRow["item_size"] = SIString.TryStr(r["item_size"]);
                newRow["item_unit"] = SIString.TryStr(r["unit_no"]);
                // A true flag sends 0 instead of the real purchase price; the two blocks below do
                // the same for sale price and reference quantity.
                if (pdj_price)
                {
                    newRow["in_price"]=0;
                }
                else
                {
                    newRow["in_price"] = SIString.TryDec(r["price"]);
                }
                if (sale_price)
                {
                    newRow["sale_price"] = 0;
                }
                else
                {
                    newRow["sale_price"] = SIString.TryDec(r["sale_price"]);
                }
                if (pdj_stock_qty)
                {
                    newRow["ref_nqty"] = 0;
                }
                else
                {
                    newRow["ref_nqty"] = SIString.TryDec(r["stock_qty"]);
                }
                // The base row goes in first, and its field values are then copied into each
                // barcode row.
                dtEVMETOR3500Data.Rows.Add(newRow);
                //商品的条码也作为编码下传
                if (dtItemBarcode != null && dtItemBarcode.Rows.Count > 0)
                {
                    // Barcodes are looked up by the original item number even when the own code is
                    // sent. For example item 1001 with two barcodes yields three rows: the item's
                    // code plus the two barcodes.
                    DataRow[] rowsItemBarcode = dtItemBarcode.Select(string.Format("item_no='{0}'", itemno));
                    foreach (DataRow item in rowsItemBarcode)
                    {
                        var nDataRow = dtEVMETOR3500Data.NewRow();
                        // The barcode becomes the code on the device, and every other field,
                        // including any zeroed values, is copied from the base row.
                        nDataRow["item_no"] = SIString.TryStr(item["item_barcode"]).Trim();
                        nDataRow["item_clsno"] = newRow["item_clsno"];
                        nDataRow["item_name"] = newRow["item_name"];
                        nDataRow["item_size"] = newRow["item_size"];
                        nDataRow["item_unit"] = newRow["item_unit"];
                        nDataRow["in_price"] = newRow["in_price"];
                        nDataRow["sale_price"] = newRow["sale_price"];
                        nDataRow["ref_nqty"] = newRow["ref_nqty"];
                        dtEVMETOR3500Data.Rows.Add(nDataRow);
                    }
                }
            }
            string tmpFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"ePos.Txt";
            // The sort only affects DefaultView, which is what the loop below walks, so the file
            // comes out in code order.
            dtEVMETOR3500Data.DefaultView.Sort = "item_no";
            // Any file from an earlier run is deleted first, so the transfer never sends stale
            // data.
            if (File.Exists(tmpFile)) File.Delete(tmpFile);
            DataTable dtTxt = new DataTable();
            dtTxt.Columns.Add("商品编码", typeof(string));
            dtTxt.Columns.Add("商品名称", typeof(string));
            dtTxt.Columns.Add("商品单位", typeof(string));
            dtTxt.Columns.Add("盘点标记", typeof(char));
            dtTxt.Columns.Add("盘点数量", typeof(decimal));
            dtTxt.Columns.Add("参考数量", typeof(decimal));
            dtTxt.Columns.Add("单据标志", typeof(decimal));
            dtTxt.Columns.Add("进价", typeof(decimal));
            dtTxt.Columns.Add("销价", typeof(decimal));
            DataRow dtrowTxt;
            foreach (DataRowView itemDataView in dtEVMETOR3500Data.DefaultView)
            {
                dtrowTxt = dtTxt.NewRow();
                dtrowTxt[0] = itemDataView["item_no"];
                // Quotes and commas are removed because the file is written with a comma
                // delimiter; a name such as A,"B" becomes AB.
                dtrowTxt[1] = SIString.TryStr(itemDataView["item_name"]).Replace("\"", "").Replace(",", "");
                dtrowTxt[2] = SIString.TryStr(itemDataView["item_unit"]).Replace("\"", "").Replace(",", "");
                // Every row goes out with a mark of "0" and a counted quantity and document flag
                // of 0; only the reference quantity and prices come from the data.
                dtrowTxt[3] = "0";
                dtrowTxt[4] = 0;
                dtrowTxt[5] = itemDataView["ref_nqty"];
                dtrowTxt[6] = 0;
                dtrowTxt[7] = itemDataView["in_price"];
                dtrowTxt[8] = itemDataView["sale_price"];
                dtTxt.Rows.Add(dtrowTxt);
            }
            // The width array has nine entries, one per column of dtTxt in the same order.
            DBFUility.SetTxtData(dtTxt,tmpFile,",",new int[]{18,40,4,1,8,8,4,8,8 });

            string funcName = "库存盘点";
            // The transfer is given the function name, port, baud, unit number, the value 1 and
            // the device type string.
            EVMETOR.FOOD.Device.PDJData.trans_pdj(funcName, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3500");
        }
        /// <summary>
        /// Same data gathering as write_data_to_sx3500, but the output is written to a DBF file
        /// that is passed to the transfer by name.
        /// </summary>
        private void wirte_data_to_sx3300(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType, bool sale_price, bool pdj_price, bool pdj_stock_qty)
        {
            // Probes the device with its own type string before any data is read.
            bool initFlag = EVMETOR.FOOD.Device.PDJData.check_pdj(sissli_port, sissll_baud, "SX3300");
            if (!initFlag)
            {
                return;
            }
            BDItemInfoBll bllItemInfo = new BDItemInfoBll();
            bool subNo = bllItemInfo.GetSelectItemSubNo();
            DataTable dtEVMETOR3500Data = GetDataTable(false);
            BDItemBarcodeBll bllItemBarCode = new BDItemBarcodeBll();
            DataTable dtItemBarcode = bllItemBarCode.Select();
            DataTable dt = GetPDData();
            //清空商品重复自编码表
            if (subNo && CheckExistsItemSubno(dt))
            {
                return;
            }
            foreach (DataRow r in dt.Rows)
            {
                string itemno = SIString.TryStr(r["item_no"]).Trim();
                if (itemno.Length == 0)
                {
                    continue;
                }
                string subno = SIString.TryStr(r["item_subno"]).Trim();
                DataRow newRow = dtEVMETOR3500Data.NewRow();
                newRow["item_clsno"] = SIString.TryStr(r["item_clsno"]);
                newRow["item_no"] = itemno;
                // 自编码
                if (!subNo)
                {
                    newRow["item_no"] = itemno;
                }
                else
                {
                    newRow["item_no"] = subno;
                }
                newRow["item_name"] = SIString.TryStr(r["item_name"]);
                newRow["item_size"] = SIString.TryStr(r["item_size"]);
                newRow["item_unit"] = SIString.TryStr(r["unit_no"]);
                if (pdj_price)
                {
                    newRow["in_price"] = 0;
                }
                else
                {
                    newRow["in_price"] = SIString.TryDec(r["price"]);
                }
                if (sale_price)
                {
                    newRow["sale_price"] = 0;
                }
                else
                {
                    newRow["sale_price"] = SIString.TryDec(r["sale_price"]);
                }
                if (pdj_stock_qty)
                {
                    newRow["ref_nqty"] = 0;
                }
                else
                {
                    newRow["ref_nqty"] = SIString.TryDec(r["stock_qty"]);
                }
                dtEVMETOR3500Data.Rows.Add(newRow);
                //商品的条码也作为编码下传
                if (dtItemBarcode != null && dtItemBarcode.Rows.Count > 0)
                {
                    DataRow[] rowsItemBarcode = dtItemBarcode.Select(string.Format("item_no='{0}'",itemno));
                    foreach (DataRow item in rowsItemBarcode)
                    {
                        var nDataRow = dtEVMETOR3500Data.NewRow();
                        nDataRow["item_no"] = SIString.TryStr(item["item_barcode"]).Trim();
                        nDataRow["item_clsno"] = newRow["item_clsno"];
                        nDataRow["item_name"] = newRow["item_name"];
                        nDataRow["item_size"] = newRow["item_size"];
                        nDataRow["item_unit"] = newRow["item_unit"];
                        nDataRow["in_price"] = newRow["in_price"];
                        nDataRow["sale_price"] = newRow["sale_price"];
                        nDataRow["ref_nqty"] = newRow["ref_nqty"];
                        dtEVMETOR3500Data.Rows.Add(nDataRow);
                    }
                }
            }
            // The DBF is written under this fixed name in the application base folder, replacing
            // any earlier file.
            string tmpFile = "pdd.dbf";
            var tmpFullName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + tmpFile;
            dtEVMETOR3500Data.DefaultView.Sort = "item_no";
            if (File.Exists(tmpFullName))
            {
                File.Delete(tmpFullName);
            }
            
            // The nine field definitions set the DBF column names, types, widths and decimals in
            // output order.
            DBFField[] addFields = new DBFField[9];
            addFields[0] = new DBFField("商品编码", NativeDbType.Char, 18);
            addFields[1] = new DBFField("商品名称", NativeDbType.Char, 40);
            addFields[2] = new DBFField("商品单位", NativeDbType.Char, 8);
            addFields[3] = new DBFField("盘点标志", NativeDbType.Char, 1);
            addFields[4] = new DBFField("盘点数量", NativeDbType.Numeric, 18, 2);
            addFields[5] = new DBFField("参考数量", NativeDbType.Numeric, 18, 2);
            addFields[6] = new DBFField("单据标志", NativeDbType.Numeric, 16, 4);
            addFields[7] = new DBFField("进价", NativeDbType.Numeric, 18, 2);
            addFields[8] = new DBFField("销价", NativeDbType.Numeric, 18, 2);
            // ToTable on the sorted view gives a copy in code order. The nine-entry array lines up
            // with the nine fields by position; its entries are either column names of that copy
            // or fixed values.
            DBFUility.ReWriteRowData(tmpFullName, addFields, 
                dtEVMETOR3500Data.DefaultView.ToTable(),
                new object[]{ "item_no", "item_name", "item_unit", "0", 0m, "ref_nqty", 0m, "in_price", "sale_price" });
            string funcName = "库存盘点";
            // The path is passed by reference, so the transfer routine is able to change
            // tmpFullName.
            EVMETOR.FOOD.Device.PDJData.trans_pdj(funcName, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3300","upload",ref tmpFullName);
        }

        /// <summary>
        /// Writes a twelve-column text file with no device probe; the old file is deleted before
        /// any data is read.
        /// </summary>
        private void write_data_to_sx3700(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType, bool sale_price, bool pdj_price, bool pdj_stock_qty)
        {
            DataTable dtTxt = new DataTable();
            string tmpFile = "ePos.Txt";
            var tmpFullName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + tmpFile;
            if (File.Exists(tmpFullName)) File.Delete(tmpFullName);

            BDItemInfoBll bllItemInfo = new BDItemInfoBll();
            bool subNo = bllItemInfo.GetSelectItemSubNo();
            BDItemBarcodeBll bllItemBarCode = new BDItemBarcodeBll();
            DataTable dtItemBarcode = bllItemBarCode.Select();
            DataTable dtEVMETOR3500Data = GetDataTable(false);
            DataTable dt = GetPDData();
            // Returning here leaves no file at all, since the earlier one has already been
            // deleted.
            if (subNo && CheckExistsItemSubno(dt))
            {
                return;
            }
            foreach (DataRow r in dt.Rows)
            {
                string itemno = SIString.TryStr(r["item_no"]).Trim();
                if (itemno.Length == 0)
                {
                    continue;
                }
                string subno = SIString.TryStr(r["item_subno"]).Trim();
                DataRow newRow = dtEVMETOR3500Data.NewRow();
                newRow["item_clsno"] = SIString.TryStr(r["item_clsno"]);
                newRow["item_no"] = itemno;
                // 自编码
                if (!subNo)
                {
                    newRow["item_no"] = itemno;
                }
                else
                {
                    newRow["item_no"] = subno;
                }
                newRow["item_name"] = SIString.TryStr(r["item_name"]);
                newRow["item_size"] = SIString.TryStr(r["item_size"]);
                newRow["item_unit"] = SIString.TryStr(r["unit_no"]);
                if (pdj_price)
                {
                    newRow["in_price"] = 0;
                }
                else
                {
                    newRow["in_price"] = SIString.TryDec(r["price"]);
                }
                if (sale_price)
                {
                    newRow["sale_price"] = 0;
                }
                else
                {
                    newRow["sale_price"] = SIString.TryDec(r["sale_price"]);
                }
                if (pdj_stock_qty)
                {
                    newRow["ref_nqty"] = 0;
                }
                else
                {
                    newRow["ref_nqty"] = SIString.TryDec(r["stock_qty"]);
                }
                dtEVMETOR3500Data.Rows.Add(newRow);
                //商品的条码也作为编码下传
                if (dtItemBarcode != null && dtItemBarcode.Rows.Count > 0)
                {
                    DataRow[] rowsItemBarcode = dtItemBarcode.Select(string.Format("item_no='{0}'", itemno));
                    foreach (DataRow item in rowsItemBarcode)
                    {
                        var nDataRow = dtEVMETOR3500Data.NewRow();
                        nDataRow["item_no"] = SIString.TryStr(item["item_barcode"]).Trim();
                        nDataRow["item_clsno"] = newRow["item_clsno"];
                        nDataRow["item_name"] = newRow["item_name"];
                        nDataRow["item_size"] = newRow["item_size"];
                        nDataRow["item_unit"] = newRow["item_unit"];
                        nDataRow["in_price"] = newRow["in_price"];
                        nDataRow["sale_price"] = newRow["sale_price"];
                        nDataRow["ref_nqty"] = newRow["ref_nqty"];
                        dtEVMETOR3500Data.Rows.Add(nDataRow);
                    }
                }
            }
            // Sorting the view puts the rows written below in code order.
            dtEVMETOR3500Data.DefaultView.Sort = "item_no";
            // The first two columns stay blank for every row, as the loop below shows.
            dtTxt.Columns.Add("单号", typeof(string));
            dtTxt.Columns.Add("供应商编码", typeof(string));
            dtTxt.Columns.Add("商品编码", typeof(string));
            dtTxt.Columns.Add("商品名称", typeof(string));
            dtTxt.Columns.Add("编码类型", typeof(int));
            dtTxt.Columns.Add("商品单位", typeof(string));
            dtTxt.Columns.Add("盘点标记", typeof(string));
            dtTxt.Columns.Add("盘点数量", typeof(decimal));
            dtTxt.Columns.Add("参考数量", typeof(decimal));
            dtTxt.Columns.Add("单据标志", typeof(int));
            dtTxt.Columns.Add("进价", typeof(decimal));
            dtTxt.Columns.Add("销价", typeof(decimal));
            foreach (DataRowView itemDataView in dtEVMETOR3500Data.DefaultView)
            {
                var dtrowTxt = dtTxt.NewRow();
                dtrowTxt[0] = "";//单号
                dtrowTxt[1] = "";//供应商编码
                dtrowTxt[2] = itemDataView["item_no"];
                dtrowTxt[3] = SIString.TryStr(itemDataView["item_name"]).Replace("\"", "").Replace(",", "");
                // Code type is always 0, for barcode rows as well as item rows.
                dtrowTxt[4] = 0;
                dtrowTxt[5] = SIString.TryStr(itemDataView["item_unit"]).Replace("\"", "").Replace(",", "");
                dtrowTxt[6] = "0";
                // The text "0" is converted to the decimal column type when the value is assigned.
                dtrowTxt[7] = "0";//盘点数量
                dtrowTxt[8] = itemDataView["ref_nqty"];
                dtrowTxt[9] = 0;
                dtrowTxt[10] = itemDataView["in_price"];
                dtrowTxt[11] = itemDataView["sale_price"];
                dtTxt.Rows.Add(dtrowTxt);
            }
            // Twelve widths for the twelve columns, in column order.
            DBFUility.SetTxtData(dtTxt, tmpFullName, ",", new int[] {12, 10, 30, 40, 1, 8, 1, 8, 8, 4, 8, 8 });
            string funcName = "库存盘点";
            // Same transfer call as the text-file writer above, with this device's type string.
            EVMETOR.FOOD.Device.PDJData.trans_pdj(funcName, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3700");
        }
        private string Test()
        {
            StringBuilder devId = new StringBuilder();
            StringBuilder pDeviceName = new StringBuilder();
            ulong dwName = 0;
            Win32Uility.Usb_HTMessage(devId, pDeviceName, dwName);
            return pDeviceName.ToString();
        }
        /// <summary>
        /// Created once with the same nine columns as GetDataTable; ReSetPDDownData and
        /// wirte_data_from_longfly clear its rows before refilling it, so rows never pile up across
        /// calls.
        /// </summary>
        private DataTable weighterSet
        {
            get
            {
                if (mWeighterSet == null)
                {
                    mWeighterSet = new DataTable();
                    mWeighterSet.Columns.Add("item_no", typeof(string));
                    mWeighterSet.Columns.Add("item_subno", typeof(string));
                    mWeighterSet.Columns.Add("item_clsno", typeof(string));
                    mWeighterSet.Columns.Add("item_name", typeof(string));
                    mWeighterSet.Columns.Add("item_size", typeof(string));
                    mWeighterSet.Columns.Add("item_unit", typeof(string));
                    mWeighterSet.Columns.Add("sale_price", typeof(decimal));
                    mWeighterSet.Columns.Add("in_price", typeof(decimal));
                    mWeighterSet.Columns.Add("ref_nqty", typeof(decimal));
                }
                return mWeighterSet;
            }
        }

        /// <summary>
        /// 龙飞数据下传新接口
        /// </summary>
        private void wirte_data_from_longfly1()
        {
            // Reads the same port, baud and unit-number keys as btn_download_Click, with the same
            // defaults and the same Parse behaviour.
            string sissli_port = SIIniFile.GetLocalSysParam("app_env", "pdj_port", "NONE", _strInitFile);

            long sissll_baud = long.Parse(SIIniFile.GetLocalSysParam("app_env", "pdj_baud", "57600", _strInitFile).Trim());

            int sissgi_pdj_sn = int.Parse(SIIniFile.GetLocalSysParam("app_env", "pdj_sn", "0", _strInitFile).Trim());

            int iRetValue;

            // Only the listed return codes set a message; any other non-zero value leaves this
            // null and the export goes on.
            string strError = null;

            // int.Parse on the trailing digits throws when there are none. The "NONE" default
            // ends in 'E', so an unset port throws here rather than reaching the error table
            // below.
            iRetValue = LockInfo.checkSX3500(int.Parse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length)), sissll_baud);
            // 0 means the device check passed; -4, -5 and -6 all map to one message.
            if (iRetValue != 0)//非法盘点机
            {
                if (iRetValue == -1)
                    strError = "端口号错误";
                else if (iRetValue == -2)
                    strError = "打开端口失败";
                else if (iRetValue == -3)
                    strError = "读序列号失败";
                else if (iRetValue == -4 || iRetValue == -5 || iRetValue == -6)
                    strError = "非思迅发货";

                if (strError != null)
                {
                    MessageBox.Show(strError);
                    return;
                }
            }
            // An empty item list ends the export quietly, without a message.
            DataTable dt = this.GetPDData();
            if (dt.Rows.Count == 0)
            {
                return;
            }
            //读取盘点机设置盘点设置
            bool sale_price = SIIniFile.GetLocalSysParam("", "pdj_sale_price", "0", _strInitFile) == "1";
            bool pdj_price = SIIniFile.GetLocalSysParam("", "pdj_price", "0", _strInitFile) == "1";
            bool pdj_stock_qty = SIIniFile.GetLocalSysParam("", "pdj_stock_qty", "0", _strInitFile) == "1";
            // Fills weighterSet from the item list, honouring the own-code choice and the three
            // zeroing flags.
            ReSetPDDownData(dt, sale_price, pdj_price, pdj_stock_qty);

            //下载数据到盘点机
            var tmpFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"ePos.Txt";
            // Sorting the cached table's view sets the order of the rows written to the file.
            weighterSet.DefaultView.Sort = "item_no";
            if (File.Exists(tmpFile))
            {
                File.Delete(tmpFile);
            }
            DataTable dtTxt = new DataTable();
            dtTxt.Columns.Add("商品编码", typeof(string));
            dtTxt.Columns.Add("商品名称", typeof(string));
            dtTxt.Columns.Add("商品单位", typeof(string));
            dtTxt.Columns.Add("盘点标记", typeof(char));
            dtTxt.Columns.Add("盘点数量", typeof(decimal));
            dtTxt.Columns.Add("参考数量", typeof(decimal));
            dtTxt.Columns.Add("单据标志", typeof(decimal));
            dtTxt.Columns.Add("进价", typeof(decimal));
            dtTxt.Columns.Add("销价", typeof(decimal));
            DataRow dtrowTxt;
            foreach (DataRowView itemDataView in weighterSet.DefaultView)
            {
                dtrowTxt = dtTxt.NewRow();
                dtrowTxt[0] = itemDataView["item_no"];
                dtrowTxt[1] = SIString.TryStr(itemDataView["item_name"]).Replace("\"", "").Replace(",", "");
                dtrowTxt[2] = SIString.TryStr(itemDataView["item_unit"]).Replace("\"", "").Replace(",", "");
                dtrowTxt[3] = "0";
                dtrowTxt[4] = 0;
                dtrowTxt[5] = itemDataView["ref_nqty"];
                dtrowTxt[6] = 0;
                dtrowTxt[7] = itemDataView["in_price"];
                dtrowTxt[8] = itemDataView["sale_price"];
                dtTxt.Rows.Add(dtrowTxt);
            }
            // The same nine columns and widths as write_data_to_sx3500 use for their text file.
            DBFUility.SetTxtData(dtTxt, tmpFile, ",",new int[] { 18, 40, 4, 1, 8, 8, 4, 8, 8 });
            // The overload's return value, either the file path or a code, is not used here; that
            // overload shows its own error message.
            wirte_data_from_longfly1("库存盘点", sissli_port, sissll_baud, sissgi_pdj_sn, tmpFile);

        }

        /// <summary>
        /// 重新整理需要下传的数据
        /// </summary>
        /// <param name="dt">原始数据</param>
        /// <param name="sale_price">不下传售价</param>
        /// <param name="pdj_price">不下传进价</param>
        /// <param name="pdj_stock_qty">不下传参考数量</param>
        private void ReSetPDDownData(DataTable dt, bool sale_price, bool pdj_price, bool pdj_stock_qty)
        {
            //判断是否使用自编码
            var Basefws = new BDItemInfoBll();

            // Decides whether item_subno replaces item_no, exactly as in the three writers.
            bool subNo = Basefws.GetSelectItemSubNo();

            // The cached table is emptied first, so each call starts from zero rows.
            weighterSet.Rows.Clear();
            BDItemBarcodeBll bllItemBarCode = new BDItemBarcodeBll();
            DataTable dtItemBarcode = bllItemBarCode.Select();
            foreach (DataRow r in dt.Rows)
            {
                var itemno = SIString.TryStr(r["item_no"]).Trim();
                if (itemno.Length == 0)
                {
                    continue;
                }
                var subno = SIString.TryStr(r["item_subno"]).Trim();
                var newRow = weighterSet.NewRow();
                newRow["item_clsno"] = SIString.TryStr(r["item_clsno"]);
                newRow["item_no"] = itemno;
                // 自编码
                if (!subNo)
                {
                    newRow["item_no"] = itemno;
                }
                else
                {
                    newRow["item_no"] = subno;
                }
                newRow["item_name"] = SIString.TryStr(r["item_name"]);
                newRow["item_size"] = SIString.TryStr(r["item_size"]);
                newRow["item_unit"] = SIString.TryStr(r["unit_no"]);
                if (pdj_price)
                {
                    newRow["in_price"] = 0;
                }
                else
                {
                    newRow["in_price"] = SIString.TryDec(r["price"]);
                }
                if (sale_price)
                {
                    newRow["sale_price"] = 0;
                }
                else
                {
                    newRow["sale_price"] = SIString.TryDec(r["sale_price"]);
                }
                if (pdj_stock_qty)
                {
                    newRow["ref_nqty"] = 0;
                }
                else
                {
                    newRow["ref_nqty"] = SIString.TryDec(r["stock_qty"]);
                }
                weighterSet.Rows.Add(newRow);
                //商品的条码也作为编码下传
                if (dtItemBarcode != null && dtItemBarcode.Rows.Count > 0)
                {
                     // Barcodes are matched on the original item number; each match adds a copy of
                     // the base row keyed by the barcode.
                     DataRow[] rowsItemBarcode = dtItemBarcode.Select(string.Format("item_no='{0}'", itemno));
                    foreach (DataRow item in rowsItemBarcode)
                    {
                        var nDataRow = weighterSet.NewRow();
                        nDataRow["item_no"] = SIString.TryStr(item["item_barcode"]).Trim();
                        nDataRow["item_clsno"] = newRow["item_clsno"];
                        nDataRow["item_name"] = newRow["item_name"];
                        nDataRow["item_size"] = newRow["item_size"];
                        nDataRow["item_unit"] = newRow["item_unit"];
                        nDataRow["in_price"] = newRow["in_price"];
                        nDataRow["sale_price"] = newRow["sale_price"];
                        nDataRow["ref_nqty"] = newRow["ref_nqty"];
                        weighterSet.Rows.Add(nDataRow);
                    }
                }
            }
        }

        /// <summary>
        /// 获取盘点下用的商品
        /// </summary>
        /// <returns></returns>
        private DataTable GetPDData()
        {
            // Each branch below assigns dt, so the value returned always comes from the query.
            DataTable dt = null;
            string clsBrand = ucscClsBrandNo.Value.Trim();
            BDItemInfoBll bllItemInfo=new BDItemInfoBll();
            t_bd_item_info_select selectPara = new t_bd_item_info_select();
            selectPara.StrSelect = string.Empty;
            selectPara.IsSelectWhere = false;
            selectPara.StrWhere = "";
            // The operator's data-grant settings from GOper are passed into the item query along
            // with the selection.
            selectPara.DataGrantType = GOper.DataGrantType;
            selectPara.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
            selectPara.ItemClsDataGrant = GOper.ItemClsDataGrant;
            selectPara.IsSelectSingle = false;
            // Picked by display text: class, brand, or anything else. Single-item counting (index
            // 1) falls to the last branch and loads all items.
            if (ucclRange.Text == "类别盘点")
            {
                selectPara.SelectType = EVMETOR.Renbenor.Model.ItemSelectType.ChooseItemCls;
                selectPara.StrSelect = clsBrand;
                // The query uses the shown sheet number and the global stock number, not the value
                // of ucclBranchNO.
                dt = bllItemInfo.GetItemInfoByPDBasFuck(txtSheetNo.Text.Trim(), GVar.StockNo, selectPara);
                if (dt.Rows.Count == 0)
                {
                    // An empty result also clears the class or brand code on the screen; callers
                    // then loop over zero rows.
                    ucscClsBrandNo.Value = string.Empty;
                    return dt;
                }
            }
            else if (ucclRange.Text == "品牌盘点")
            {
                selectPara.SelectType = EVMETOR.Renbenor.Model.ItemSelectType.ChooseItemBrand;
                selectPara.StrSelect = clsBrand;
                dt = bllItemInfo.GetItemInfoByPDBasFuck(txtSheetNo.Text.Trim(), GVar.StockNo, selectPara);
                if (dt.Rows.Count == 0)
                {
                    ucscClsBrandNo.Value = string.Empty;
                    return dt;
                }
            }
            else
            {
                // Whole-store and single-item ranges both use an empty selection with the
                // all-items type.
                selectPara.SelectType = EVMETOR.Renbenor.Model.ItemSelectType.AllItemInfo;
                selectPara.StrSelect = "";
                dt = bllItemInfo.GetItemInfoByPDBasFuck(txtSheetNo.Text.Trim(), GVar.StockNo, selectPara);
                if (dt.Rows.Count == 0)
                {
                    ucscClsBrandNo.Value = string.Empty;
                    return dt;
                }
            }
            return dt;
        }

        /// <summary>
        /// 判断商品自编码是否重复，如果重复弹出提示
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CheckExistsItemSubno(DataTable dt)
        {
            // Three display columns: item code, own code and a note.
            _DtExistsItemSubno = new DataTable();
            _DtExistsItemSubno.Columns.Add("商品编码");
            _DtExistsItemSubno.Columns.Add("商品自编码");
            _DtExistsItemSubno.Columns.Add("备注");
            // 判断自编码是否有重复
            DataRow[] srows; srows=null;
            foreach (DataRow r in dt.Rows)
            {
                // Without an item_subno column nothing can be compared and the method returns
                // false.
                if (dt.Columns["item_subno"] != null)
                {
                    // Each row is compared against the whole table, so two rows sharing own code
                    // A1 both match and both are listed, giving two entries.
                    srows = dt.Select(string.Format("item_subno = '{0}'", SIString.TryStr(r["item_subno"]).Trim()));
                    if (srows.Length > 1)
                        _DtExistsItemSubno.Rows.Add(new object[] {  r["item_no"], r["item_subno"], "重复的自编码" });
                }
            }
            // Any entry at all blocks the export.
            if (_DtExistsItemSubno != null && _DtExistsItemSubno.Rows.Count > 0)
            {
                EVMETOR.Renbenor.Client.FormCommon.FrmExistsItemSubno frm = new EVMETOR.Renbenor.Client.FormCommon.FrmExistsItemSubno(); 
                frm.ExistsItemSubno = _DtExistsItemSubno;
                frm.LabelName = "已启用盘点使用自编码功能，下传到盘点机不允许自编码重复，请修改后再下传";
                frm.ShowDialog();
                // True tells the writers to stop after the user closes the dialog.
                return true;
            }
            return false;
        }
        /// <summary>
        /// 龙飞盘点机数据下传通讯
        /// </summary>
        /// <param name="name">盘点名称</param>
        /// <param name="sissli_port">盘点机通讯端口</param>
        /// <param name="sissll_baud">盘点机下载波特率</param>
        /// <param name="sissgi_pdj_sn">盘点机下载机号</param>
        /// <param name="initFile">下传的数据文件</param>
        private string wirte_data_from_longfly1(string name, string sissli_port, long sissll_baud, int sissgi_pdj_sn, string initFile)
        {
            // param carries the command string sent to the device; info carries the data file
            // path, which is returned on success.
            StringBuilder param = new StringBuilder(), info = new StringBuilder();
            string errMeg = "";

            int sissgl_port;
            // The trailing digits of the port name are read, and here they stay one-based, so
            // "COM3" gives 3 and "COM12" gives 12. A name without them falls back to port 1.
            if (!int.TryParse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length), out sissgl_port))
                sissgl_port = 1;
            // An unknown name leaves param empty and the call goes ahead with an empty command.
            switch (name)
            {
                case "库存盘点":
                    param.Append("W-PDSTORE");
                    break;
                case "入库盘点":
                    param.Append("W-PDIN");
                    break;
                case "出库盘点":
                    param.Append("W-PDOUT");
                    break;
            }
            info.Append(initFile);
            // The baud is set first; EcrComm runs only when that returns 0, otherwise the SetBaud
            // code is looked up in the same table.
            int n = Win32Uility.SetBaud(sissgl_port, (int)sissll_baud);
            if (n == 0)
            {
                // EcrComm gets the unit number, the command, a fixed model string and the values 1
                // and 0.
                n = Win32Uility.EcrComm(sissgi_pdj_sn, param.ToString(), "MT100", 1, 0);
            }
            // Each device code is mapped to a message; both signs of some codes, such as 14 and
            // -14, share one message.
            switch (n)
            {
                case -10000:
                    errMeg = "内存不足";
                    break;
                case -302:
                case -301:
                    errMeg = "保存数据出错";
                    break;
                case -100:
                    errMeg = "没有运行实时服务程序";
                    break;
                case -23:
                case 23:
                    errMeg = "区域号有错";
                    break;
                case -21:
                case 21:
                    errMeg = "通讯机号与IP地址不匹配";
                    break;
                case -15:
                case 15:
                    errMeg = "没有收到有效数据";
                    break;
                case -14:
                case 14:
                    errMeg = "没有收到任何数据";
                    break;
                case -11:
                    errMeg = "帧序号出错(通讯校验码出错)";
                    break;
                case -10:
                    errMeg = "通讯超时出错";
                    break;
                case -9:
                    errMeg = "数据格式错";
                    break;
                case -5:
                    errMeg = "该机型不存在此命令";
                    break;
                case -4:
                    errMeg = "通讯命令有错";
                    break;
                case -1:
                    errMeg = "用户中断退出";
                    break;
                case 0:
                    errMeg = "通讯正常返回";
                    // On success the port is closed and the file path is returned with no message
                    // shown.
                    Win32Uility.CloseCom();
                    return info.ToString();
                case 1:
                    errMeg = "初始化不成功";
                    break;
                case 2:
                    errMeg = "串口号超出范围";
                    break;
                case 3:
                    errMeg = "不支持此波特率";
                    break;
                case 4:
                    errMeg = "通讯命令错";
                    break;
                case 5:
                    errMeg = "该机型不支持此命令";
                    break;
                case 6:
                    errMeg = "串口打开失败";
                    break;
                case 7:
                    errMeg = "打开或创建文件失败";
                    break;
                case 8:
                    errMeg = "对方没有发送任何数据信息";
                    break;
                case 9:
                    errMeg = "数据格式错";
                    break;
                case 10:
                    errMeg = "通讯超时";
                    break;
                case 11:
                    errMeg = "通讯校验码错";
                    break;
                case 12:
                    errMeg = "对方机主动断开链接";
                    break;
                case 13:
                    errMeg = "通讯方式错误";
                    break;
                case 16:
                    errMeg = "对方发送的数据不正确";
                    break;
                case 17:
                    errMeg = "电子日记流水号定位失败";
                    break;
                case 31:
                    errMeg = "文件类型错误";
                    break;
                case 32:
                    errMeg = "非龙飞盘点机文件";
                    break;
                case 33:
                    errMeg = "机号不匹配";
                    break;
                case 34:
                    errMeg = "操作文件出错";
                    break;
                case 35:
                    errMeg = "文件长度错";
                    break;
                case 1025:
                    errMeg = "逻辑盘不存在";
                    break;
                case 1026:
                    errMeg = "逻辑盘满";
                    break;
                case 1027:
                    errMeg = "扇区没有被cache";
                    break;
                case 1028:
                    errMeg = "没有空闲cache";
                    break;
                case 1029:
                    errMeg = "读扇区错误";
                    break;
                case 1030:
                    errMeg = "逻辑盘中没有此簇";
                    break;
                case 1031:
                    errMeg = "没有发现文件(目录)";
                    break;
                case 1032:
                    errMeg = "非FAT文件系统";
                    break;
                case 1033:
                    errMeg = "FDT索引超出范围";
                    break;
                case 1034:
                    errMeg = "文件(目录)已经存在";
                    break;
                case 1035:
                    errMeg = "根目录满";
                    break;
                case 1036:
                    errMeg = "目录空";
                    break;
                case 1037:
                    errMeg = "目录不空";
                    break;
                case 1038:
                    errMeg = "路径未找到";
                    break;
                case 1039:
                    errMeg = "FAT表错误";
                    break;
                case 1040:
                    errMeg = "文件(目录)名错误";
                    break;
                case 1041:
                    errMeg = "文件结束";
                    break;
                case 1042:
                    errMeg = "文件被锁定";
                    break;
                case 1043:
                    errMeg = "文件不可读";
                    break;
                case 1044:
                    errMeg = "文件不可写";
                    break;
                case 1045:
                    errMeg = "没有发现指定文件";
                    break;
                case 1046:
                    errMeg = "没有发现指定目录";
                    break;
                case 1047:
                    errMeg = "文件不可COPY";
                    break;
                case 1048:
                    errMeg = "逻辑盘空间不足";
                    break;
                case 1049:
                    errMeg = "磁盘未被低格";
                    break;
                case 1050:
                    errMeg = "文件位置指针溢出";
                    break;
                case 1051:
                    errMeg = "无法识别FLASH";
                    break;
                case 1052:
                    errMeg = "不是文件";
                    break;
                case 1054:
                    errMeg = "处理坏簇失败";
                    break;
                case 1055:
                    errMeg = "处理坏簇成功";
                    break;
                case 1056:
                    errMeg = "U盘FDT表坏";
                    break;
                case 1057:
                    errMeg = "U盘FAT表坏";
                    break;
                case 1058:
                    errMeg = "路径簇链坏";
                    break;
                case 1059:
                    errMeg = "U盘页面不标准";
                    break;
                case 1060:
                    errMeg = "ch375初始化失败";
                    break;
                case 1061:
                    errMeg = "U盘初始化失败";
                    break;
                case 1062:
                    errMeg = "U盘准备失败";
                    break;
                case 1063:
                    errMeg = "打开过多文件";
                    break;
                case 1064:
                    errMeg = "文件已经被打开";
                    break;
                case 1065:
                    errMeg = "flash页面是大页面";
                    break;
                case 1066:
                    errMeg = "CACHE指针溢出";
                    break;
                case 1067:
                    errMeg = "未使用的文件句柄";
                    break;
                case 1068:
                    errMeg = "非同一驱动器";
                    break;
                case 1069:
                    errMeg = "目标目录是源目录的子目录";
                    break;
                case 1070:
                    errMeg = "目标目录不是源目录的子目录";
                    break;
                case 1071:
                    errMeg = "目录是同一目录";
                    break;
                case 1072:
                    errMeg = "BUFFER指针溢出";
                    break;
                case 1073:
                    errMeg = "数据长度错";
                    break;
                case 1074:
                    errMeg = "读取ECC失败";
                    break;
                case 1075:
                    errMeg = "读出FLASH盘版本低";
                    break;
                case 1076:
                    errMeg = "读出FLASH盘版本高";
                    break;
                case 1277:
                    errMeg = "命令未执行";
                    break;
                case 1278:
                    errMeg = "错误命令";
                    break;
                case 1279:
                    errMeg = "非法参数";
                    break;
                case 10038:
                    errMeg = "TCP连接被已被对方关闭";
                    break;
                case 10049:
                    errMeg = "IP地址不合法";
                    break;
                case 10054:
                    errMeg = "TCP连接被对方强制关闭";
                    break;
                case 10061:
                    errMeg = "对方拒绝建立TCP连接";
                    break;
                case 10057:
                    errMeg = "建立ICP连接失败";
                    break;
                case 11001:
                    errMeg = "IP地址不规范, 请检查";
                    break;
            }
            // Every non-zero outcome closes the port and shows the message; a code that is not in
            // the table leaves errMeg empty, so an empty box appears.
            Win32Uility.CloseCom();
            MessageBox.Show(errMeg);
            // The caller gets either the file path, on success, or the numeric code as text.
            return n.ToString();
        }

        /// <summary>
        /// 龙飞数据下传旧接口
        /// </summary>
        private void wirte_data_from_longfly()
        {
            //判断是否使用自编码
            var Basefws = new BDItemInfoBll();
            // Same own-code rule as the other writers.
            bool subNo = Basefws.GetSelectItemSubNo();
            string sissli_port = SIIniFile.GetLocalSysParam("app_env", "pdj_port", "NONE", _strInitFile);

            long sissll_baud = long.Parse(SIIniFile.GetLocalSysParam("app_env", "pdj_baud", "57600", _strInitFile).Trim());
            int sissgi_pdj_sn = int.Parse(SIIniFile.GetLocalSysParam("app_env", "pdj_sn", "0", _strInitFile).Trim());

            // There is no empty-list check here; zero rows still produce an empty DBF, which is
            // then sent.
            DataTable dt = GetPDData();
            //读取盘点机设置盘点设置
            bool sale_price = SIIniFile.GetLocalSysParam("", "pdj_sale_price", "0", _strInitFile) == "1";
            bool pdj_price = SIIniFile.GetLocalSysParam("", "pdj_price", "0", _strInitFile) == "1";
            bool pdj_stock_qty = SIIniFile.GetLocalSysParam("", "pdj_stock_qty", "0", _strInitFile) == "1";

            // Rebuilt the same way ReSetPDDownData does, inline.
            weighterSet.Rows.Clear();
            BDItemBarcodeBll bllItemBarCode = new BDItemBarcodeBll();
            DataTable dtItemBarcode = bllItemBarCode.Select();
            foreach (DataRow r in dt.Rows)
            {
                var itemno = SIString.TryStr(r["item_no"]).Trim();
                if (itemno.Length == 0)
                {
                    continue;
                }
                var subno = SIString.TryStr(r["item_subno"]).Trim();
                var newRow = weighterSet.NewRow();
                newRow["item_clsno"] = SIString.TryStr(r["item_clsno"]);
                newRow["item_no"] = itemno;
                // 自编码
                if (!subNo)
                {
                    newRow["item_no"] = itemno;
                }
                else
                {
                    newRow["item_no"] = subno;
                }
                newRow["item_name"] = SIString.TryStr(r["item_name"]);
                newRow["item_size"] = SIString.TryStr(r["item_size"]);
                newRow["item_unit"] = SIString.TryStr(r["unit_no"]);
                if (pdj_price)
                {
                    newRow["in_price"] = 0;
                }
                else
                {
                    newRow["in_price"] = SIString.TryDec(r["price"]);
                }
                if (sale_price)
                {
                    newRow["sale_price"] = 0;
                }
                else
                {
                    newRow["sale_price"] = SIString.TryDec(r["sale_price"]);
                }
                if (pdj_stock_qty)
                {
                    newRow["ref_nqty"] = 0;
                }
                else
                {
                    newRow["ref_nqty"] = SIString.TryDec(r["stock_qty"]);
                }
                weighterSet.Rows.Add(newRow);
                //商品的条码也作为编码下传
                if (dtItemBarcode != null && dtItemBarcode.Rows.Count > 0)
                {
                    DataRow[] rowsItemBarcode = dtItemBarcode.Select(string.Format("item_no='{0}'", itemno));
                    foreach (DataRow item in rowsItemBarcode)
                    {
                        var nDataRow = weighterSet.NewRow();
                        nDataRow["item_no"] = SIString.TryStr(item["item_barcode"]).Trim();
                        nDataRow["item_clsno"] = newRow["item_clsno"];
                        nDataRow["item_name"] = newRow["item_name"];
                        nDataRow["item_size"] = newRow["item_size"];
                        nDataRow["item_unit"] = newRow["item_unit"];
                        nDataRow["in_price"] = newRow["in_price"];
                        nDataRow["sale_price"] = newRow["sale_price"];
                        nDataRow["ref_nqty"] = newRow["ref_nqty"];
                        weighterSet.Rows.Add(nDataRow);
                    }
                }
            }
            //下载数据到盘点机
            var tmpFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"pdd.dbf";
            // The view sort sets the row order of the ToTable copy written below.
            weighterSet.DefaultView.Sort = "item_no";
            if (File.Exists(tmpFile))
            {
                File.Delete(tmpFile);
            }
            DBFField[] addFields = new DBFField[9];
            addFields[0] = new DBFField("商品编码", NativeDbType.Char, 18);
            addFields[1] = new DBFField("商品名称", NativeDbType.Char, 40);
            addFields[2] = new DBFField("商品单位", NativeDbType.Char, 8);
            addFields[3] = new DBFField("盘点标志", NativeDbType.Char, 1);
            addFields[4] = new DBFField("盘点数量", NativeDbType.Numeric, 18, 2);
            addFields[5] = new DBFField("参考数量", NativeDbType.Numeric, 18, 2);
            addFields[6] = new DBFField("单据标志", NativeDbType.Numeric, 16, 4);
            addFields[7] = new DBFField("进价", NativeDbType.Numeric, 18, 2);
            addFields[8] = new DBFField("销价", NativeDbType.Numeric, 18, 2);
            // The same DBF field layout and column mapping as wirte_data_to_sx3300.
            DBFUility.ReWriteRowData(tmpFile, addFields, weighterSet.DefaultView.ToTable(),
                new object[] { "item_no", "item_name", "item_unit", "0", 0m, "ref_nqty", 0m, "in_price", "sale_price" });

            // The data file goes to the DBF transfer overload; its return value is not used.
            wirte_data_from_longfly("库存盘点", sissli_port, sissll_baud, sissgi_pdj_sn, tmpFile); 

        }

        /// <summary>
        /// 龙飞盘点机文件下传
        /// </summary>
        /// <param name="initFile">下传的数据文件</param>
        private string wirte_data_from_longfly(string name, string sissli_port, long sissll_baud, int sissgi_pdj_sn, string initFile)
        {
            StringBuilder param = new StringBuilder(), info = new StringBuilder();
            string errMeg = "";

            int sissgl_port;
            // The trailing digits of the port name are read, and lowered by one to give a
            // zero-based port, so "COM3" gives 2 and "COM12" gives 11. If there are none, TryParse
            // leaves the out value at 0 and no decrement is made, so the first port is used.
            if (int.TryParse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length), out sissgl_port))
                sissgl_port -= 1;
            // The name picks the file name sent to the device; an unknown name leaves it empty.
            switch (name)
            {
                case "库存盘点":
                    param.Append("pdd.dbf");
                    break;
                case "入库盘点":
                    param.Append("rkd.dbf");
                    break;
                case "出库盘点":
                    param.Append("chkd.dbf");
                    break;
            }
            info.Append(initFile);
            // ExFPut receives the file path builder, the target file name, the zero-based port,
            // the baud and the unit number.
            var n = Win32Uility.ExFPut(info, param, sissgl_port, sissll_baud, sissgi_pdj_sn);
            switch (n)
            {
                // Success returns the builder's text after the call without showing a message,
                // even though errMeg is set.
                case 0:
                    errMeg = "下传成功！";
                    return info.ToString();
                case -1:
                    errMeg = "通讯超时！";
                    break;
                case -2:
                    errMeg = "链路错误!";
                    break;
                case -3:
                    errMeg = "数据包过长!";
                    break;
                case -4:
                    errMeg = "通讯口未打开!";
                    break;
                case -5:
                    errMeg = "非法波特率！";
                    break;
                case -6:
                    errMeg = "通讯被取消";
                    break;
                // Any code not listed is shown in the message together with its number.
                default:
                    errMeg = "错误代码：" + n.ToString() + "\n\n下传失败！";
                    break;
            }
            // The port is not closed here, unlike in the EcrComm overload.
            MessageBox.Show(errMeg);
            return n.ToString();
        }

        #endregion

    }
}
