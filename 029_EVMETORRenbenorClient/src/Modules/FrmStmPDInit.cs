/*
 * Creates a stocktaking batch record for the current branch and then sends that batch's item list
 * to a handheld counting terminal. On load, LoadFrmData looks for a batch that is still open. If
 * one exists, its fields are shown locked; otherwise the warehouse and range inputs are opened.
 * btnNew_Click clears the form for a fresh batch. btnSave_Click validates through VailData,
 * inserts a t_im_check_init record under a new sheet number, runs CheckInitAfterSave and then
 * checks stock totals. btn_download_Click reads terminal settings from the ini file and, by
 * terminal type, either hands off to an external writer or builds a text or DBF file from
 * GetPDData rows and sends it over the configured port. The range combo's selected index is the
 * shared state that ties these together: 0 whole store, 1 single item, 2 category, 3 brand. It is
 * saved as oper_range and drives both the class/brand picker and the item query.
 */
using DotNetDBF;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Device;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 创建新的盘点单
    /// </summary>
    public partial class FrmStmPDInit : Client.FormBase.FrmPopup
    {
        #region 变量定义
        /// <summary>
        /// 盘点商品初始化
        /// </summary>
        IMCheckInitBll _checkInitBll = new IMCheckInitBll();
        /// <summary>
        /// Rebuilt on every CheckExistsItemSubno call. It holds one row per item whose item_subno
        /// is shared with another item, and it is handed to the duplicate dialog.
        /// </summary>
        protected DataTable _DtExistsItemSubno;
        /// <summary>
        /// Empty until the constructor runs. Every GetLocalSysParam call in btn_download_Click
        /// passes this path.
        /// </summary>
        private string _strInitFile = "";
        #endregion

        #region 构造函数
        public FrmStmPDInit()
        {
            InitializeComponent();

            // The terminal settings come from renbenor9.ini beside the executable, and are read again
            // on every download.
            this._strInitFile = Application.StartupPath + "\\renbenor9.ini";

            // The waiting panel stays hidden until a download starts. btn_download_Click shows it
            // and hides it again in its finally block.
            this.waiting1.Visible = false;
        }
        #endregion

        #region 初始化FROM
        private void FrmInitStockCheck_Load(object sender, EventArgs e)
        {
            // All first-time setup happens in LoadFrmData, so reopening the form re-reads the open
            // batch from the database.
            LoadFrmData();
        }
        #endregion
        /// <summary>
        /// 加载FROM界面数据
        /// </summary>
        private void LoadFrmData()
        {
            // Selecting index 0 first gives the combo a value when no open batch is found. If the
            // index changes, it also fires ComboBoxObject_SelectedIndexChanged, which clears and
            // disables the class/brand picker.
            this.ucclRange.SelectedIndex = 0;

            // A returned row means this branch still has an open batch (btnNew_Click warns about
            // it as not closed). Only the first row is read.
            DataTable dtRenbenor = _checkInitBll.GetInitSheetNo(EVMETOR.Renbenor.Common.Global.GVar.BranchNo);

            if (dtRenbenor != null && dtRenbenor.Rows.Count > 0)
            {
                txtSheetNo.Text = dtRenbenor.Rows[0]["sheet_no"].ToString().Trim();
                // oper_range was saved as the selected index in text form, so TryInt maps it back;
                // for example, "3" selects the brand entry. Setting the index can fire the change
                // handler, which clears ucscClsBrandNo.Value. That is why check_cls is assigned on
                // the next line, after the index.
                ucclRange.SelectedIndex = EVMETOR.Renbenor.Util.SIString.TryInt(dtRenbenor.Rows[0]["oper_range"]);
                ucscClsBrandNo.Value = EVMETOR.Renbenor.Util.SIString.TryStr(dtRenbenor.Rows[0]["check_cls"]);
                txtMemo.Text = EVMETOR.Renbenor.Util.SIString.TryStr(dtRenbenor.Rows[0]["memo"]);
                ucclBranchNO.Value = EVMETOR.Renbenor.Util.SIString.TryStr(dtRenbenor.Rows[0]["branch_no"]);



                // An open batch is shown read-only: range, picker, memo and warehouse are locked,
                // leaving download as the only action.
                ucscClsBrandNo.isButtonEnable = false;
                ucscClsBrandNo.isEnable = false;
                ucscClsBrandNo.TexBoxObj.BackColor = System.Drawing.SystemColors.Control;
                txtMemo.Enabled = false;
                ucclRange.Enabled = false;
                ucclBranchNO.Enabled = false;
                // Download is the next step for an open batch, so it takes focus.
                btn_download.Focus();
            }
            else
            {
                // With no open batch, the warehouse picker is opened for input, since the designer
                // leaves it disabled.
                ucclBranchNO.Enabled = true;
                ucclBranchNO.isButtonEnable = true;
                ucclRange.Focus();
            }
            // txtSheetNo is disabled and only set by code, so it is non-empty here only when an
            // open batch was just loaded.
            if (this.txtSheetNo.Text != "")
            {
                bool falge = true;
                // Whole-store batches skip this check. For other ranges the batch is rejected when
                // CheckStock gives 0 or less while CheckSumStock gives more than 0. For example, 0
                // and 12 rejects; 5 and 12 passes; 0 and 0 passes.
                if (this.ucclRange.Text != "全场盘点")
                {
                    //盘点商品不为0
                    if ((EVMETOR.Renbenor.Util.SIString.TryDec(_checkInitBll.CheckStock(this.txtSheetNo.Text)) <= 0) && (EVMETOR.Renbenor.Util.SIString.TryDec(_checkInitBll.CheckSumStock(this.txtSheetNo.Text)) > 0))
                    {
                        falge = false;
                    }
                }
                if (falge == false)
                {
                    // The answer to this prompt is not read; either answer leads to the reset
                    // below.
                    MsgBox.ShowYesNo("此盘点单盘点商品预处理错误，请重新新建盘点单!");
                    // Clearing the sheet number with Save and download disabled leaves btnNew as
                    // the only way forward, so the user must start a new batch.
                    this.txtSheetNo.Text = "";
                    this.btnSave.Enabled = false;
                    this.ucclRange.Enabled = true;
                    this.ucscClsBrandNo.isEnable = false;
                    this.ucscClsBrandNo.isButtonEnable = false;
                    this.txtMemo.Enabled = true;
                    this.btnNew.Enabled = true;
                    this.btn_download.Enabled = false;
                    return;
                }
            }
        }
        #region 盘点的对象设置
        /// <summary>
        /// 范围改变触发事件:索引值改变触发事件
        /// </summary>
        /// <param name="sender">范围ComboBoxEx</param>
        /// <param name="e">范围改变触发事件</param>
        private void ComboBoxObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 (category) and index 3 (brand) switch the picker's lookup kind and enable
            // its search button. Every other index clears the picker, disables it and greys its
            // text box.
            if (ucclRange.SelectedIndex == 2)
            {

                this.ucscClsBrandNo.SearchFlag = SearchCodeFlag.SF_ITEM_GRANT_CLS;
                ucscClsBrandNo.isButtonEnable = true;
            }
            else if (ucclRange.SelectedIndex == 3)
            {
                this.ucscClsBrandNo.SearchFlag = SearchCodeFlag.SF_ITEM_GRANT_BRAND;
                ucscClsBrandNo.isButtonEnable = true;
            }
            else
            {
                ucscClsBrandNo.Value = "";
                ucscClsBrandNo.isButtonEnable = false;
                ucscClsBrandNo.isEnable = false;
                ucscClsBrandNo.TexBoxObj.BackColor = System.Drawing.SystemColors.Control;

            }

            // The value is cleared after every range change, so a code picked as a category cannot
            // carry over into a brand batch.
            ucscClsBrandNo.Value = string.Empty;
        }
        #endregion

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The same GrantEdit gate guards both New and Save. Download has no such check.
            if (!MenuModel.GrantEdit)
            {
                MsgBox.Show("您没有编辑的权限！");
                return;
            }
            DataTable dtRenbenor = _checkInitBll.GetInitSheetNo(EVMETOR.Renbenor.Common.Global.GVar.BranchNo);

            if (dtRenbenor != null && dtRenbenor.Rows.Count > 0)
            {
                // The prompt appears only when an open batch exists. Cancel leaves the form
                // unchanged; OK goes on without closing the existing batch here.
                if (MsgBox.ShowOKCancel("当前盘点批号还未关闭，是否需要新建一个盘点批号") == DialogResult.Cancel)
                {
                    return;
                }
            }
            this.txtSheetNo.Text = "";
            // Resetting to index 0 fires the range handler whenever the index actually changes,
            // which also disables the class/brand picker.
            this.ucclRange.SelectedIndex = 0;
            this.ucscClsBrandNo.Value = "";
            ucclBranchNO.Value = "";
            this.txtMemo.Text = "";
            this.ucclRange.Enabled = true;
            this.ucscClsBrandNo.isEnable = false;
            this.ucscClsBrandNo.isButtonEnable = false;
            this.ucclBranchNO.Enabled = true;
            ucclBranchNO.isButtonEnable = true;
            this.txtMemo.Enabled = true;
            // New stays disabled until a save succeeds; btnSave_Click turns it back on.
            this.btnNew.Enabled = false;
            this.btnSave.Enabled = true;
            this.ucclRange.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!MenuModel.GrantEdit)
            {
                MsgBox.Show("您没有编辑的权限！");
                return;
            }

            // VailData may also clear ucscClsBrandNo.Value through ucscClsBrandNo_evtKeyDownDgt
            // when a typed single code matches nothing in the class or brand table.
            if (!VailData())
            {
                return;
            }

            // Only Yes continues; any other answer returns without saving anything.
            if (MsgBox.ShowYesNo("盘点前务必补入遗漏的业务单据,审核未审核的业务单据(如收货单、盘点差异和库存调整单等),暂停出入库业务,是否继续保存?)") == DialogResult.Yes)
            {

                //只有类别、品牌指定需要选择类别、品牌
                if (ucclRange.SelectedIndex == 2 || ucclRange.SelectedIndex == 3)
                {
                    if (string.IsNullOrEmpty(ucscClsBrandNo.Value.Trim()))
                    {
                        MsgBox.Show("请选择类别品牌");
                        return;
                    }
                }

                EVMETOR.Renbenor.Model.t_im_check_init model = new EVMETOR.Renbenor.Model.t_im_check_init();
                // The sheet number comes from the business layer, keyed by the "PD" prefix, the
                // table name and the branch. It is shown on the form only after Insert.
                model.sheet_no = _checkInitBll.GetSheetNo("PD", "t_im_check_init", EVMETOR.Renbenor.Common.Global.GVar.BranchNo);
                model.branch_no = ucclBranchNO.Value.Trim();
                // The range is stored as its index text; a brand batch stores "3". LoadFrmData
                // reads it back with TryInt, and the class_no and brand_no choices below compare
                // against "2" and "3".
                model.oper_range = EVMETOR.Renbenor.Util.SIString.TryStr(ucclRange.SelectedIndex).Trim();
                model.check_cls = ucscClsBrandNo.Value.Trim();
                model.memo = txtMemo.Text.Trim();
                model.oper_id = EVMETOR.Renbenor.Common.Global.GOper.OperId;
                model.oper_date = System.DateTime.Now;
                // A new record starts with approve_flag "0".
                model.approve_flag = "0";
                _checkInitBll.Insert(model);

                // The new sheet number is shown and the inputs are locked, so the saved batch
                // cannot be edited from this form.
                txtSheetNo.Text = model.sheet_no;
                btnSave.Enabled = false;
                ucclRange.Enabled = false;
                ucscClsBrandNo.isEnable = false;
                ucscClsBrandNo.isButtonEnable = false;
                txtMemo.Enabled = false;
                btnNew.Enabled = true;

                // check_cls goes into class_no only for range "2" and into brand_no only for range
                // "3". For example, range "2" with check_cls "01" gives class_no "01" and brand_no
                // "". A whole-store batch passes both as empty.
                string class_no = (model.oper_range.Equals("2")) ? model.check_cls : string.Empty;
                string brand_no = (model.oper_range.Equals("3")) ? model.check_cls : string.Empty;

                // This runs after Insert and before the stock checks below, and those checks query
                // by the same sheet number.
                _checkInitBll.CheckInitAfterSave(txtSheetNo.Text, EVMETOR.Renbenor.Util.SIString.TryStr(ucclRange.SelectedIndex).Trim(), ucclBranchNO.Value, class_no, brand_no);

                bool falge = true;
                //寻找初始化点商品数量为0的
                if (ucclRange.Text == "全场盘点")
                {
                    if (EVMETOR.Renbenor.Util.SIString.TryDec(_checkInitBll.CheckSumStock(model.sheet_no, ucclBranchNO.Value)) <= 0)
                    {
                        falge = false;
                    }
                }
                else
                {
                    if ((EVMETOR.Renbenor.Util.SIString.TryDec(_checkInitBll.CheckStock(model.sheet_no)) <= 0) && (EVMETOR.Renbenor.Util.SIString.TryDec(_checkInitBll.CheckSumStock(model.sheet_no)) > 0))
                    {
                        falge = false;
                    }
                }
                if (falge == false)
                {
                    // Only the form is reset here. The sheet number is cleared, download is
                    // disabled and New is enabled; the prompt's answer is not read.
                    MsgBox.ShowYesNo("注意：系统检测到现有盘点批号的商品库存发生较大变化，\r\n为保证盘点准确，建议新建盘点批号并关闭现有盘点批号。!");
                    this.txtSheetNo.Text = "";
                    this.btnSave.Enabled = false;
                    this.ucclRange.Enabled = true;
                    this.ucscClsBrandNo.isEnable = false;
                    this.ucscClsBrandNo.isButtonEnable = false;
                    this.txtMemo.Enabled = true;
                    this.btnNew.Enabled = true;
                    this.btn_download.Enabled = false;
                    return;
                }
                // On success the picker is greyed and memo and range stay locked, matching the
                // locked state LoadFrmData shows for an open batch.
                ucscClsBrandNo.isButtonEnable = false;
                ucscClsBrandNo.isEnable = false;
                ucscClsBrandNo.TexBoxObj.BackColor = System.Drawing.SystemColors.Control;
                this.txtMemo.Enabled = false;
                this.ucclRange.Enabled = false;
                MsgBox.Show("保存成功!");
            }
        }
        protected override void btnClose_Click(object sender, EventArgs e)
        {
            // This overrides the base popup's close handler; the designer wires btnClose to it.
            this.Close();
        }

        private void ucscClsBrandNo_evtKeyDownDgt()
        {
            // This handler runs on the picker's key event and is also called directly from
            // VailData. It clears Value when the typed code finds no matching row, and does
            // nothing when the range is neither category nor brand.
            string ctlText = this.ucscClsBrandNo.Value.Trim();

            if (ctlText == String.Empty)
            {
                return;
            }
            if (this.ucclRange.Text == "类别盘点")
            {
                BDItemClsBll bll = new BDItemClsBll();
                ListParams lp = new ListParams();
                //先检查类别品牌正确不
                lp.Add("item_clsno", ComparOperators.LIKE, ParamDataType.ddtString, ctlText);

                // Whether partial codes count as matches depends on how ListParams builds the LIKE
                // condition.
                DataTable dtRst = bll.Select(lp);

                // Only an empty, non-null result clears the value; a null result leaves what was
                // typed in place.
                if (dtRst != null && dtRst.Rows.Count == 0)
                {
                    this.ucscClsBrandNo.Value = string.Empty;
                    return;
                }
            }
            else if (this.ucclRange.Text == "品牌盘点")
            {
                BDItemBrandBll bll = new BDItemBrandBll();
                ListParams lp = new ListParams();
                //先检查类别品牌正确不
                lp.Add("item_brandno", ComparOperators.LIKE, ParamDataType.ddtString, ctlText);

                // Same rule as for categories, checked against the brand table by item_brandno.
                DataTable dtRst = bll.Select(lp);

                if (dtRst != null && dtRst.Rows.Count == 0)
                {
                    this.ucscClsBrandNo.Value = string.Empty;
                    return;
                }
            }

        }


        private bool VailData()
        {
            // Checks run in this order: range, warehouse, then class/brand. The first failure
            // shows its message and returns false.
            if (ucclRange.SelectedIndex < 0)
            {
                MsgBox.Show("请选择盘点范围");
                return false;
            }

            if (string.IsNullOrEmpty(ucclBranchNO.Value))
            {
                MsgBox.Show("请选择盘点仓库");
                return false;
            }
            //只有类别、品牌指定需要选择类别、品牌
            if (ucclRange.SelectedIndex == 2 || ucclRange.SelectedIndex == 3)
            {
                // A value containing a comma skips the lookup. So "01" is checked against the
                // table, but "01,02" goes through unchecked as long as it is not empty.
                if (!ucscClsBrandNo.Value.Trim().Contains(","))
                {
                    ucscClsBrandNo_evtKeyDownDgt();

                }

                if (string.IsNullOrEmpty(ucscClsBrandNo.Value.Trim()))
                {
                    MsgBox.Show("请选择类别品牌");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 点击下传数据事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_download_Click(object sender, EventArgs e)
        {
            // The panel is shown and the button disabled before the try, so the finally block
            // restores both on every exit, including the early returns.
            waiting1.Visible = true;
            this.waiting1.showInfo = "数据处理中...";
            btn_download.Enabled = false;

            try
            {

                // Download can be clicked without saving, so the inputs are validated again. The
                // sheet number itself is not checked here.
                if (!VailData())
                {
                    return;
                }


                // pdj_name is read from the app_env section and defaults to "NONE" when missing.
                string strPDJ_Name = Util.SIIniFile.GetLocalSysParam("app_env", "pdj_name", "NONE", this._strInitFile);
                // This type is matched without regard to case and hands off to
                // SX3700.Write_Data_To_SX3700 with the connection settings and sheet number. It
                // returns before any port is read or checked.
                if (!string.IsNullOrEmpty(strPDJ_Name) && strPDJ_Name.ToUpper() == "SX3700")
                {
                    //直接调用盘点机导出
                    EVMETOR.Renbenor.Common.SX3700.Write_Data_To_SX3700(Application.StartupPath, AppInfo.ServerName, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd, AppInfo.ServerPort,
                                                                              AppInfo.BranchNo, this.txtSheetNo.Text.Trim());
                    return;
                }


                string pdj_port = Util.SIIniFile.GetLocalSysParam("app_env", "pdj_port", "NONE", this._strInitFile);

                // Both the terminal type and the port must be set. For other types, nothing goes
                // to a terminal until the ini names both.
                if (pdj_port == "NONE" || strPDJ_Name == "NONE")
                {
                    MsgBox.Show("请设置好盘点机类型和通讯端口后再下传！");
                    return;
                }

                string sissli_port = Util.SIIniFile.GetLocalSysParam("app_env", "pdj_port", "NONE",
                                                                           this._strInitFile);
                // The baud rate and serial number are parsed strictly. A non-numeric value throws
                // out of the catch below, while the finally block still restores the button. The
                // defaults are "57600" and "0".
                long sissll_baud = long.Parse(
                    Util.SIIniFile.GetLocalSysParam("app_env", "pdj_baud", "57600", this._strInitFile).Trim());
                int sissgi_pdj_sn = int.Parse(
                    Util.SIIniFile.GetLocalSysParam("app_env", "pdj_sn", "0", this._strInitFile).Trim());
                // These three flags are read with an empty section name, unlike the app_env keys
                // above, and only the value "1" counts as true. When a flag is true, the writers
                // send that field as 0 instead of the real price or stock.
                bool sale_price = Util.SIIniFile.GetLocalSysParam("", "pdj_sale_price", "0",
                                                                        this._strInitFile) == "1";
                bool pdj_price = Util.SIIniFile.GetLocalSysParam("", "pdj_price", "0", this._strInitFile) == "1";
                bool pdj_stock_qty = Util.SIIniFile.GetLocalSysParam("", "pdj_stock_qty", "0", this._strInitFile) == "1";
                // The names here are matched without regard to case, and an unknown name does
                // nothing at all, with no message shown.
                switch ((strPDJ_Name ?? "").ToUpper())
                {
                    case "SX3300":

                        wirte_data_to_sx3300(sissli_port, sissll_baud, sissgi_pdj_sn, "SX3300", sale_price, pdj_price, pdj_stock_qty);
                        break;
                    case "SX3500":
                        write_data_to_sx3500(sissli_port, sissll_baud, sissgi_pdj_sn, "SX3500", sale_price, pdj_price, pdj_stock_qty);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception goes back to the caller; the finally block still runs first.
                throw ex;
            }
            finally
            {
                waiting1.Visible = false;

                btn_download.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the empty nine-column staging table shared by all three writer methods. Columns
        /// left unset in a row, such as item_subno, stay DBNull.
        /// </summary>
        private DataTable GetDataTable(bool isInit)
        {
            DataTable dt1 = new DataTable
            {
                Columns = 
                        { 
                            { "item_no", typeof(string) },
                            {"item_subno",typeof(string)},
                            { "item_clsno", typeof(string) },
                            { "item_name", typeof(string) },
                            { "item_size", typeof(string) },
                            { "item_unit", typeof(string) },
                            { "sale_price", typeof(decimal) },
                            { "in_price", typeof(decimal) },
                            { "ref_nqty", typeof(decimal) }
                        }
            };

            return dt1;
        }



        /// <summary>
        /// Checks the port, stages the batch items plus one row per extra barcode, writes a
        /// comma-separated text file with fixed widths, then tells the terminal to receive it.
        /// </summary>
        private void write_data_to_sx3500(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType, bool sale_price, bool pdj_price, bool pdj_stock_qty)
        {
            //检查指定的通讯port是否可用
            bool falge = PDJData.check_pdj(sissli_port, sissll_baud, "SX3500");
            // When the port or baud check fails, this returns without writing the file or sending
            // anything.
            if (!falge)
            {
                return;
            }

            // 根据pos设置是否开启自编码功能，如果开启需要替换相关自编码数据
            BDItemInfoBll itemBLL = new BDItemInfoBll();
            // When true, each item's item_subno replaces item_no in the output, and a duplicate
            // subno blocks the download.
            bool bl = itemBLL.GetSelectItemSubNo();

            BDItemBarcodeBll itemBarBLL = new BDItemBarcodeBll();
            // All barcodes are loaded once and filtered per item below, instead of querying once
            // per item.
            DataTable dtItemBar = itemBarBLL.Select();

            DataTable dtPDDataTmp = GetDataTable(false);
            #region 商品盘点表
            DataTable dt2 = GetPDData();
            // With subno on, any duplicate subno opens the dialog and stops here before the file
            // is touched.
            if (bl && CheckExistsItemSubno(dt2) == true)
            {
                return;
            }

            foreach (DataRow dr in dt2.Rows)
            {
                string strNo = SIString.TryStr(dr["item_no"]).Trim();
                // Rows without an item number are skipped entirely, including their barcodes.
                if (strNo.Length == 0)
                {
                    continue;
                }

                string strItemSubNo = SIString.TryStr(dr["item_subno"]).Trim();

                DataRow oRowTmp = dtPDDataTmp.NewRow();
                oRowTmp["item_clsno"] = SIString.TryStr(dr["item_clsno"]);
                oRowTmp["item_no"] = strNo;
                // The output key is the item number, or its subno when that feature is on.
                if (!bl)
                {
                    oRowTmp["item_no"] = strNo;
                }
                else
                {
                    oRowTmp["item_no"] = strItemSubNo;
                }
                oRowTmp["item_name"] = SIString.TryStr(dr["item_name"]);
                oRowTmp["item_size"] = SIString.TryStr(dr["item_size"]);
                oRowTmp["item_unit"] = SIString.TryStr(dr["unit_no"]);
                // Each flag zeroes one field; for example, pdj_price "1" with a purchase price of
                // 3.50 stages in_price as 0.
                if (pdj_price)
                {
                    oRowTmp["in_price"] = 0;
                }
                else
                {
                    oRowTmp["in_price"] = SIString.TryDec(dr["price"]);
                }
                if (sale_price)
                {
                    oRowTmp["sale_price"] = 0;
                }
                else
                {
                    oRowTmp["sale_price"] = SIString.TryDec(dr["sale_price"]);
                }
                if (pdj_stock_qty)
                {
                    oRowTmp["ref_nqty"] = 0;
                }
                else
                {
                    oRowTmp["ref_nqty"] = SIString.TryDec(dr["stock_qty"]);
                }
                // The main row is added first, then one copy per barcode keyed by the barcode
                // itself. An item with two barcodes therefore yields three rows carrying the same
                // name, unit, prices and reference quantity.
                dtPDDataTmp.Rows.Add(oRowTmp);

                if (dtItemBar != null && dtItemBar.Rows.Count > 0)
                {
                    // Barcodes are looked up by the real item number even when the output key is
                    // the subno.
                    DataRow[] drItemBar = dtItemBar.Select(string.Format("item_no='{0}'", strNo));
                    foreach (DataRow dritem in drItemBar)
                    {
                        DataRow oRowTmp1 = dtPDDataTmp.NewRow();
                        oRowTmp1["item_no"] = SIString.TryStr(dritem["item_barcode"]).Trim();
                        oRowTmp1["item_clsno"] = oRowTmp["item_clsno"];
                        oRowTmp1["item_name"] = oRowTmp["item_name"];
                        oRowTmp1["item_size"] = oRowTmp["item_size"];
                        oRowTmp1["item_unit"] = oRowTmp["item_unit"];
                        oRowTmp1["in_price"] = oRowTmp["in_price"];
                        oRowTmp1["sale_price"] = oRowTmp["sale_price"];
                        oRowTmp1["ref_nqty"] = oRowTmp["ref_nqty"];
                        dtPDDataTmp.Rows.Add(oRowTmp1);
                    }
                }
            }
            #endregion

            string strPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "ePos.Txt";
            // The rows are written by iterating DefaultView, so this sort by item_no sets the
            // order of lines in the file.
            dtPDDataTmp.DefaultView.Sort = "item_no";

            // The file is deleted first so each download rebuilds it from scratch.
            if (File.Exists(strPath))
            {
                File.Delete(strPath);
            }
            // The trailing width comments match, in order, the widths array passed to SetTxtData
            // below.
            DataTable dtTxtFile = new DataTable();
            dtTxtFile.Columns.Add("商品编码", typeof(string));//18
            dtTxtFile.Columns.Add("商品名称", typeof(string));//40
            dtTxtFile.Columns.Add("商品单位", typeof(string));//4
            dtTxtFile.Columns.Add("盘点标记", typeof(char));//1
            dtTxtFile.Columns.Add("盘点数量", typeof(decimal));//8
            dtTxtFile.Columns.Add("参考数量", typeof(decimal));//8
            dtTxtFile.Columns.Add("单据标志", typeof(decimal));//4
            dtTxtFile.Columns.Add("进价", typeof(decimal));//8
            dtTxtFile.Columns.Add("销价", typeof(decimal));//8
            foreach (DataRowView item in dtPDDataTmp.DefaultView)
            {
                DataRow itemRow = dtTxtFile.NewRow();
                itemRow[0] = item["item_no"];
                // Quotes and commas are stripped from name and unit because the file uses commas
                // as field separators.
                itemRow[1] = SIString.TryStr(item["item_name"]).Replace("\"", "").Replace(",", "");
                itemRow[2] = SIString.TryStr(item["item_unit"]).Replace("\"", "").Replace(",", "");
                // The counted flag, counted quantity and document flag always start at zero; only
                // the reference quantity and prices come from the staging rows.
                itemRow[3] = "0";
                itemRow[4] = 0;
                itemRow[5] = item["ref_nqty"];
                itemRow[6] = 0;
                itemRow[7] = item["in_price"];
                itemRow[8] = item["sale_price"];
                dtTxtFile.Rows.Add(itemRow);
            }

            // Each column is written with the width at the same position in the array: 18 for the
            // item code, 40 for the name, and so on.
            DBFUility.SetTxtData(dtTxtFile, strPath, ",", new int[] { 18, 40, 4, 1, 8, 8, 4, 8, 8 });

            string SYU_revWife = string.Empty;
            SYU_revWife = "库存盘点";

            //发送数据包到指定串口
            string tmpstrrevWhat;

            tmpstrrevWhat = SYU_revWife;

            // The terminal is told to receive the data under the stocktaking label, using the
            // configured port, baud rate and serial number.
            PDJData.trans_pdj(tmpstrrevWhat, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3500");
        }


        /// <summary>
        /// Follows the same staging steps as write_data_to_sx3500, but writes a DBF file named
        /// pdd.dbf instead of a text file and sends it with the upload form of trans_pdj.
        /// </summary>
        private void wirte_data_to_sx3300(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType, bool sale_price, bool pdj_price, bool pdj_stock_qty)
        {
            //检查端口，补码率是否正确
            bool falge = PDJData.check_pdj(sissli_port, sissll_baud, "SX3300");

            // When the port or baud check fails, this returns before any data is staged.
            if (!falge)
            {
                return;
            }
            // 根据pos设置是否开启自编码功能，如果开启需要替换相关自编码数据
            BDItemInfoBll itemBLL = new BDItemInfoBll();
            bool bl = itemBLL.GetSelectItemSubNo();
            // The layout is the same nine staging columns as the text-file writers.
            DataTable dtPDDataTmp = GetDataTable(true);

            BDItemBarcodeBll itemBarBLL = new BDItemBarcodeBll();
            DataTable dtItemBar = itemBarBLL.Select();

            #region 商品盘点表
            DataTable dtPDData = GetPDData();

            // Duplicate subnos stop the download here, before the DBF file is deleted or written.
            if (bl && CheckExistsItemSubno(dtPDData) == true)
            {
                return;
            }

            foreach (DataRow i in dtPDData.Rows)
            {
                string strNo = SIString.TryStr(i["item_no"]).Trim();
                if (strNo.Length == 0)
                {
                    continue;
                }

                string strItemSubNo = SIString.TryStr(i["item_subno"]).Trim();

                DataRow oRowTmp = dtPDDataTmp.NewRow();
                oRowTmp["item_clsno"] = SIString.TryStr(i["item_clsno"]);
                oRowTmp["item_no"] = strNo;
                if (!bl)
                {
                    oRowTmp["item_no"] = strNo;
                }
                else
                {
                    oRowTmp["item_no"] = strItemSubNo;
                }
                oRowTmp["item_name"] = SIString.TryStr(i["item_name"]);
                oRowTmp["item_size"] = SIString.TryStr(i["item_size"]);
                oRowTmp["item_unit"] = SIString.TryStr(i["unit_no"]);
                if (pdj_price)
                {
                    oRowTmp["in_price"] = 0;
                }
                else
                {
                    oRowTmp["in_price"] = SIString.TryDec(i["price"]);
                }
                if (sale_price)
                {
                    oRowTmp["sale_price"] = 0;
                }
                else
                {
                    oRowTmp["sale_price"] = SIString.TryDec(i["sale_price"]);
                }
                if (pdj_stock_qty)
                {
                    oRowTmp["ref_nqty"] = 0;
                }
                else
                {
                    oRowTmp["ref_nqty"] = SIString.TryDec(i["stock_qty"]);
                }

                dtPDDataTmp.Rows.Add(oRowTmp);

                if (dtItemBar != null && dtItemBar.Rows.Count > 0)
                {
                    DataRow[] drItemBar = dtItemBar.Select(string.Format("item_no='{0}'", strNo));
                    foreach (DataRow dritem in drItemBar)
                    {
                        DataRow oRowTmp1 = dtPDDataTmp.NewRow();
                        oRowTmp1["item_no"] = SIString.TryStr(dritem["item_barcode"]).Trim();
                        oRowTmp1["item_clsno"] = oRowTmp["item_clsno"];
                        oRowTmp1["item_name"] = oRowTmp["item_name"];
                        oRowTmp1["item_size"] = oRowTmp["item_size"];
                        oRowTmp1["item_unit"] = oRowTmp["item_unit"];
                        oRowTmp1["in_price"] = oRowTmp["in_price"];
                        oRowTmp1["sale_price"] = oRowTmp["sale_price"];
                        oRowTmp1["ref_nqty"] = oRowTmp["ref_nqty"];
                        dtPDDataTmp.Rows.Add(oRowTmp1);
                    }
                }
            }
            // The DBF file is written beside the application, and any earlier copy is replaced.
            string strFileName = "pdd.dbf";
            #endregion

            //写入所有数据到指定的dbf文件
            string path = string.Format("{0}{1}", AppDomain.CurrentDomain.SetupInformation.ApplicationBase, strFileName);
            dtPDDataTmp.DefaultView.Sort = "item_no";
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            #region 创建dbf字段
            // There are nine DBF fields: character widths 18, 40, 8 and 1, and numeric fields
            // given as width and decimals. The source array passed to ReWriteRowData lists one
            // entry per field, in this same order.
            DBFField[] fields1 = new DBFField[9];

            fields1[0] = new DBFField("商品编码", NativeDbType.Char, 18);
            fields1[1] = new DBFField("商品名称", NativeDbType.Char, 40);
            fields1[2] = new DBFField("商品单位", NativeDbType.Char, 8);
            fields1[3] = new DBFField("盘点标志", NativeDbType.Char, 1);
            fields1[4] = new DBFField("盘点数量", NativeDbType.Numeric, 18, 2);
            fields1[5] = new DBFField("参考数量", NativeDbType.Numeric, 18, 2);
            fields1[6] = new DBFField("单据标志", NativeDbType.Numeric, 16, 4);
            fields1[7] = new DBFField("进价", NativeDbType.Numeric, 18, 2);
            fields1[8] = new DBFField("销价", NativeDbType.Numeric, 18, 2);
            #endregion

            //写入数据
            DBFUility.ReWriteRowData(path, fields1, dtPDDataTmp.DefaultView.ToTable(),
                new object[] { "item_no", "item_name", "item_unit", "0", 0, "ref_nqty", 0, "in_price", "sale_price" });

            //通知盘点机接收初始化数据
            //发送数据到指定的盘点机
            strFileName = "库存盘点";
            // This form passes 1 as both numeric arguments, since (int)SIString.TryDec(1) is 1. It
            // also passes the file path by reference together with "upload".
            PDJData.trans_pdj(strFileName, sissli_port, sissll_baud, 1, (int)SIString.TryDec(1), "SX3300", "upload", ref path);
        }
        /// <summary>
        /// 写商品信息到SX3700盘点机
        /// </summary>
        /// <param name="sissli_port"></param>
        /// <param name="sissll_baud"></param>
        /// <param name="sissgi_pdj_sn"></param>
        /// <param name="pdjType"></param>
        /// <param name="sale_price"></param>
        /// <param name="pdj_price"></param>
        /// <param name="pdj_stock_qty"></param>
        private void write_data_to_sx3700(string sissli_port, long sissll_baud, int sissgi_pdj_sn, string pdjType, bool sale_price, bool pdj_price, bool pdj_stock_qty)
        {
            // Builds the same staging rows as the other writers, but writes a twelve-column text
            // file to the same ePos.Txt path used by write_data_to_sx3500.
            String SYU_revWife = string.Empty;
            DataTable dtTxtFile = new DataTable();

            // This deletion happens before the subno check, so a duplicate subno still leaves no
            // old file behind.
            string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "ePos.Txt";

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            // 根据pos设置是否开启自编码功能，如果开启需要替换相关自编码数据
            BDItemInfoBll itemBLL = new BDItemInfoBll();
            bool bl = itemBLL.GetSelectItemSubNo();

            BDItemBarcodeBll itemBarBLL = new BDItemBarcodeBll();
            DataTable dtItemBar = itemBarBLL.Select();

            DataTable dtPDDataTmp = GetDataTable(false);
            #region 商品盘点表
            DataTable dt2 = GetPDData();
            if (bl && CheckExistsItemSubno(dt2) == true)
            {
                return;
            }

            foreach (DataRow dr in dt2.Rows)
            {
                string strNo = SIString.TryStr(dr["item_no"]).Trim();
                if (strNo.Length == 0)
                {
                    continue;
                }

                string strItemSubNo = SIString.TryStr(dr["item_subno"]).Trim();

                DataRow oRowTmp = dtPDDataTmp.NewRow();
                oRowTmp["item_clsno"] = SIString.TryStr(dr["item_clsno"]);
                oRowTmp["item_no"] = strNo;
                if (!bl)
                {
                    oRowTmp["item_no"] = strNo;
                }
                else
                {
                    oRowTmp["item_no"] = strItemSubNo;
                }
                oRowTmp["item_name"] = SIString.TryStr(dr["item_name"]);
                oRowTmp["item_size"] = SIString.TryStr(dr["item_size"]);
                oRowTmp["item_unit"] = SIString.TryStr(dr["unit_no"]);
                if (pdj_price)
                {
                    oRowTmp["in_price"] = 0;
                }
                else
                {
                    oRowTmp["in_price"] = SIString.TryDec(dr["price"]);
                }
                if (sale_price)
                {
                    oRowTmp["sale_price"] = 0;
                }
                else
                {
                    oRowTmp["sale_price"] = SIString.TryDec(dr["sale_price"]);
                }
                if (pdj_stock_qty)
                {
                    oRowTmp["ref_nqty"] = 0;
                }
                else
                {
                    oRowTmp["ref_nqty"] = SIString.TryDec(dr["stock_qty"]);
                }

                dtPDDataTmp.Rows.Add(oRowTmp);

                if (dtItemBar != null && dtItemBar.Rows.Count > 0)
                {
                    DataRow[] drItemBar = dtItemBar.Select(string.Format("item_no='{0}'", strNo));
                    foreach (DataRow dritem in drItemBar)
                    {
                        DataRow oRowTmp1 = dtPDDataTmp.NewRow();
                        oRowTmp1["item_no"] = SIString.TryStr(dritem["item_barcode"]).Trim();
                        oRowTmp1["item_clsno"] = oRowTmp["item_clsno"];
                        oRowTmp1["item_name"] = oRowTmp["item_name"];
                        oRowTmp1["item_size"] = oRowTmp["item_size"];
                        oRowTmp1["item_unit"] = oRowTmp["item_unit"];
                        oRowTmp1["in_price"] = oRowTmp["in_price"];
                        oRowTmp1["sale_price"] = oRowTmp["sale_price"];
                        oRowTmp1["ref_nqty"] = oRowTmp["ref_nqty"];
                        dtPDDataTmp.Rows.Add(oRowTmp1);
                    }
                }
            }
            #endregion
            dtPDDataTmp.DefaultView.Sort = "item_no";

            dtTxtFile.Columns.Add("单号", typeof(string));//12
            dtTxtFile.Columns.Add("供应商编码", typeof(string));//10
            dtTxtFile.Columns.Add("商品编码", typeof(string));//30
            dtTxtFile.Columns.Add("商品名称", typeof(string));//40
            dtTxtFile.Columns.Add("编码类型", typeof(int));//1
            dtTxtFile.Columns.Add("商品单位", typeof(string));//8
            dtTxtFile.Columns.Add("盘点标记", typeof(string));//1
            dtTxtFile.Columns.Add("盘点数量", typeof(decimal));//8
            dtTxtFile.Columns.Add("参考数量", typeof(decimal));//8
            dtTxtFile.Columns.Add("单据标志", typeof(int));//4
            dtTxtFile.Columns.Add("进价", typeof(decimal));//8
            dtTxtFile.Columns.Add("销价", typeof(decimal));//8
            foreach (DataRowView item in dtPDDataTmp.DefaultView)
            {
                DataRow itemRow = dtTxtFile.NewRow();
                // The document number and supplier code are blank and the code type is 0 for every
                // row. Only the item fields come from the staging table.
                itemRow[0] = "";//单号
                itemRow[1] = "";//供应商编码
                itemRow[2] = item["item_no"];//商品编码
                itemRow[3] = SIString.TryStr(item["item_name"]).Replace("\"", "").Replace(",", "");
                itemRow[4] = 0;//编码类型
                itemRow[5] = SIString.TryStr(item["item_unit"]).Replace("\"", "").Replace(",", "");
                itemRow[6] = "0";//盘点标记
                itemRow[7] = "0";//盘点数量
                itemRow[8] = item["ref_nqty"];//参考库存
                itemRow[9] = 0;//单据标志
                itemRow[10] = item["in_price"];//进价
                itemRow[11] = item["sale_price"];//零售价
                dtTxtFile.Rows.Add(itemRow);
            }


            // Twelve widths match the twelve columns of dtTxtFile in order: 12, 10, 30, 40, 1, 8,
            // 1, 8, 8, 4, 8, 8. The item code field here is 30 wide, where the SX3500 layout uses
            // 18.
            DBFUility.SetTxtData(dtTxtFile, path, ",", new int[] { 12, 10, 30, 40, 1, 8, 1, 8, 8, 4, 8, 8 });


            // The same stocktaking label is sent as in the other writers.
            SYU_revWife = "库存盘点";

            //发送数据包到指定串口

            PDJData.trans_pdj(SYU_revWife, sissli_port, sissll_baud, sissgi_pdj_sn, 1, "SX3700");
        }
        /// <summary>
        /// Picks the item selection type from the range text, with no extra where clause. It passes
        /// the sheet number and GVar.StockNo to GetItemInfoByPDBasFuck and returns its rows.
        /// </summary>
        private DataTable GetPDData()
        {
            DataTable dtPDData = null;
            string ctlTextRange = this.ucscClsBrandNo.Value.Trim();
            BDItemInfoBll bll = new BDItemInfoBll();

            #region 准备参数
            ItemSelectType setType = ItemSelectType.STP_NORMAL;

            t_bd_item_info_select sendMode = new t_bd_item_info_select();

            //不加条件
            sendMode.StrSelect = string.Empty;

            sendMode.IsSelectWhere = false;
            sendMode.StrWhere = "";
            // The operator's data-grant type, brand grants and class grants from GOper all go into
            // the query.
            sendMode.DataGrantType = EVMETOR.Renbenor.Common.Global.GOper.DataGrantType;
            sendMode.ItemBrandDataGrant = EVMETOR.Renbenor.Common.Global.GOper.ItemBrandDataGrant;
            sendMode.ItemClsDataGrant = EVMETOR.Renbenor.Common.Global.GOper.ItemClsDataGrant;
            sendMode.IsSelectSingle = false;
            #endregion


            // The range is matched on its display text, so these strings must stay equal to the
            // combo items set in the designer.
            if (this.ucclRange.Text == "类别盘点")
            {
                setType = ItemSelectType.STP_ITEM_ANY_CLS;
                sendMode.SelectType = setType;
                // For a category or brand range, StrSelect carries the picker's trimmed value as
                // the filter.
                sendMode.StrSelect = ctlTextRange;
                dtPDData = bll.GetItemInfoByPDBasFuck(this.txtSheetNo.Text.Trim(), EVMETOR.Renbenor.Common.Global.GVar.StockNo, sendMode);
                // An empty result clears the picker's value in every branch, so the next VailData
                // call will ask for a class or brand again.
                if (dtPDData.Rows.Count == 0)
                {
                    this.ucscClsBrandNo.Value = string.Empty;
                }
            }
            else if (this.ucclRange.Text == "品牌盘点")
            {
                setType = ItemSelectType.STP_ITEM_BRAND;
                sendMode.SelectType = setType;
                sendMode.StrSelect = ctlTextRange;
                dtPDData = bll.GetItemInfoByPDBasFuck(this.txtSheetNo.Text.Trim(), EVMETOR.Renbenor.Common.Global.GVar.StockNo, sendMode);
                if (dtPDData.Rows.Count == 0)
                {
                    this.ucscClsBrandNo.Value = string.Empty;
                }
            }
            else if (this.ucclRange.Text == "全场盘点")
            {
                // System parameter undownload_zero_stock defaults to "1". With "1", a whole-store
                // batch selects with STP_GREATERTHANZERO; any other value sends every item.
                if (GCommonBll.GetSysParm("000", "undownload_zero_stock", "1") == "1")
                {
                    sendMode.SelectType = ItemSelectType.STP_GREATERTHANZERO;
                }
                else
                {
                    sendMode.SelectType = ItemSelectType.STP_NORMAL;

                }
                sendMode.StrSelect = "";
                dtPDData = bll.GetItemInfoByPDBasFuck(this.txtSheetNo.Text.Trim(), EVMETOR.Renbenor.Common.Global.GVar.StockNo, sendMode);
                if (dtPDData.Rows.Count == 0)
                {
                    this.ucscClsBrandNo.Value = string.Empty;
                }
            }
            else
            {
                // The single-item range, and any other text, reaches this branch and selects with
                // STP_NORMAL and no filter.
                setType = ItemSelectType.STP_NORMAL;
                sendMode.SelectType = setType;
                sendMode.StrSelect = "";
                dtPDData = bll.GetItemInfoByPDBasFuck(this.txtSheetNo.Text.Trim(), EVMETOR.Renbenor.Common.Global.GVar.StockNo, sendMode);
                if (dtPDData.Rows.Count == 0)
                {
                    this.ucscClsBrandNo.Value = string.Empty;
                }
            }
            return dtPDData;
        }

        /// <summary>
        /// 检查是否存在自编码重复的商品并显示
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CheckExistsItemSubno(DataTable dt)
        {
            // The table is rebuilt on every call, so it lists only duplicates from this check.
            this._DtExistsItemSubno = new DataTable();
            this._DtExistsItemSubno.Columns.Add("商品编码");
            this._DtExistsItemSubno.Columns.Add("商品自编码");
            this._DtExistsItemSubno.Columns.Add("备注");
            DataRow[] drRes;
            foreach (DataRow dr in dt.Rows)
            {
                if (dt.Columns["item_subno"] != null)
                {
                    // Every member of a duplicate group is listed. For example, two items sharing
                    // subno "A1" each match both rows, so both are added. Items whose subno is
                    // blank also match each other.
                    drRes = dt.Select(string.Format("item_subno = '{0}'", SIString.TryStr(dr["item_subno"]).Trim()));
                    if (drRes.Length > 1)
                    {
                        this._DtExistsItemSubno.Rows.Add(dr["item_no"], dr["item_subno"], "重复的自编码");
                    }
                }
            }
            if (_DtExistsItemSubno != null && _DtExistsItemSubno.Rows.Count > 0)
            {
                // The dialog is modal. Returning true makes every caller stop before any file is
                // written or sent.
                FormCommon.FrmExistsItemSubno frmExistsItemSubno = new FormCommon.FrmExistsItemSubno()
                {
                    ExistsItemSubno = this._DtExistsItemSubno,
                    LabelName = "已启用盘点使用自编码功能，下传到盘点机不允许自编码重复，请修改后再下传"
                };
                frmExistsItemSubno.ShowDialog();
                return true;
            }
            // False means no duplicates were found, or the table has no item_subno column, so the
            // download continues.
            return false;
        }
    }
}
