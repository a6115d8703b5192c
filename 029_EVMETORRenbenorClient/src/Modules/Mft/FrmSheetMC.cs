/*
 * Drives a manufacturing sheet form built on FrmSheet. The constructor sets the transaction
 * number, adds popup column mappings to the pickers and hooks their change handlers. Picking an
 * item fills its name, quantity and price, and when bIsChangedItem is set it calls GetDetailYLMC.
 * Picking the BOM branch writes its number into every detail row and into _sheetData. Before
 * saving, MasterDataValiad copies the control values into _sheetData and checks them. For a new
 * sheet, the BOM branch defaults to a system parameter that is cached in GParam.DefaultRawBranch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.Client.Filter;
using EVMETOR.Renbenor.ExControls.ComplexCombox;
using TargetChangingEventArgs = EVMETOR.Win.Controls.ComplexCombox.TargetChangingEventArgs;
using TargetChangingHandler = EVMETOR.Win.Controls.ComplexCombox.TargetChangingHandler;
using QueryDataHandler = EVMETOR.Win.Controls.ComplexCombox.QueryDataHandler;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    /// <summary>
    /// Sheet单据加工界面
    /// </summary>
    [ModelBind(typeof(t_ms_sheet_master))]
    public partial class FrmSheetMC : FrmSheet
    {
        public FrmSheetMC()
        {
            _transNo = SheetTransNo.MC;
            InitializeComponent();

            txtItemQty.TextFormat = GVar.NumberFormat;
            txtItemPrice.TextFormat = GVar.PriceFormat;
            // Each Mapping entry pairs a popup column caption with the property of the listed
            // object that the column shows.
            cbxOrderMan.Mapping.Add("编码", "oper_id");
            cbxOrderMan.Mapping.Add("名称", "oper_name");

            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");

            cbxBomBranch.Mapping.Add("编码", "branch_no");
            cbxBomBranch.Mapping.Add("名称", "branch_name");
            cbxBomBranch.Mapping.Add("地址", "address");

            
            cbxItemNo.Mapping.Add("货号", "item_no");
            cbxItemNo.Mapping.Add("自编码", "item_subno");
            cbxItemNo.Mapping.Add("名称", "item_name");

            //绑定base相关动作
            cbxBranch.TargetChanging += new TargetChangingHandler(cbxBranch_TargetChanging);
            // These handlers keep the read-only name boxes and the shared sheet state in step with
            // the pickers.
            cbxItemNo.TargetChanging += new TargetChangingHandler(cbxItemNo_TargetChanging);
            cbxBomBranch.TargetChanging += new TargetChangingHandler(cbxBomBranch_TargetChanging);
            cbxItemNo.OnQueryData += new QueryDataHandler(cbxItemNo_OnQueryData);
            lblAppr.Location = new System.Drawing.Point(600, 10);
        }

        /// <summary>
        /// 控制货号的弹出列表（排除明细中已有的商品）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void cbxItemNo_OnQueryData(object sender, EventArgs args)
        {
            ComplexCombox combox = sender as ComplexCombox;
            if (combox == null) return;
            // Starts from the filter's matches for the trimmed text typed in the box.
            IList itemList = combox.Filter.FilterData(combox.Text.Trim());
            if (dgvDetail.Rows.Count > 0)
            {
                // Both sides are trimmed before comparing, so a grid row holding "001 " still
                // hides item "001". Rows with a null item_no are skipped.
                string[] exceptItemNo = dgvDetail.Rows.OfType<DataGridViewRow>()
                        .Where(r => r.Cells["item_no"].Value != null)
                        .Select(r => r.Cells["item_no"].Value.ToString().Trim()).ToArray<string>();
                itemList = itemList.OfType<t_bd_item_info>()
                    .Where(item => !exceptItemNo.Contains(item.item_no.Trim())).ToList();
            }
            // OfType keeps only t_bd_item_info entries, and this happens whether or not any rows
            // were excluded above.
            combox.DataSource=itemList.OfType<t_bd_item_info>().ToList();
        }

        public FrmSheetMC(string sheetNo)
            : this()
        {
            // _sheetNo is assigned after this() has run, so the constructor body above always sees
            // it unset; InitSheetMaster and the Load handler are the places that check it.
            _sheetNo = sheetNo;
        }

        void cbxItemNo_TargetChanging(object sender, TargetChangingEventArgs args)
        {
            t_bd_item_info item = args.Target as t_bd_item_info;
            if(item==null)
            {
                // Clearing the item blanks the price and name and resets the quantity to 1.
                txtItemPrice.Text = txtItemName.Text = string.Empty;
                txtItemQty.Value = 1.ToString(GVar.NumberFormat);
            }
            else
            {
                // Any item type other than SEMI or NORMAL cancels the change and returns before
                // any field is touched.
                if (item.ItemType != ItemType.SEMI && item.ItemType!= ItemType.NORMAL)
                {
                    args.Cancel = true;
                    MessageBox.Show("加工商品只能录入半成品、成品");
                    return;
                }
                // Quantity and price are filled only when empty, so values the user typed survive
                // picking a different item.
                if(string.IsNullOrEmpty(txtItemQty.Text))
                {
                     txtItemQty.Text = 1.ToString(GVar.NumberFormat);
                }
                if(string.IsNullOrEmpty(txtItemPrice.Text))
                {
                    txtItemPrice.Text = item.price.ToString(GVar.PriceFormat);
                }
                if(bIsChangedItem)
                {
                    GetDetailYLMC(item);
                }
                txtItemName.Text = item.item_name;
            }
        }

        void cbxBranch_TargetChanging(object sender, TargetChangingEventArgs args)
        {
            t_bd_branch_info branch = args.Target as t_bd_branch_info;
            if(branch==null)
            {
                txtBranchName.Text = string.Empty;
            }
            else
            {
                txtBranchName.Text = branch.branch_name;
                // _currentStockNo is updated only on a non-null pick; clearing the picker leaves
                // the previous value in place.
                _currentStockNo = branch.branch_no;
            }
        }

        void cbxBomBranch_TargetChanging(object sender, TargetChangingEventArgs args)
        {
            t_bd_branch_info branch = args.Target as t_bd_branch_info;
            if (branch == null)
            {
                txtBomBranchName.Text = string.Empty;
                RestDGVBranchNo(string.Empty);
            }
            else
            {
                // The detail rows are rewritten only when the branch name shown changes, so
                // re-picking the same branch leaves the grid alone, while Bom_branch_no is set on
                // every pick.
                if (branch.branch_name != txtBomBranchName.Text)
                {
                    txtBomBranchName.Text = branch.branch_name;
                    RestDGVBranchNo(branch.branch_no);
                }
                _sheetData.Bom_branch_no = branch.branch_no;
            }
        }
        /// <summary>
        /// 重置dgv中的branchno
        /// </summary>
        /// <param name="branchNo"></param>
        private void RestDGVBranchNo(string branchNo)
        {
            if(dgvDetail.DataSource is System.Collections.IList && dgvDetail.DataSource.GetType().IsGenericType)
            {
                // The rows are edited in place on the bound objects; ToList is used only to reach
                // ForEach. Refresh then repaints the grid so the new branch shows.
                IList<SheetDetailEditModel_ME> data = dgvDetail.DataSource as IList<SheetDetailEditModel_ME>;
                data.ToList().ForEach(detail => { detail.branch_no = branchNo; });
                dgvDetail.Refresh();
            }
        }
        /// <summary>
        /// 初始主单据信息
        /// </summary>
        protected override void InitSheetMaster()
        {
            base.InitSheetMaster();

            // Only a new sheet clears the two name boxes, which have empty BindingName and are not
            // part of the bound model.
            if (string.IsNullOrEmpty(_sheetNo))
            {
                this.txtBranchName.Value = string.Empty;
                this.txtItemName.Value = string.Empty;
            }
        }


        #region 单据验证事件
        /// <summary>
        /// 单据主信息验证
        /// </summary>
        protected override bool MasterDataValiad()
        {
            // The controls must be bound into _sheetData first, because every check below reads
            // the model rather than the controls.
            this._sheetData = this.AutoModelBinding<t_ms_sheet_master>(this._sheetData);


            if (string.IsNullOrWhiteSpace(this._sheetData.Branch_no))
            {
                MsgBox.Show("请选择仓库!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(this._sheetData.Comb_item_no))
            {
                MsgBox.Show("请选择加工商品编码!");
                return false;
            }

            string str = _sheetData.Memo;
            if (str != null)
            {
                // Each character outside 0x00-0xff becomes two characters, so a Chinese character
                // counts double. For example, "加工A" becomes "AaAaA", which has length 5.
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"[^\x00-\xff]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                str = reg.Replace(str, "Aa");
                // Any weighted length above 60 is rejected.
                if (str.Length > 60)
                {
                    MsgBox.Show("主单据备注最多不能超过30个中文字符!");
                    return false;
                }
            }

            if (_sheetData.Price != null)
            {
                // The check uses the four-decimal text: 123456789.5 gives "123456789.5000", 14
                // characters, and passes, while 1234567890.5 gives 15 and is rejected. A minus
                // sign also counts toward the length.
                if (_sheetData.Price.Value.ToString("0.0000").Length > 14)
                {
                    MsgBox.Show("主单据单价字段长度过长!");
                    return false;
                }
            }

            if (_sheetData.Com_item_qty != null)
            {
                if (_sheetData.Com_item_qty.Value.ToString("0.0000").Length > 14)
                {
                    MsgBox.Show("主单据数量字段长度过长!");
                    return false;
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// 初始化
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSheetMC_Load(object sender, EventArgs e)
        {
            // An existing sheet keeps its stored BOM branch, so the default is not applied.
            if (_sheetNo != null && _sheetNo.Length > 0)
            {
                return;
            }
          
            // The parameter is fetched only while the cached value is empty; later loads and new
            // sheets reuse it.
            if (string.IsNullOrEmpty(GParam.DefaultRawBranch))
            {
                GParam.DefaultRawBranch = GCommonBll.GetSysParm(AppInfo.BranchNo, "default_raw_branch", GVar.StockNo);
            }
            // Both the picker and the model are set, so Bom_branch_no holds the default even if
            // the user never touches the picker.
            cbxBomBranch.Value = GParam.DefaultRawBranch;
            _sheetData.Bom_branch_no = GParam.DefaultRawBranch;

        }

        protected override void tlMain_NewSheet(object sender, EventArgs e)
        {
            base.tlMain_NewSheet(sender, e);
            // Applied after the base handler runs, so each new sheet starts with the default BOM
            // branch again.
            cbxBomBranch.Value = GParam.DefaultRawBranch;
            _sheetData.Bom_branch_no = GParam.DefaultRawBranch;
        }
    }
}
