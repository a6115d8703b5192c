/*
 * Shows and edits a stock-count discrepancy sheet: each detail row pairs a system stock quantity
 * with a counted quantity, and the form records which rows should change stock and why. The
 * constructor wires the sheet type, domain model and check BLL into the inherited sheet fields,
 * and InitSheetMaster loads the header record, sets the sheet state and binds the detail table.
 * Grid edits keep balance_qty equal to check_qty minus stock_qty, and the process_status checkbox
 * column marks rows to act on. On save, DetailDataValiad requires at least one marked row in Add
 * or Modify state, and GetMasterEntityData and GetDetailEntityData turn the header controls and
 * grid rows into t_im_check_init and t_im_check_sum entities.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.UControls;

using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.FOOD.Base;
namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 盘点差异处理单
    /// </summary>
    public class FrmSheetPD : FrmSheet
    {
        /// <summary>
        /// Container for designer components; Dispose releases it when the form is disposed with
        /// disposing set to true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The same instance is the inherited _baseSheetBll (set in the constructor) and is also
        /// called directly for GetEntity and GetInitCheckNo, so both paths share one object.
        /// </summary>
        private EVMETOR.FOOD.BLL.IMCheckInitBll _checkInitBll = new EVMETOR.FOOD.BLL.IMCheckInitBll();
        private EVMETOR.FOOD.BLL.BDItemInfoBll _itemInfoBll = new EVMETOR.FOOD.BLL.BDItemInfoBll();
        /// <summary>
        /// Supplies the reason-code table for the last detail column, read with the code "PD".
        /// </summary>
        private BDBaseCodeBll _baseInfoBLL = new BDBaseCodeBll();

        /// <summary>
        /// 系统参数
        /// </summary>
        private Dictionary<string, string> _dicSys = new Dictionary<string, string>();

        /// <summary>
        /// 单据编码构造方法
        /// </summary>
        public FrmSheetPD()
        {
            // _domainModel starts as an empty t_im_check_sum; InitSheetMaster replaces it with the
            // loaded t_im_check_init, which GetMasterEntityData casts back in every state other
            // than Add.
            _transNo = SheetTransNo.PD;
            _domainModel = new t_im_check_sum();
            _baseSheetBll = _checkInitBll;
            InitializeComponent();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the BLL and model are wired, then stores
        /// the sheet number that InitSheetMaster passes to GetEntity.
        /// </summary>
        public FrmSheetPD(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        /// <summary>
        /// 设置明细账目列
        /// </summary>
        protected override List<object> SetDetailSheetColumns()
        {

            // The reason table feeds the code_id combo column; the selected code_id is later
            // written into each detail entity's memo field.
            DataTable tdReason = _baseInfoBLL.GetData("PD");
            // Each derived amount column carries an expression string naming the product of a
            // quantity and a price, e.g. "check_qty * in_price" for check_qty 5 and in_price 2.00
            // describes 10.00; cost-price columns use PriceGrantType.Diy and sale-price columns
            // NormalSalePrice.
            return new List<object>
                {
                    new DataColumnParm("process_status", "修改库存", 30, ColumnControl.CheckBox, null, true),//修改库存
                    new DataColumnParm("branch_no", "仓库", 30, false),
                    new DataColumnParm("branch_name", "仓库名称", 60, false),
                    new DataColumnParm("item_clsno","类别", 100,false,false),
                    new DataColumnParm("item_clsname", "类别名称", 100, false, false),
                    new DataColumnParm("item_brand","品牌", 100,false,false),
                    new DataColumnParm("item_brandname", "品牌名称", 60, false, false),
                    new DataColumnParm("item_no", "货号", 100, AlignmentMethod.Center, false, default(GlobalFormatType), default(PriceGrantType), true, true, false),
                    new DataColumnParm("item_subno", "自编码", 80, AlignmentMethod.Center, true),
                    new DataColumnParm("item_name", "品名", 150, AlignmentMethod.Center, true, false),
                    new DataColumnParm("unit_no", "单位", 150, false, true),
                    new DataColumnParm("stock_qty", "系统库存", 40, AlignmentMethod.Right, false, GlobalFormatType.Quantity, default(PriceGrantType), true, true, true),
                    new DataColumnParm("check_qty","实际盘点数量", 80, AlignmentMethod.Right, false, GlobalFormatType.Quantity, default(PriceGrantType), true, true, true),
                    new DataColumnParm("balance_qty", "盈亏数量", 120, AlignmentMethod.Right, true, GlobalFormatType.Money, default(PriceGrantType), true, true, true),
                    new DataColumnParm("in_price", "加权成本价", 100, AlignmentMethod.Right, false, GlobalFormatType.Money, PriceGrantType.Diy, true, true, false),
                    new DataColumnParm("in_check_amt", "盘点金额(成本价)", 120, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.Diy, true, true, true, "check_qty * in_price", false),
                    new DataColumnParm("in_balance_amt", "盈亏金额(成本价)", 120, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.Diy, true, true, true, "balance_qty * in_price", false),
                    new DataColumnParm("in_stock_amt", "原库存金额(成本价)", 120, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.Diy, true, true, true, "stock_qty * in_price", false),
                    new DataColumnParm("sale_price", "售价", 120, AlignmentMethod.Right, false, GlobalFormatType.Money, PriceGrantType.NormalSalePrice, false, true, false),
                    new DataColumnParm("sale_check_amt", "盘点金额(售价)", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.NormalSalePrice, false, true, true, "check_qty * sale_price", false),
                    new DataColumnParm("sale_balance_amt", "盈亏金额(售价)", 120, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.NormalSalePrice, false, true, true, "balance_qty * sale_price"),
                    new DataColumnParm("sale_stock_amt", "原库存金额(售价)", 120, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.NormalSalePrice, false, true, true, "stock_qty * sale_price"),
                    new DataColumnParm("code_id", "差异原因", 100, ColumnControl.ComboBox, tdReason),
                };
        }

        /// <summary>
        /// 初始化单据：增加、修改、审核状态
        /// </summary>
        protected override void InitSheetMaster()
        {
            // A null result for _sheetNo means no stored record, which selects Add state;
            // otherwise the record decides between Modify and Approved.
            t_im_check_init model = _checkInitBll.GetEntity(_sheetNo) as t_im_check_init;
            if (model == null)
            {
                _sheetState = SheetState.Add;
                ucSCSheetNo.Focus();
            }
            else
            {
                _sheetNo = model.sheet_no;
                // Only an approve_flag of exactly "1" counts as approved; any other value,
                // including null, leaves the sheet editable in Modify state.
                _sheetState = model.approve_flag == "1" ? SheetState.Approved : SheetState.Modify;
                _domainModel = model;
                ucSCSheetNo.Focus();
            }
            // Approved sheets get a read-only, full-row grid; Modify sheets get an editable,
            // cell-select grid; Add leaves the grid settings as they were.
            switch (_sheetState)
            {
                case SheetState.Add:
                    // In Add state model is still null here, so a fresh entity with the current
                    // branch is created; the header assignments below dereference model and would
                    // otherwise throw.
                    model = new t_im_check_init();
                    model.branch_no = GVar.BranchNo;
                    break;
                case SheetState.Modify:
                    //设置cell编辑
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    break;
                case SheetState.Approved:
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    break;
            }
            // The add and delete detail buttons are relabelled "select all" and "select none";
            // their overridden handlers set process_status to "1" or "0" on every row.
            tlDetailList.Items["detail_add"].Text = "全选";
            tlDetailList.Items["detail_del"].Text = "全不选";
            //主数据设置
            this.tlMain.Items["tliNew"].Visible = false;
            this.tlDetailList.Items["detail_additem"].Visible = false;


            // Runs after the toolbar items above are hidden and relabelled, and before the header
            // controls are filled.
            SetSheetControlsState();
            // Null sheet_no or branch_no become empty strings so that sheet_no.Trim() when loading
            // detail rows cannot throw on a new record.
            if (string.IsNullOrEmpty(model.sheet_no))
            {
                model.sheet_no = string.Empty;
            }
            if (string.IsNullOrEmpty(model.branch_no))
            {
                model.branch_no = string.Empty;
            }
            // oper_range is parsed as an index into the four combo entries: 0 whole-store, 1
            // single item, 2 category, 3 brand count.
            ucOperRange.SelectedIndex = SIString.TryInt(model.oper_range);
            //盘点类别品牌
            ucSearchCLsBrand.TextObj.Text = SIString.TryStr(model.check_cls);
            ucSCSheetNo.Value = model.sheet_no;
            ucSearchBranch.RealValue = model.branch_no;
            txtMemo.Text = model.memo;
            uctvOperId.Value = model.oper_id;
            uctvOperDate.Value = model.oper_date.ToString();
            uctvApperId.Value = model.confirm_man;
            uctvApperDate.Value = model.work_date.ToString();

            // Detail rows are fetched by the trimmed sheet number; in Add state that number is
            // empty.
            dgvDetail.DtSource = _baseSheetBll.GetDataBySheetNo(model.sheet_no.Trim());
            dgvDetail.DataBind();
            // Must follow DataBind, because SetCellColor reads and styles the grid's bound rows.
            SetCellColor();
            // Removing the handler before adding it keeps exactly one subscription when
            // InitSheetMaster runs more than once.
            this.ucSCSheetNo.SelectRetBack -= new UCSearchCode.ControlClick(ucSCSheetNo_SelectRetBack);
            this.ucSCSheetNo.SelectRetBack += new UCSearchCode.ControlClick(ucSCSheetNo_SelectRetBack);
            
        }


        public override void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row events carry a negative row index and are ignored.
            if (e.RowIndex < 0)
                return;

            DataGridViewColumn dgvCol = dgvDetail.Columns[e.ColumnIndex];

            // The row is taken from the bound table's DefaultView at the grid row index, so the
            // grid order and the view order must match.
            DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            _Msg = string.Empty;
            // If the header data fails validation, the cell gets back the value held in
            // _backUpData and nothing is recalculated.
            if (!MasterDataValiad())
            {
                this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = _backUpData;
                return;
            }

            _isChange = true;
            // Only a check_qty edit recalculates the balance, e.g. check_qty 8 against stock_qty
            // 10 stores balance_qty -2; the footer totals are then refreshed from the view.
            if (dgvCol.Name == "check_qty")
            {
                drv["balance_qty"] = SIString.TryDec(drv["check_qty"].ToString()) - SIString.TryDec(drv["stock_qty"].ToString());
            }
            this.dgvDetail.FooterDataRefresh(dgvDetail.DtSource.DefaultView);
            dgvDetail.Refresh();
        }

        protected override void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Approved sheets and header clicks leave the checkbox untouched.
            if (_sheetState == SheetState.Approved)
                return;
            if (dgvDetail.CurrentCell == null)
            {
                return;
            }
            if (e.RowIndex < 0)
                return;

            // Toggles process_status: "1" becomes "0", and any other value, including empty or
            // null, becomes "1".
            if (e.ColumnIndex == dgvDetail.Columns["process_status"].Index)
            {
                string OldVal = SIString.TryStr(dgvDetail.DtSource.DefaultView[e.RowIndex]["process_status"]);
                if (OldVal == "1")
                {
                    dgvDetail.DtSource.DefaultView[e.RowIndex]["process_status"] = "0";
                }
                else
                {
                    dgvDetail.DtSource.DefaultView[e.RowIndex]["process_status"] = "1";
                }
            }

        }


        /// <summary>
        /// 盘点批号帮助
        /// </summary>
        private void ucSCSheetNo_SelectRetBack(object sender, EventArgs e)
        {
            // An empty sheet number or a lookup with no rows leaves the header fields unchanged;
            // otherwise the first returned row fills range, category/brand, branch and memo.
            if (string.IsNullOrEmpty(ucSCSheetNo.Value))
                return;
            DataTable model = _checkInitBll.GetInitCheckNo(ucSCSheetNo.Value);
            if (model.Rows.Count == 0)
                return;
            ucOperRange.SelectedIndex = SIString.TryInt(model.Rows[0]["oper_range"].ToString().Trim());
            ucSearchCLsBrand.Value = model.Rows[0]["check_cls"].ToString().Trim();
            ucSearchBranch.Value = model.Rows[0]["branch_no"].ToString().Trim();
            txtMemo.Text = model.Rows[0]["memo"].ToString().Trim();

        }

        /// <summary>
        /// 明细账目数据验证(必填等)
        /// </summary>
        protected override bool DetailDataValiad()
        {
            // Counts rows whose trimmed process_status is exactly "1"; only Add and Modify states
            // are checked, so other states always pass.
            int count = 0;
            if (_sheetState == SheetState.Modify || _sheetState == SheetState.Add)
            {
                string processStatus = string.Empty;
                for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
                {
                    processStatus = dgvDetail.DtSource.Rows[i]["process_status"].ToString().Trim();
                    if (!string.IsNullOrEmpty(processStatus))
                    {
                        if (processStatus == "1")
                        {
                            count++;
                        }
                    }
                }
                if (count <= 0)
                {
                    MsgBox.Show("请至少选择一笔商品盘点审核！");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 组合实体数据：主数据
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            // EndEdit commits any open cell edit before values are read, and AcceptChanges then
            // marks every row in the table as unchanged.
            this.dgvDetail.EndEdit();
            this.dgvDetail.DtSource.AcceptChanges();
            t_im_check_init entity;
            // Add builds a new entity; any other state updates the entity InitSheetMaster loaded
            // into _domainModel.
            if (_sheetState == SheetState.Add)
            {
                entity = new t_im_check_init();
            }
            else
            {
                entity = (t_im_check_init)_domainModel;
            }
            entity.branch_no = ucSearchBranch.Value.Trim();
            entity.sheet_no = ucSCSheetNo.Value.Trim();
            // An existing approve_flag is kept; only a missing one defaults to "0".
            if (string.IsNullOrEmpty(entity.approve_flag))
            {
                entity.approve_flag = "0";
            }
            // Operator and operator date are overwritten with the current user and time on every
            // call.
            entity.oper_id = GOper.OperId;
            entity.oper_date = DateTime.Now;
            entity.memo = txtMemo.Text.Trim();
            return entity;
        }
        /// <summary>
        /// 组合实体数据：明细数据
        /// </summary>
        /// <param name="masterEntity">主数据实体</param>
        protected override List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            // Builds one t_im_check_sum per table row with a non-empty item_no, in table order;
            // numeric cells go through TryDec and the chosen reason code is stored as memo.
            t_im_check_init checkInit = (t_im_check_init)masterEntity;
            List<IEntity> entityDetailList = new List<IEntity>();
            for (int i = 0; i < dgvDetail.DtSource.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    t_im_check_sum checkSum = new t_im_check_sum
                    {
                        sheet_no = checkInit.sheet_no,
                        flow_id = SIString.TryDec(dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                        item_no = dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                        branch_no = dgvDetail.DtSource.Rows[i]["branch_no"].ToString(),
                        in_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["in_price"].ToString()),
                        sale_price = SIString.TryDec(dgvDetail.DtSource.Rows[i]["sale_price"].ToString()),
                        stock_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["stock_qty"].ToString()),
                        check_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["check_qty"].ToString()),
                        balance_qty = SIString.TryDec(dgvDetail.DtSource.Rows[i]["balance_qty"].ToString()),
                        process_status = SIString.TryStr(dgvDetail.DtSource.Rows[i]["process_status"]),
                        memo = dgvDetail.DtSource.Rows[i]["code_id"].ToString()
                    };
                    entityDetailList.Add(checkSum);
                }
            }

            return entityDetailList;
        }

        /// <summary>
        /// 响应添加商品后事件:获取选择列的值
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection adds nothing and does not mark the sheet changed.
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }

            // Walks the selection from last to first, appending each row at the end of the table,
            // so the last selected item lands first; the picker's "price" cell fills in_price.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                DataRow myRow = dgvDetail.DtSource.NewRow();
                myRow["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString();
                myRow["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();
                myRow["item_rem"] = e.DataGridViewRows[i].Cells["item_rem"].Value.ToString();
                myRow["unit_no"] = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                myRow["item_subno"] = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                myRow["item_clsname"] = e.DataGridViewRows[i].Cells["item_clsname"].Value.ToString();
                myRow["sale_price"] = e.DataGridViewRows[i].Cells["sale_price"].Value.ToString();
                myRow["in_price"] = e.DataGridViewRows[i].Cells["price"].Value.ToString();
                myRow["stock_qty"] = e.DataGridViewRows[i].Cells["stock_qty"].Value.ToString();
                myRow["check_qty"] = e.DataGridViewRows[i].Cells["check_qty"].Value.ToString();
                myRow["balance_qty"] = e.DataGridViewRows[i].Cells["balance_qty"].Value.ToString();
                this._isChange = true;
                dgvDetail.DtSource.Rows.Add(myRow);
            }
            // Rebinds once after all rows are added so the grid shows them.
            dgvDetail.DataBind();
        }

        /// <summary>
        /// 打印按钮事件
        /// </summary>
        protected override void tlMain_Print(object sender, EventArgs e)
        {
            // Collects header values as named report parameters together with the grid's column
            // list.
            _printInitData.PrintSheetType = PrintSheetTypeEnum.FrmSheetPD;
            _printInitData.PrintReportName = "盘点差异处理单";
            _printInitData.DgvCols = dgvDetail.ListColumn;
            _printInitData.ParamterValues = new Dictionary<string, object>();
            _printInitData.ParamterValues.Add("sheet_no", ucSCSheetNo.Value);
            _printInitData.ParamterValues.Add("oper_date", uctvOperDate.Value);
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            _printInitData.ParamterValues.Add("memo", txtMemo.Text);
            // The status reads "saved" only in Save state; every other state prints as "approved".
            _printInitData.ParamterValues.Add("sheet_status", _sheetState == SheetState.Save ? "已保存" : "已审核");
            _printInitData.ParamterValues.Add("oper_range", ucOperRange.Text);
            _printInitData.ParamterValues.Add("check_cls", ucSearchCLsBrand.TextObj.Text);
            _printInitData.ParamterValues.Add("work_date", uctvApperDate.Value);
            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", GOper.OperId, GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", ucSearchBranch.Value, ucSearchBranch.ObjName));
            // Each operator id is looked up for display: a found operator prints as "id name", a
            // null result falls back to the raw id.
            OperatorBll _operBll = new OperatorBll();
            t_sys_operator _o = new t_sys_operator();
            _o = _operBll.GetOperatorInfo(uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName", _o == null ? uctvOperId.Value : string.Format("{0} {1}", _o.oper_id, _o.oper_name));
            _o = _operBll.GetOperatorInfo(uctvApperId.Value);
            _printInitData.ParamterValues.Add("confirm_man", _o == null ? uctvApperId.Value : string.Format("{0} {1}", _o.oper_id, _o.oper_name));
            PrintSheet2.PrintSheet(_printInitData);
        }
        /// <summary>
        /// Select-all handler: sets process_status "1" on every grid row and flags the sheet as
        /// changed only when there is at least one row.
        /// </summary>
        protected override void tlDetailList_AddNewRow(object sender, EventArgs e)
        {
            txtMemo.Focus();
            if (this.dgvDetail.Rows.Count > 0)
            {
                for (int i = 0; i < this.dgvDetail.Rows.Count; i++)
                {
                    this.dgvDetail.Rows[i].Cells["process_status"].Value = "1";
                }
                this._isChange = true;
            }
        }
        /// <summary>
        /// Select-none handler: sets process_status "0" on every grid row and flags a change only
        /// when rows exist.
        /// </summary>
        protected override void tlDetailList_DelRow(object sender, EventArgs e)
        {
            txtMemo.Focus();
            if (this.dgvDetail.Rows.Count > 0)
            {
                for (int i = 0; i < this.dgvDetail.Rows.Count; i++)
                {
                    this.dgvDetail.Rows[i].Cells["process_status"].Value = "0";
                }
                this._isChange = true;
            }
        }
        /// <summary>
        ///单据控件状态设置，权限控制 
        /// </summary>
        protected override void SetSheetControlsState()
        {
            // The base settings are applied first, then POS print, scan, copy and import are
            // hidden and export is shown.
            base.SetSheetControlsState();
            this.tlMain.Items["tliPosPrint"].Visible = false; // POS 打印
            this.tlDetailList.Items["detail_scan"].Visible = false; //扫描商品
            this.tlDetailList.Items["detail_copy"].Visible = false;//拷贝
            this.tlDetailList.Items["detail_getin"].Visible = false; //导入
            this.tlDetailList.Items["detail_getout"].Visible = true; //导出
            //权限  修改，删除，审核，打印，设置
            if (!MenuModel.GrantEdit)
                this.tlMain.Items["tliSave"].Enabled = false;
            if (!MenuModel.GrantDelete)
                this.tlMain.Items["tliDel"].Enabled = false;
            if (!MenuModel.GrantApprove)
                this.tlMain.Items["tliApprove"].Enabled = false;
            if (!MenuModel.GrantPrint)
                this.tlMain.Items["tliPrint"].Enabled = false;
            if (!MenuModel.GrantSetting)
                this.tlDetailList.Items["detail_setting"].Enabled = false;

        }
        /// <summary>
        /// 盈亏数据颜色差异性
        /// </summary>
        private void SetCellColor()
        {
            // Colours each balance cell by comparing counted to system stock: stock 10 and check
            // 12 gives blue, check 7 gives red, check 10 gives black.
            foreach (DataGridViewRow row in this.dgvDetail.Rows)
            { 
                //设置渲染条件
                decimal stock_qty, check_qty;
                stock_qty = SIString.TryDec(row.Cells["stock_qty"].Value.ToString());
                check_qty = SIString.TryDec(row.Cells["check_qty"].Value.ToString());
                if (check_qty > stock_qty)
                {
                    row.Cells["balance_qty"].Style.ForeColor = Color.Blue;
                }
                else if (check_qty < stock_qty)
                {
                    row.Cells["balance_qty"].Style.ForeColor = Color.Red;
                }
                else
                {
                    row.Cells["balance_qty"].Style.ForeColor = Color.Black;
                }
            }
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose; the base class then
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucSCSheetNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucOperRange = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucSearchBranch = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvApperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvApperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucSearchCLsBrand = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucSearchCLsBrand);
            this.pnlMasterInfo.Controls.Add(this.uctvApperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvApperId);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.labelEx2);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.ucSearchBranch);
            this.pnlMasterInfo.Controls.Add(this.labelEx1);
            this.pnlMasterInfo.Controls.Add(this.ucOperRange);
            this.pnlMasterInfo.Controls.Add(this.ucSCSheetNo);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSCSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOperRange, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSearchBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvApperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvApperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSearchCLsBrand, 0);
            // 
            // ucSCSheetNo
            // 
            this.ucSCSheetNo.BackValue = null;
            this.ucSCSheetNo.CtlWidth = 170;
            this.ucSCSheetNo.Enabled = false;
            this.ucSCSheetNo.isButtonEnable = true;
            this.ucSCSheetNo.isEnable = true;
            this.ucSCSheetNo.Location = new System.Drawing.Point(16, 34);
            this.ucSCSheetNo.MuteChoose = false;
            this.ucSCSheetNo.Name = "ucSCSheetNo";
            this.ucSCSheetNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.t_im_check_init;
            this.ucSCSheetNo.Size = new System.Drawing.Size(270, 23);
            this.ucSCSheetNo.TabIndex = 1;
            this.ucSCSheetNo.Title = "盘点批号:";
            this.ucSCSheetNo.TitleIsVisble = true;
            this.ucSCSheetNo.Value = "";
            // 
            // ucOperRange
            // 
            this.ucOperRange.Enabled = false;
            this.ucOperRange.FormattingEnabled = true;
            this.ucOperRange.Items.AddRange(new object[] {
            "全场盘点",
            "单品盘点",
            "类别盘点",
            "品牌盘点"});
            this.ucOperRange.Location = new System.Drawing.Point(366, 34);
            this.ucOperRange.Name = "ucOperRange";
            this.ucOperRange.Size = new System.Drawing.Size(170, 20);
            this.ucOperRange.TabIndex = 2;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(306, 38);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 3;
            this.labelEx1.Text = "盘点范围:";
            this.labelEx1.UserProperty = "";
            // 
            // ucSearchBranch
            // 
            this.ucSearchBranch.Ctl1Width = 50;
            this.ucSearchBranch.Ctl2Width = 115;
            this.ucSearchBranch.isButtonEnable = false;
            this.ucSearchBranch.isEnable = false;
            this.ucSearchBranch.IsValidate = false;
            this.ucSearchBranch.Location = new System.Drawing.Point(18, 69);
            this.ucSearchBranch.Name = "ucSearchBranch";
            this.ucSearchBranch.ObjName = "";
            this.ucSearchBranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucSearchBranch.Size = new System.Drawing.Size(270, 23);
            this.ucSearchBranch.TabIndex = 4;
            this.ucSearchBranch.Title = "分店仓库:";
            this.ucSearchBranch.Value = "";
            // 
            // txtMemo
            // 
            this.txtMemo.ByteCount = 40;
            this.txtMemo.Enabled = false;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(81, 105);
            this.txtMemo.MaxLength = 20;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(455, 21);
            this.txtMemo.TabIndex = 6;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(20, 110);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 7;
            this.labelEx2.Text = "备    注:";
            this.labelEx2.UserProperty = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 125;
            this.uctvOperId.Enabled = false;
            this.uctvOperId.isReadOnly = false;
            this.uctvOperId.Location = new System.Drawing.Point(551, 26);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(194, 22);
            this.uctvOperId.TabIndex = 8;
            this.uctvOperId.TextType = 5;
            this.uctvOperId.Title = "操 作 员:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 125;
            this.uctvOperDate.Enabled = false;
            this.uctvOperDate.isReadOnly = false;
            this.uctvOperDate.Location = new System.Drawing.Point(551, 53);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(194, 22);
            this.uctvOperDate.TabIndex = 9;
            this.uctvOperDate.TextType = 5;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvApperId
            // 
            this.uctvApperId.ByteCount = 20000;
            this.uctvApperId.CtlWidth = 125;
            this.uctvApperId.Enabled = false;
            this.uctvApperId.isReadOnly = false;
            this.uctvApperId.Location = new System.Drawing.Point(551, 80);
            this.uctvApperId.Name = "uctvApperId";
            this.uctvApperId.PasswordChar = '\0';
            this.uctvApperId.Size = new System.Drawing.Size(194, 22);
            this.uctvApperId.TabIndex = 10;
            this.uctvApperId.TextType = 5;
            this.uctvApperId.Title = "审 核 员:";
            this.uctvApperId.txtEnabled = true;
            this.uctvApperId.Value = "";
            // 
            // uctvApperDate
            // 
            this.uctvApperDate.ByteCount = 20000;
            this.uctvApperDate.CtlWidth = 125;
            this.uctvApperDate.Enabled = false;
            this.uctvApperDate.isReadOnly = false;
            this.uctvApperDate.Location = new System.Drawing.Point(551, 107);
            this.uctvApperDate.Name = "uctvApperDate";
            this.uctvApperDate.PasswordChar = '\0';
            this.uctvApperDate.Size = new System.Drawing.Size(195, 22);
            this.uctvApperDate.TabIndex = 11;
            this.uctvApperDate.TextType = 5;
            this.uctvApperDate.Title = "审核日期:";
            this.uctvApperDate.txtEnabled = true;
            this.uctvApperDate.Value = "";
            // 
            // ucSearchCLsBrand
            // 
            this.ucSearchCLsBrand.ByteCount = 20000;
            this.ucSearchCLsBrand.CtlWidth = 170;
            this.ucSearchCLsBrand.isReadOnly = true;
            this.ucSearchCLsBrand.Location = new System.Drawing.Point(301, 70);
            this.ucSearchCLsBrand.Name = "ucSearchCLsBrand";
            this.ucSearchCLsBrand.PasswordChar = '\0';
            this.ucSearchCLsBrand.Size = new System.Drawing.Size(235, 22);
            this.ucSearchCLsBrand.TabIndex = 12;
            this.ucSearchCLsBrand.Title = "类别品牌:";
            this.ucSearchCLsBrand.txtEnabled = true;
            this.ucSearchCLsBrand.Value = "";
            // 
            // FrmSheetPD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetPD";
            this.Text = "盘点差异处理";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Header controls created in InitializeComponent and filled by InitSheetMaster and the
        /// sheet-number callback.
        /// </summary>
        private UCSearchCode ucSCSheetNo;
        private LabelEx labelEx1;
        private ComboBoxEx ucOperRange;
        private UCSearchCodeName ucSearchBranch;
        private LabelEx labelEx2;
        private TextBoxEx txtMemo;
        private UCTextView uctvApperDate;
        private UCTextView uctvApperId;
        private UCTextView uctvOperDate;
        private UCTextView uctvOperId;
        private UCTextView ucSearchCLsBrand;
    }
}
