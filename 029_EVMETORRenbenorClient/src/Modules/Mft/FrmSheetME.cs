/*
 * Handles the master data of a transfer sheet bound to t_ms_sheet_master, with a source warehouse
 * and a receiving warehouse picked from combo boxes. The constructor sets the transaction type and
 * new-sheet state, builds the controls, adds the popup column mappings and attaches the two
 * warehouse TargetChanging handlers, which show the chosen branch name in the box beside each
 * combo. MasterDataValiad refreshes _sheetData through AutoModelBinding, then stops with a message
 * and false at the first missing warehouse, matching warehouses or over-long memo.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Filter;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.ExControls.ComplexCombox;
using TargetChangingEventArgs = EVMETOR.Win.Controls.ComplexCombox.TargetChangingEventArgs;
using TargetChangingHandler = EVMETOR.Win.Controls.ComplexCombox.TargetChangingHandler;
using EVMETOR.Win.Controls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    /// <summary>
    /// 原料调拨单界面
    /// </summary>
    [ModelBind(typeof(t_ms_sheet_master))]
    public partial class FrmSheetME : FrmSheet
    {
        #region   原料调拨单

        public FrmSheetME()
        {
            _transNo = SheetTransNo.ME;
            _sheetState = SheetState.新单;
            InitializeComponent();
            // These calls must follow InitializeComponent, which creates the combos and loads
            // their Mapping dictionaries from resources; before it the combo fields are still
            // null.
            cbxOrderMan.Mapping.Add("编码", "oper_id");
            cbxOrderMan.Mapping.Add("名称", "oper_name");

            cbxDept.Mapping.Add("编码", "code_id");
            cbxDept.Mapping.Add("名称", "code_name");

            cbxBranch.Mapping.Add("编码", "branch_no");
            cbxBranch.Mapping.Add("名称", "branch_name");
            cbxBranch.Mapping.Add("地址", "address");

            cbxDBranch.Mapping.Add("编码", "branch_no");
            cbxDBranch.Mapping.Add("名称", "branch_name");
            cbxDBranch.Mapping.Add("地址", "address");

            dgvDetail.FooterVisible = true;
            lblAppr.Location = new Point(600, 10);

            cbxBranch.TargetChanging +=
                new TargetChangingHandler(cbxBranch_TargetChanging);
            this.cbxDBranch.TargetChanging +=
               new TargetChangingHandler(cbxDBranch_TargetChanging);
        }

        protected override void InitSheetMaster()
        {
            base.InitSheetMaster();
            //仓库数据绑定不通过ModelBindAttribute
            if (string.IsNullOrEmpty(_sheetNo))
            {
                // txtBranchName has an empty BindingName, so it is cleared by hand here, and only
                // for a sheet with no number.
                this.txtBranchName.Value = string.Empty;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor so all setup runs first, then stores the number
        /// that InitSheetMaster checks.
        /// </summary>
        public FrmSheetME(string sheetNo)
            : this()
        {
            _sheetNo = sheetNo;
        }

        /// <summary>
        /// Runs when the source warehouse combo gets a new target; a target that is not a
        /// t_bd_branch_info counts as none.
        /// </summary>
        private void cbxBranch_TargetChanging(object sender, TargetChangingEventArgs args)
        {
            t_bd_branch_info branch = args.Target as t_bd_branch_info;
            if (branch == null)
            {
                this.txtBranchName.Text = string.Empty;
                return;
            }
            this.txtBranchName.Text = branch.branch_name;
            // Only the source warehouse updates _currentStockNo; the null branch above clears the
            // name but keeps the previous stock number.
            this._currentStockNo = branch.branch_no;
        }

        /// <summary>
        /// Same as the source handler, but it only shows the receiving branch name and leaves
        /// _currentStockNo alone.
        /// </summary>
        private void cbxDBranch_TargetChanging(object sender, TargetChangingEventArgs args)
        {
            t_bd_branch_info branch = args.Target as t_bd_branch_info;
            if (branch == null)
            {
                this.txtDBranchName.Text = string.Empty;
                return;
            }
            this.txtDBranchName.Text = branch.branch_name;
        }

        protected override bool MasterDataValiad()
        { 
            // Values are taken from the controls before any check, so the checks below see what is
            // on screen now.
            this._sheetData = this.AutoModelBinding<t_ms_sheet_master>(this._sheetData);
            if (string.IsNullOrWhiteSpace(_sheetData.Branch_no))
            {
                MsgBox.Show("请选择原料仓库!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(_sheetData.D_branch_no))
            {
                MsgBox.Show("请选择领料仓库!");
                return false;
            }
            // Both codes pass through SIString.TryStr before the case-sensitive Equals, so the
            // same code in both combos is rejected.
            if (SIString.TryStr(_sheetData.Branch_no).Equals(SIString.TryStr(_sheetData.D_branch_no)))
            {
                MsgBox.Show("原料仓库和领料仓库不能相同！"); return false;
            }
            if (_sheetData.Memo != null)
            {
                Regex reg = new Regex(@"[^\x00-\xff]", RegexOptions.IgnoreCase);
                string input = _sheetData.Memo;
                // Each character outside the single-byte range becomes two characters, so the
                // length counts width units. For example, 25 Chinese characters plus 5 ASCII
                // characters give 55 and pass, while 31 Chinese characters give 62 and are
                // rejected.
                input = reg.Replace(input, "Aa");//替换，Aa为自定义随便拿来的标识，用什么都行，只要不是替换"任何中文占两字符"
                // The check rejects above 60, so an accepted memo measures at most 60 width
                // units.
                if (input.Length > 60)
                { MsgBox.Show("备注最多不能超过30个中文字符!"); return false; }
            }
            return true;
        }
        #endregion
    }
}
