/*
 * Drives a stock-count sheet form built on FrmSheet, where each detail row holds an item and three
 * count quantities (c_qty, f_qty, m_qty) with two differences between them. The constructor sets
 * the transaction type, entity and BLL, and reads system parameters. InitSheetMaster then loads
 * the sheet named by _sheetNo, or prepares a new one, and binds the detail grid.
 * dgvDetail_CellEndEdit resolves typed item codes and keeps the quantities in step. On save,
 * tlMain_SaveData runs DetailDataValiad, which drops blank rows and expands bundle items into
 * their components, then builds the entities, inserts or updates them, and reloads. NewImportS3
 * merges imported rows, and tlMain_Print passes the grid and header values to the report.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Template;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 预盘单
    /// </summary>
    public partial class FrmSheetYP : FrmSheet
    {
        #region 声明与构造函数

        /// <summary>
        /// Also assigned to _baseSheetBll in the constructor, so base-class sheet calls such as
        /// GetEntity, IsApprove, InsertSheet and UpdateSheet all go to this one instance.
        /// </summary>
        private IMCheckRecordMasterBll _IMCheckRecordMasterBll = new IMCheckRecordMasterBll();
        /// <summary>
        /// Item lookups used by this form: by sub code, by code under the selected branch, by code
        /// for the import, and a plain Select used for the bundle check.
        /// </summary>
        private BDItemInfoBll _itemInfoBll = new BDItemInfoBll();
        private Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        /// <summary>
        /// 系统参数
        /// </summary>
        private Hashtable _htSysVar = new Hashtable();
        /// <summary>
        /// Read once in the constructor. When true, a duplicate item brings up a yes/no prompt;
        /// when false, the duplicate is refused with a message.
        /// </summary>
        private bool IsRepeatItem;

        /// <summary>
        /// The transaction type, domain model and BLL are set before InitializeComponent, so they
        /// are in place before any control is built and before InitSheetMaster reads them.
        /// </summary>
        public FrmSheetYP()
        {

            _transNo = SheetTransNo.YP;
            _domainModel = new t_im_checkrecord_master();

            _baseSheetBll = _IMCheckRecordMasterBll;

            // The key is seeded with "0" before the hashtable is passed to GetSysParm. This works
            // because the table is new, since Hashtable.Add throws on a duplicate key.
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            GCommonBll.GetSysParm("000", _htSysVar);
            // Only a returned value of exactly "1" enables repeated items. Any other value,
            // including the "0" passed as the third argument, leaves IsRepeatItem false.
            IsRepeatItem = GCommonBll.GetSysParm("000", "order_repeat_item", "0") == "1";


            InitializeComponent();

            _SkipAutoTransItemWhenImport = false;
        }

        /// <summary>
        /// Only stores the number after this() has run. The sheet itself is loaded later, when
        /// InitSheetMaster passes _sheetNo to GetEntity.
        /// </summary>
        public FrmSheetYP(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        #endregion

        #region 基本初始化

        /// <summary>
        /// The field names here must match the DataTable columns read and written elsewhere in the
        /// form: item_no, item_subno, item_name, item_size, unit_no, the three quantities and the
        /// two difference columns.
        /// </summary>
        protected override List<DataColumnParm> SetDetailSheetColumns()
        {
            return new List<DataColumnParm>
            { 
                new DataColumnParm("item_no", "货号", 100, AlignmentMethod.Left, false, GlobalFormatType.Null, PriceGrantType.Null,true),
                new DataColumnParm("item_subno", "自编码", 100, AlignmentMethod.Left, false, GlobalFormatType.Null, PriceGrantType.Null,false),  
                new DataColumnParm("item_name", "品名", 180, AlignmentMethod.Left), 
                new DataColumnParm("item_size", "规格", 50),
                new DataColumnParm("c_qty", "初盘数量", 100, AlignmentMethod.Right, false, GlobalFormatType.FormatN3, PriceGrantType.Null,true),
                new DataColumnParm("f_qty", "复盘数量", 100, AlignmentMethod.Right, false, GlobalFormatType.FormatN3, PriceGrantType.Null,true),
                new DataColumnParm("m_qty", "抽盘数量", 100, AlignmentMethod.Right, false, GlobalFormatType.FormatN3, PriceGrantType.Null,true),
                new DataColumnParm("f_difference", "初复盘差异", 100, AlignmentMethod.Right, false, GlobalFormatType.FormatN3, PriceGrantType.Null,true, true),
                new DataColumnParm("m_difference", "复抽盘差异", 100, AlignmentMethod.Right, false, GlobalFormatType.FormatN3, PriceGrantType.Null,true, true),
                new DataColumnParm("unit_no", "单位", 40),                                          
            };
        }

        /// <summary>
        /// The switch handles only Create and Save. The Approve state, which InitSheetMaster sets
        /// when approve_flag is "1", leaves the toolbar and grid as they already were, except for
        /// the hide and grant steps that follow the switch.
        /// </summary>
        protected override void SetSheetControlsState()
        {
            switch (_sheetState)
            {
                case SheetState.Create:
                    this.tlMain.Items["tliNew"].Enabled = true;
                    this.tlMain.Items["tliSave"].Enabled = true;
                    this.tlMain.Items["tliApprove"].Enabled = false;
                    this.tlMain.Items["tliDel"].Enabled = false;
                    this.tlMain.Items["tliPrint"].Enabled = false;

                    this.tlDetailList.Items["detail_add"].Enabled = true;
                    this.tlDetailList.Items["detail_del"].Enabled = true;
                    this.tlDetailList.Items["detail_additem"].Enabled = true;
                    this.tlDetailList.Items["detail_getin"].Enabled = true;
                    this.tlDetailList.Items["detail_getout"].Enabled = true;
                    this.tlDetailList.Items["detail_setting"].Enabled = true;

                    this.pnlMasterInfo.Enabled = true;
                    // Only the Create case enables the branch picker. The Save case does not touch
                    // it, so it keeps whatever state it already had.
                    this.ucSearchBranch.Enabled = true;

                    this.dgvDetail.ReadOnly = false;
                    //明细 组合框
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;

                    break;
                case SheetState.Save:
                    //前两个按钮总是打开
                    this.tlMain.Items["tliNew"].Enabled = true;
                    this.tlMain.Items["tliSave"].Enabled = true;
                    this.tlMain.Items["tliDel"].Enabled = true;
                    this.tlMain.Items["tliPrint"].Enabled = true;

                    this.tlDetailList.Items["detail_add"].Enabled = true;
                    this.tlDetailList.Items["detail_del"].Enabled = true;
                    this.tlDetailList.Items["detail_additem"].Enabled = true;
                    this.tlDetailList.Items["detail_getin"].Enabled = true;
                    this.tlDetailList.Items["detail_getout"].Enabled = true;
                    this.tlDetailList.Items["detail_setting"].Enabled = true;

                    this.pnlMasterInfo.Enabled = true;

                    this.dgvDetail.ReadOnly = false;
                    //明细 组合框
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;

                    break;
            }

            // Runs after the switch, so these two buttons are hidden whatever the sheet state is.
            this.tlMain.Items["tliPosPrint"].Visible = false;
            this.tlMain.Items["tliApprove"].Visible = false;

            // The grant checks come after the state switch, so a missing permission overrides the
            // state. They can only turn items off, never on.
            if (!MenuModel.GrantEdit)
            {
                this.tlMain.Items["tliSave"].Enabled = false;
            }
            if (!MenuModel.GrantDelete)
            {
                this.tlMain.Items["tliDel"].Enabled = false;
            }
            if (!MenuModel.GrantApprove)
            {
                this.tlMain.Items["tliApprove"].Enabled = false;
            }
            if (!MenuModel.GrantPrint)
            {
                this.tlMain.Items["tliPrint"].Enabled = false;
            }
            if (!MenuModel.GrantSetting)
            {
                this.tlDetailList.Items["detail_setting"].Enabled = false;
            }

        }

        /// <summary>
        /// A null entity from GetEntity means a new sheet. Otherwise _sheetNo and _domainModel take
        /// the loaded values, and approve_flag picks between the Approve and Save states.
        /// </summary>
        protected override void InitSheetMaster()
        {
            t_im_checkrecord_master model = _IMCheckRecordMasterBll.GetEntity(_sheetNo) as t_im_checkrecord_master;
            if (model == null)
            {
                this._sheetState = SheetState.Create;
            }
            else
            {
                _sheetNo = model.sheet_no;
                // Only "1" counts as approved. Any other flag value, including null, gives the
                // Save state.
                this._sheetState = model.approve_flag == "1" ? SheetState.Approve : SheetState.Save;
                _domainModel = model;
            }

            switch (this._sheetState)
            {
                case SheetState.Create:
                    // In Create, the local model is replaced with a fresh one filled with
                    // defaults: the current time, the operator, the global branch and an empty
                    // sheet number. _domainModel is not reassigned here and keeps the instance
                    // made in the constructor.
                    model = new t_im_checkrecord_master();
                    model.oper_date = DateTime.Now;
                    model.oper_id = GOper.OperId;
                    model.sheet_no = string.Empty;
                    model.branch_no = GVar.BranchNo;

                    break;
                case SheetState.Save:
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;

            }

            if (string.IsNullOrEmpty(model.sheet_no)) model.sheet_no = string.Empty;
            if (string.IsNullOrEmpty(model.branch_no)) model.branch_no = string.Empty;

            this.txtSheetNo.Value = model.sheet_no;

            this.ucSearchBranch.RealValue = model.branch_no;
            this.txtMemo.Text = model.memo;

            this.uctvOperId.Value = model.oper_id;
            // The date is shown with the current culture's default format. tlMain_Print parses
            // this text back with SIString.TryDateTime, falling back to the current time.
            this.uctvOperDate.Value = model.oper_date.ToString();

            dgvDetail.DataSource = this._baseSheetBll.GetDataBySheetNo(model.sheet_no.Trim());

            if (this._sheetState == SheetState.Create)
            {
                // A new sheet starts with one blank row for entry. DetailDataValiad later deletes
                // any rows that have an empty item_no.
                this.AddNewRow();
            }

            // Called last because the button states depend on the _sheetState decided above.
            this.SetSheetControlsState();

        }

        #endregion

        /// <summary>
        /// Rows with a negative index, such as the header, are ignored. The edited row is taken
        /// from the DataTable's DefaultView at the grid's row index, and _backUpData holds the
        /// cell's value before the edit. MasterDataValiad in this form always returns true, so the
        /// restore branch just below is not taken.
        /// </summary>
        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            DataGridViewColumn dgvCol = dgvDetail.Columns[e.ColumnIndex];
            DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            _Msg = string.Empty;
            if (!MasterDataValiad())
            {
                dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            switch (dgvCol.Name)
            {
                case "item_no":
                case "item_subno":
                    string strItemInput = string.Empty;
                    string strSubItemInput = string.Empty;

                    // A sub-code edit is checked twice before lookup. First FindSameItemSubNo
                    // rejects a duplicate sub code: it restores the old value and shows _Msg if
                    // there is one. Then the sub code must match an item; if none matches, a
                    // message is shown and the cell keeps its new text.
                    if (dgvCol.Name == "item_subno")
                    {
                        strSubItemInput = SIString.TryStr(drv[dgvCol.Name]);
                        if (!string.IsNullOrEmpty(strSubItemInput))
                        {
                            if (!FindSameItemSubNo(strSubItemInput, e.RowIndex, ref _Msg))
                            {
                                //backup一下
                                drv[dgvCol.Name] = (_backUpData ?? string.Empty).ToString();

                                if (!string.IsNullOrEmpty(_Msg))
                                {
                                    MsgBox.Show(_Msg);
                                }

                                return;
                            }
                            DataTable dtItemByMa = _itemInfoBll.GetItemNoByItemSubNo(strSubItemInput);
                            if ((dtItemByMa == null) || (dtItemByMa.Rows.Count == 0))
                            {
                                string msg = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", strSubItemInput);
                                MessageBox.Show(msg);
                                return;
                            }
                        }
                    }
                    else
                    {
                        strItemInput = SIString.TryStr(drv[dgvCol.Name]);
                    }

                    if (this._backUpData == null) //null是因为新增时自动添加新行的问题
                    {
                        this._backUpData = string.Empty;
                    }
                    // An item_no edit whose trimmed text equals the trimmed old value needs no
                    // further work. For example, old "1001" and new " 1001" are equal after
                    // trimming, so the method returns early and skips the summary refresh at the
                    // end.
                    if ((strItemInput.Trim() == _backUpData.ToString().Trim()) && (strSubItemInput.Trim() == ""))
                    {
                        return;
                    }


                    // Clearing the code clears the item's identity fields only. Any quantities
                    // already typed on the row stay as they are.
                    if (strItemInput == string.Empty && strSubItemInput == string.Empty)
                    {
                        drv["item_no"] = string.Empty;
                        drv["item_subno"] = string.Empty;
                        drv["item_name"] = string.Empty;
                        drv["unit_no"] = string.Empty;
                        drv["item_size"] = string.Empty;
                        drv["item_subno"] = string.Empty;

                        drv.EndEdit();
                        return;
                    }



                    if (dgvCol.Name == "item_no")
                    {
                        // CheckInput can rewrite the code through its out parameter. A failed
                        // check blanks item_no and returns without a message from this method.
                        if (!Common.GPubClass.CheckInput(strItemInput.Trim(), _transNo.ToString(), out strItemInput))
                        {
                            //如果不检查通过，则置空
                            drv["item_no"] = string.Empty;
                            return;
                        }
                    }

                    if (dgvCol.Name == "item_subno")
                    {
                        if (!Common.GPubClass.CheckInput(strSubItemInput.Trim(), _transNo.ToString(), out strSubItemInput))
                        {
                            drv["item_subno"] = string.Empty;
                            return;
                        }

                        // From here on, the checked sub code is used as the lookup code, exactly
                        // as a typed item_no would be.
                        strItemInput = strSubItemInput;
                    }

                    DataTable dtItmeList = null;
                    // When GetAutoItemNo returns a non-empty number, the branch lookup and the
                    // duplicate check below use that number, and the messages report both codes.
                    // Otherwise the entered code itself is used.
                    string itemnoauto = GCommonBll.GetAutoItemNo(strItemInput);
                    //--------------以上，拿到检查之后的正确的值

                    if (!string.IsNullOrEmpty(itemnoauto))
                    {
                        // Items are looked up under the branch currently chosen in ucSearchBranch,
                        // so the same code can resolve differently for another branch.
                        dtItmeList = _itemInfoBll.GetSingleInfoByBas(this.ucSearchBranch.Value.Trim(), itemnoauto, Common.GPubClass.GetItemWhereModel());
                    }
                    else
                    {
                        dtItmeList = _itemInfoBll.GetSingleInfoByBas(this.ucSearchBranch.Value.Trim(), strItemInput, Common.GPubClass.GetItemWhereModel());
                    }

                    if ((dtItmeList != null) && (dtItmeList.Rows.Count > 0))
                    {
                        DataRow dr = dtItmeList.Rows[0];

                        int intExist = 0;

                        // FindSameItem with the row index returns a positive row number when
                        // another row already holds the code, and that number is shown in the
                        // message. The yes/no prompt text gets its row number from the
                        // one-argument overload instead.
                        if (string.IsNullOrEmpty(itemnoauto))
                        {
                            intExist = FindSameItem(strItemInput, e.RowIndex);
                            if (intExist > 0)
                            {
                                if (IsRepeatItem)
                                {
                                    if (MsgBox.ShowYesNo(string.Format("编码为{0}的商品已存在第[{1}]行，是否允许重复输入？",
                                        strItemInput, FindSameItem(strItemInput))) == DialogResult.No)
                                    { drv[dgvCol.Name] = this._backUpData.ToString(); return; }
                                }
                                else
                                {
                                    MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", strItemInput, intExist));
                                    drv[dgvCol.Name] = this._backUpData.ToString();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            intExist = FindSameItem(itemnoauto, e.RowIndex);
                            if (intExist > 0)
                            {
                                if (IsRepeatItem)
                                {
                                    if (MsgBox.ShowYesNo(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n是否允许重复输入", strItemInput, itemnoauto, intExist))
                                        == DialogResult.No)
                                    { drv[dgvCol.Name] = this._backUpData.ToString(); return; }
                                }
                                else
                                {
                                    MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", strItemInput, itemnoauto, intExist));
                                    return;
                                }
                            }
                        }


                        // Only the item's identity and display fields are copied from the lookup
                        // row. The quantity columns are not touched.
                        drv["item_no"] = dr["item_no"];
                        drv["item_subno"] = dr["item_subno"];
                        drv["item_name"] = dr["item_name"];
                        drv["unit_no"] = dr["unit_no"];
                        drv["item_size"] = dr["item_size"];
                        drv["item_subno"] = dr["item_subno"];

                        drv.EndEdit();

                        // 如果输入最后一行则自动追加一行
                        if (e.RowIndex == this.dgvDetail.RowCount - 1)
                        {
                            tlDetailList_AddNewRow(sender, null);
                        }
                    }
                    else
                    {
                        //找不到该商品
                        this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = this._backUpData.ToString().Trim();
                        // On a failed lookup the cell goes back to the trimmed old value. The
                        // message names the mapped number when one was found, and the entered code
                        // otherwise.
                        if (!string.IsNullOrEmpty(itemnoauto))
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", strItemInput, itemnoauto));
                        else
                        {
                            MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品!", strItemInput));
                        }
                    }
                    break;
                case "m_qty":
                    // Only the audit difference changes. For example, m_qty 8 with f_qty 10 gives
                    // m_difference -2.
                    drv["m_difference"] = SIString.TryDec(drv["m_qty"]) - SIString.TryDec(drv["f_qty"]);
                    break;
                case "c_qty":
                    // A first-count edit copies its value into the other two counts, so both
                    // differences become zero. For example, c_qty 12 sets f_qty and m_qty to 12,
                    // and both differences to 0.
                    drv["f_qty"] = SIString.TryDec(drv["c_qty"]);
                    drv["m_qty"] = SIString.TryDec(drv["c_qty"]);
                    drv["f_difference"] = SIString.TryDec(drv["f_qty"]) - SIString.TryDec(drv["c_qty"]);
                    drv["m_difference"] = SIString.TryDec(drv["m_qty"]) - SIString.TryDec(drv["f_qty"]);

                    break;
                case "f_qty":
                    // A second-count edit copies into m_qty and recomputes both differences. For
                    // example, c_qty 12 and f_qty 10 give m_qty 10, f_difference -2 and
                    // m_difference 0.
                    drv["m_qty"] = SIString.TryDec(drv["f_qty"]);
                    drv["f_difference"] = SIString.TryDec(drv["f_qty"]) - SIString.TryDec(drv["c_qty"]);
                    drv["m_difference"] = SIString.TryDec(drv["m_qty"]) - SIString.TryDec(drv["f_qty"]);
                    break;

            }




            // Every path that reaches this point commits the row, marks the sheet changed and
            // refreshes the totals. The early returns above skip all three steps.
            drv.EndEdit();
            this._isChange = true;
            this.dgvDetail.RecalculateSummary();
            this.dgvDetail.Refresh();
        }


        /// <summary>
        /// No master-level checks: every call returns true.
        /// </summary>
        protected override bool MasterDataValiad()
        {
            return true;
        }

        protected override bool DetailDataValiad()
        {
            //检查明细表中的数据的完整性：
            //(1)首先清空没有录入明细
            int i = 0;
            bool isPass = false;
            DataRowView drv;
            // i advances only when the row is kept. Delete drops the row from the DefaultView
            // under its default CurrentRows filter, so the next row shifts into position i.
            while (i < dgvDetail.DtSource.DefaultView.Count)
            {
                isPass = false;
                drv = dgvDetail.DtSource.DefaultView[i];
                if (string.IsNullOrEmpty(drv["item_no"].ToString()))
                {
                    isPass = true;
                }
                if (isPass)
                {
                    drv.Delete();
                }
                else
                {
                    i++;
                }
            }

            // Committing the deletions takes them out of Rows. Without this, the foreach below
            // would read fields of deleted rows, which DataRow refuses with a
            // DeletedRowInaccessibleException.
            this.AcceptChanges();


            // A sheet with no item rows left after pruning is refused, and false stops the save in
            // tlMain_SaveData.
            if (!(dgvDetail.DtSource.DefaultView.Count > 0))
            {
                MsgBox.Show("明细数据不能为空！");
                return false;
            }


            //(3)各数据的合法性检查
            DataTable dt = dgvDetail.DtSource.Clone();
            // dt is an empty copy of the detail schema that collects component rows. ls collects
            // the lowercased item numbers to remove later: each bundle, and any component that is
            // already a separate line.
            bool flag = false;
            List<string> ls = new List<string>();
            foreach (DataRow row in dgvDetail.DtSource.Rows)
            {
                #region 循环明细行的选项

                string row_itemno = SIString.TryStr(row["item_no"]).Trim();
                decimal row_c_qty = SIString.TryDec(row["c_qty"]);
                decimal row_f_qty = SIString.TryDec(row["f_qty"]);
                decimal row_m_qty = SIString.TryDec(row["m_qty"]);

                ListParams p = new ListParams();
                p.Add("item_no", ComparOperators.Eq, ParamDataType.String, row_itemno);
                // Items not found by this exact item_no lookup, and items whose combine_sta is not
                // "1", stay on the sheet unchanged.
                DataTable dtt = _itemInfoBll.Select(p);
                if (dtt != null && dtt.Rows.Count > 0)
                {
                    DataRow rowitem = dtt.Rows[0];
                    string combine_sta = SIString.TryStr(rowitem["combine_sta"]);
                    if (combine_sta == "1")//如果该商品是捆绑商品
                    {
                        flag = true;
                        //捆绑商品  组合成份div
                        ls.Add(row_itemno.ToLower());
                        BDItemCombsplitBll bdcsbll = new BDItemCombsplitBll();
                        ListParams lpp = new ListParams();
                        lpp.Add("comb_item_no", ComparOperators.Eq, ParamDataType.String, row_itemno);
                        // Each row returned for comb_item_no is one component of the bundle, and
                        // its item_qty is the quantity per bundle unit.
                        DataTable dtres = bdcsbll.Select(lpp);
                        if (dtres != null && dtres.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtres.Rows)
                            {
                                string fValue = SIString.TryStr(dr["item_no"]);
                                decimal fValueQty = SIString.TryDec(dr["item_qty"]);
                                // Components are looked up under the branch in ucSearchBranch.
                                // A component that this lookup does not return
                                // gets no row, yet its bundle row is still removed.
                                DataTable dt1 = _itemInfoBll.GetSingleInfoByBas(this.ucSearchBranch.Value.Trim(), fValue, Common.GPubClass.GetItemWhereModel());
                                // Components are looked up under the selected branch. A component
                                // missing there adds no row, but its bundle is still in ls and so
                                // is still removed.
                                if (dt1 != null && dt1.Rows.Count > 0)
                                {
                                    DataRow rows1 = dt1.Rows[0];
                                    // For example, a bundle counted c_qty 3 whose component has
                                    // item_qty 2 gives that component c_qty 6. The same
                                    // multiplication applies to f_qty and m_qty.
                                    decimal cc_qty = row_c_qty * fValueQty;//捆绑商品数量 乘以 组合份数

                                    decimal cf_qty = row_f_qty * fValueQty;//捆绑商品数量 乘以 组合份数
                                    decimal cm_qty = row_m_qty * fValueQty;//捆绑商品数量 乘以 组合份数

                                    // Single quotes are doubled to fit DataTable.Select filter
                                    // syntax. A component already collected from an earlier bundle
                                    // has the new quantities added to its row instead of getting a
                                    // second row.
                                    DataRow[] merged = dt.Select(string.Format("item_no='{0}'", fValue.Replace("'", "''")));
                                    if (merged.Length > 0)
                                    {
                                        merged[0]["c_qty"] = SIString.TryDec(merged[0]["c_qty"]) + cc_qty;
                                        merged[0]["f_qty"] = SIString.TryDec(merged[0]["f_qty"]) + cf_qty;
                                        merged[0]["m_qty"] = SIString.TryDec(merged[0]["m_qty"]) + cm_qty;
                                        continue;
                                    }
                                    // A component that is already its own line on the sheet has
                                    // that line's quantities folded in, and the line is marked for
                                    // removal. For example, an existing line with c_qty 4 plus 6
                                    // from a bundle gives one row with c_qty 10.
                                    DataRow[] ee = dgvDetail.DtSource.Select(string.Format("item_no='{0}'", fValue.Replace("'", "''")));
                                    if (ee != null && ee.Length > 0)
                                    {
                                        ls.Add(fValue.ToLower());
                                        cc_qty = SIString.TryDec(ee[0]["c_qty"]) + cc_qty;
                                        cf_qty = SIString.TryDec(ee[0]["f_qty"]) + cf_qty;
                                        cm_qty = SIString.TryDec(ee[0]["m_qty"]) + cm_qty;
                                    }

                                    DataRow newRow = dt.NewRow();
                                    newRow["item_no"] = rows1["item_no"];
                                    newRow["item_subno"] = rows1["item_subno"];
                                    newRow["item_name"] = rows1["item_name"];
                                    newRow["unit_no"] = rows1["unit_no"];
                                    newRow["item_size"] = rows1["item_size"];
                                    newRow["c_qty"] = cc_qty;
                                    newRow["f_qty"] = cf_qty;
                                    newRow["m_qty"] = cm_qty;



                                    dt.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                }


                #endregion

            }
            // flag is set as soon as one bundle row is found, even if that bundle has no
            // components.
            if (flag)
            {
                //捆绑商品转化为成份商品
                MsgBox.Show("捆绑商品将被转换成成份商品！");

                //判断是否已经添加过的，将之去掉
                if (dgvDetail.DtSource.Rows.Count > 0)
                {
                    // Walking backwards keeps the rows still to be visited at their indexes while
                    // RemoveAt shifts the later ones. The match is made on trimmed, lowercased
                    // numbers, the same form that was stored in ls.
                    for (int j = (dgvDetail.DtSource.Rows.Count - 1); j >= 0; j--)
                    {
                        string itemno = dgvDetail.DtSource.Rows[j]["item_no"].ToString().Trim();
                        if (ls.Contains(itemno.ToLower()))
                        {
                            dgvDetail.DtSource.Rows.RemoveAt(j);
                        }
                    }
                    dgvDetail.DtSource.AcceptChanges();
                }

                //执行转化逻辑
                foreach (DataRow row1 in dt.Rows)
                {
                    // Only the identity fields and the three quantities are copied into the
                    // appended rows.
                    DataRow newRow = dgvDetail.DtSource.NewRow();
                    newRow["item_no"] = row1["item_no"];
                    newRow["item_subno"] = row1["item_subno"];
                    newRow["item_name"] = row1["item_name"];
                    newRow["unit_no"] = row1["unit_no"];
                    newRow["item_size"] = row1["item_size"];
                    newRow["c_qty"] = row1["c_qty"];
                    newRow["f_qty"] = row1["f_qty"];
                    newRow["m_qty"] = row1["m_qty"];

                    dgvDetail.DtSource.Rows.Add(newRow);
                }
                // Commits the appended rows before GetDetailEntityData reads DtSource.Rows.
                dgvDetail.DtSource.AcceptChanges();
            }


            return true;
        }

        /// <summary>
        /// EndEdit commits a cell still being edited. A new sheet gets a new entity, while an
        /// existing sheet reuses _domainModel, so sheet_no and approve_flag from the load are kept.
        /// The operator and the time are overwritten on every save.
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {

            this.dgvDetail.EndEdit();
            this.dgvDetail.DtSource.AcceptChanges();
            //不同状态下的新增编辑的赋值
            t_im_checkrecord_master model;
            if (this._sheetState == SheetState.Create)
            {
                model = new t_im_checkrecord_master();
            }
            else
            {
                model = (t_im_checkrecord_master)this._domainModel;
            }

            model.trans_no = _transNo.ToString();
            model.branch_no = ucSearchBranch.Value.Trim();

            // Defaults to "0" only when the flag is empty, so an existing value is kept.
            if (string.IsNullOrEmpty(model.approve_flag))
            {
                model.approve_flag = "0";
            }
            model.oper_id = GOper.OperId;
            model.oper_date = DateTime.Now;
            model.memo = this.txtMemo.Text.Trim();

            return model;
        }

        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            t_im_checkrecord_master masModel = (t_im_checkrecord_master)masterEntity;
            List<IEntity> list = new List<IEntity>();
            t_im_checkrecord_detail model;
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {

                    model = new t_im_checkrecord_detail
                    {

                        sheet_no = masModel.sheet_no,
                        flow_id = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        c_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["c_qty"].ToString()),
                        f_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["f_qty"].ToString()),
                        m_qty = SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["m_qty"].ToString())//复抽盘数
                    };

                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// Handles items chosen in a selection dialog. A trailing blank row is removed first, and
        /// each chosen item then goes through the mapped-number check, a discontinued-status check
        /// and a duplicate check before a row is added.
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, Client.FormCommon.SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
                return;

            // The last grid row's index is used directly as an index into DtSource.Rows.
            if (this.dgvDetail.Rows.Count > 0 &&
                this.dgvDetail.DtSource.Rows[this.dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                this.dgvDetail.DtSource.Rows.RemoveAt(this.dgvDetail.Rows.Count - 1);
            }

            this.AcceptChanges();
            string itemNo, itemSubNo, itemName, unitNo, itemsize;

            itemNo = string.Empty;
            itemName = string.Empty;
            // Rows.Add appends, and the loop runs from the last selected row to the first, so the
            // new lines appear in reverse selection order.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                itemSubNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                itemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                unitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                itemsize = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string combineSta = string.Empty;
                string itemnoauto = BLL.GCommonBll.GetAutoItemNo(itemNo, out combineSta);
                if (!string.IsNullOrEmpty(itemnoauto))
                {
                    if (this.dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemnoauto)).Length > 0)
                    {
                        if (IsRepeatItem)
                        {
                            if (MsgBox.ShowYesNo(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n是否允许重复输入",
                                                itemNo, itemnoauto, FindSameItem(itemnoauto))) == DialogResult.No)
                            { continue; }
                        }
                        else
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入",
                                    itemNo, itemnoauto, FindSameItem(itemnoauto)));
                            continue;
                        }
                    }

                    // A combine status of "2" returned for the mapped item refuses this selection
                    // with a message and moves on to the next one.
                    if (combineSta.Trim() == "2")
                    {
                        MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", itemNo, itemnoauto));
                        continue;
                    }

                    // On a hit, the mapped item's own fields replace the selection's values. On a
                    // miss, itemnoauto is cleared, so the original code is used with the
                    // selection's fields and goes through the plain duplicate check below.
                    DataTable dtItmeList = dtItmeList = _itemInfoBll.GetSingleInfoByBas(this.ucSearchBranch.Value.Trim(),
                                                        itemnoauto, Common.GPubClass.GetItemWhereModel());
                    if ((dtItmeList != null) && (dtItmeList.Rows.Count > 0))
                    {
                        DataRow dr = dtItmeList.Rows[0];
                        itemnoauto = SIString.TryStr(dr["item_no"]);
                        itemSubNo = SIString.TryStr(dr["item_subno"]);
                        itemName = SIString.TryStr(dr["item_name"]);
                        unitNo = SIString.TryStr(dr["unit_no"]);
                        itemsize = SIString.TryStr(dr["item_size"]);
                    }
                    else
                    {
                        itemnoauto = string.Empty;
                    }
                }

                if (string.IsNullOrEmpty(itemnoauto))
                {
                    if (this.dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", itemNo)).Length > 0)
                    {
                        if (IsRepeatItem)
                        {
                            if (MsgBox.ShowYesNo(string.Format("编码为{0}的商品已存在第[{1}]行，是否允许重复输入？",
                                                        itemNo, FindSameItem(itemNo))) == DialogResult.No)
                            { continue; }
                        }
                        else
                        {
                            MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入",
                                     itemNo, FindSameItem(itemNo)));
                            continue;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(itemnoauto))
                {
                    itemNo = itemnoauto;
                }


                DataRow newRow = this.dgvDetail.DtSource.NewRow();
                newRow["item_no"] = itemNo;
                newRow["item_subno"] = itemSubNo;
                newRow["item_name"] = itemName;
                newRow["unit_no"] = unitNo;
                newRow["item_size"] = itemsize;

                // New rows carry no quantities. Those are entered afterwards in the grid.
                this._isChange = true;
                this.dgvDetail.DtSource.Rows.Add(newRow);


            }
            this.dgvDetail.DtSource.AcceptChanges();
        }

        /// <summary>
        /// The number is written into _domainModel so IsApprove can check the stored sheet, and an
        /// approved sheet is reloaded instead of saved. Validation comes before GetMasterEntityData
        /// because DetailDataValiad rewrites the grid, removing blanks and expanding bundles, that
        /// the entities are built from.
        /// </summary>
        protected override void tlMain_SaveData(object sender, EventArgs e)
        {
            //对当前的编辑状态的值无条件接受
            this.AcceptChanges();

            //(1)转化成实体Entiy、数据校验
            GCommonBll.SetEntityFieldValue(this._domainModel, "sheet_no", this._sheetNo);
            if (_baseSheetBll.IsApprove(this._domainModel))
            {
                MsgBox.Show(string.Format("单据[{0}]已审核！请检查！", this._sheetNo));
                InitSheet();
                return;
            }
            //注意，保存时一定要重新从窗体中获取数据，不能重用的初始化的数据，因为中途没有刷新
            if (!MasterDataValiad()) return;
            if (!DetailDataValiad()) return;



            IEntity model = GetMasterEntityData();
            if (model == null)
            {
                throw new ArgumentNullException("masterEntity不能为空!");
            }

            try
            {
                List<IEntity> modelList;
                // The new number is requested with GVar.BranchNo, not with the branch chosen in
                // ucSearchBranch. An empty number stops the save before anything is written.
                if (this._sheetState == SheetState.Create)
                {
                    //先新增一个单号
                    string newSheetNo = _baseSheetBll.GetSheetNo(_transNo.ToString(), model.GetType().Name, GVar.BranchNo);
                    if (string.IsNullOrEmpty(newSheetNo))
                    {
                        MsgBox.ShowError("单号获取失败！");
                        return;
                    }
                    GCommonBll.SetEntityFieldValue(model, "sheet_no", newSheetNo);

                    modelList = GetDetailEntityData(model);
                    _baseSheetBll.InsertSheet(model, modelList);

                    // Updated only after InsertSheet returns. An exception jumps to the catch with
                    // _sheetNo unchanged.
                    _sheetNo = newSheetNo;
                }
                else
                {
                    modelList = GetDetailEntityData(model);
                    _baseSheetBll.UpdateSheet(model, modelList);
                }

                //是否有来单的单据
                if (!string.IsNullOrEmpty(this._pdj_sheet) && !string.IsNullOrEmpty(this._sheetNo))
                {
                    IMPdjinBll imPdjinBLL = new IMPdjinBll();
                    imPdjinBLL.Update_t_im_pdjin(this._pdj_sheet, 1, this._sheetNo);
                    //清空变量
                    this._pdj_sheet = string.Empty;
                }

                MsgBox.Show("保存成功!");
            }
            catch (Exception exp)
            {
                // A failed save shows the exception text and returns before logging and reloading,
                // so the grid keeps its edits and _isChange stays set.
                MsgBox.ShowError("保存失败！" + exp.Message);
                return;
            }


            // _sheetState still holds the state from before the save here, because InitSheet only
            // runs afterwards, so a new sheet is logged as an addition.
            if (_sheetState == SheetState.Create)
            {
                GLogger.WriteDBLog(this.Text.ToString(), "新增单据：" + _sheetNo);
            }
            else
            {
                GLogger.WriteDBLog(this.Text.ToString(), "修改单据：" + _sheetNo);
            }

            // Reloads the saved sheet through InitSheetMaster, so the state and the grid reflect
            // the stored data, then clears the change flag.
            this.InitSheet();
            this._isChange = false;
        }

        protected override List<string> GetEditExprEditCol()
        {
            // Both lists hold the same three quantity columns.
            return new List<string>() { "c_qty", "f_qty", "m_qty" };
        }

        protected override List<string> GetEditExprCanUseCol()
        {
            return new List<string>() { "c_qty", "f_qty", "m_qty" };
        }

        protected override void BeforeImport()
        {
            // Adds nothing to the base behaviour.
            base.BeforeImport();
        }

        /// <summary>
        /// Builds one IN list from the input codes and loads their item data in a single query
        /// under the selected branch. Then each input row is merged into an existing _DtImprot row
        /// with the same item_no, added as a new row, or recorded in _DtNotImport.
        /// </summary>
        protected override void NewImportS3(DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count <= 0)
            {
                return;
            }
            string strWhereIn = GenWhereIn(dtIn);
            t_bd_item_info_select itemSelectModel = Common.GPubClass.GetItemWhereModel();
            itemSelectModel.LastWhereSql = string.Format(" AND RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0})", strWhereIn);
            this._DtPreItem = this._itemInfoBll.GetItemInfoByBas(ucSearchBranch.Value.Trim(), itemSelectModel);

            string item_no;
            decimal c_qty;
            decimal f_qty,m_qty;
            foreach (DataRow row in dtIn.Rows)
            {
                item_no = row["item_no"].ToString().Trim();
                c_qty = SIString.TryDec(row["c_qty"]);
                f_qty = SIString.TryDec(row["f_qty"]);
                // The audit count is read from the input column "qty", while the other two counts
                // use columns named like the grid.
                m_qty = SIString.TryDec(row["qty"]);
                if (_transNo.Equals(SheetTransNo.YP))
                {
                    DataRow[] existrows;
                    // A repeated item_no adds its quantities to the row already imported. For
                    // example, two input rows with c_qty 2 and 3 end up as one row with c_qty 5.
                    if ((_DtImprot.Columns.Contains("m_qty")) && (existrows = _DtImprot.Select(string.Format("item_no='{0}'", item_no))).Length > 0)
                    {
                        existrows[0]["c_qty"] = SIString.TryDec(existrows[0]["c_qty"]) + c_qty;
                        existrows[0]["f_qty"] = SIString.TryDec(existrows[0]["f_qty"]) + f_qty;
                        existrows[0]["m_qty"] = SIString.TryDec(existrows[0]["m_qty"]) + m_qty;
                        continue;
                    }
                }
                else
                {
                    DataRow[] existrows;

                    // For other transaction types, repeats are added into real_qty instead.
                    if ((_DtImprot.Columns.Contains("real_qty")) && (existrows = _DtImprot.Select(string.Format("item_no='{0}'", item_no))).Length > 0)
                    {
                        existrows[0]["real_qty"] = SIString.TryDec(existrows[0]["real_qty"]) + m_qty;
                        continue;
                    }
                }


                // Matches against the preloaded _DtPreItem rather than querying once per row. The
                // new row's differences follow the grid's rule: f_qty 10 and c_qty 12 give
                // f_difference -2.
                DataRow[] rows = _DtPreItem.Select(string.Format("item_no='{0}'", item_no));
                if (rows != null && rows.Length > 0)
                {
                    DataRow newrow = _DtImprot.NewRow();
                    newrow["item_no"] = rows[0]["item_no"];
                    newrow["item_subno"] = rows[0]["item_subno"];
                    newrow["item_name"] = rows[0]["item_name"];
                    newrow["unit_no"] = rows[0]["unit_no"];
                    newrow["item_size"] = rows[0]["item_size"];
                    newrow["item_subno"] = rows[0]["item_subno"];
                    newrow["c_qty"] = c_qty;
                    newrow["f_qty"] = f_qty;
                    newrow["m_qty"] = m_qty;
                    newrow["f_difference"] = f_qty-c_qty;
                    newrow["m_difference"] = m_qty- f_qty;
                    _DtImprot.Rows.Add(newrow);
                }
                else
                {
                    // The object array fills _DtNotImport's columns in order: the item code first,
                    // then the reason.
                    _DtNotImport.Rows.Add(new object[] { item_no, "商品不存在或为淘汰商品！" });
                    continue;
                }
            }
        }

        protected override void tlMain_Print(object sender, EventArgs e)
        {
            this._printInitData.DgvCols = dgvDetail.ListColumn;
            this._printInitData.PrintReportFileName = "";
            this._printInitData.PrintSheetType = PrintSheetTypeEnum.SheetYP;
            Dictionary<string, object> paramterValues = new Dictionary<string, object>();

            // The report receives the whole detail table, including any blank entry row still in
            // it.
            paramterValues.Add("ItemTable", this.dgvDetail.DtSource);
            paramterValues.Add("sheet_no", this.txtSheetNo.Value);
            paramterValues.Add("branch_name", this.ucSearchBranch.ObjName);
            paramterValues.Add("memo", txtMemo.Text);
            paramterValues.Add("print_title", "预盘单");
            paramterValues.Add("operatorName", uctvOperId.Value);
            // Falls back to the current time when the displayed date text cannot be parsed, then
            // formats it as yyyy-MM-dd HH:mm:ss.
            paramterValues.Add("oper_date", SIString.TryDateTime(uctvOperDate.Value, DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"));
            // Only the Save state prints the first status label. Create and Approve both print the
            // second one.
            paramterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");

            this._printInitData.ParamterValues = paramterValues;

            PrintSheet2.PrintSheet(this._printInitData);
        }


    }
}
