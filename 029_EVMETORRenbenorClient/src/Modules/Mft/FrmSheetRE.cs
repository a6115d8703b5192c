/*
 * Drives the form for one type of stock sheet, moving material from a source warehouse to a
 * requisition warehouse. The constructor sets the transaction type and Add state, builds the
 * designer controls, fills each combo box's popup column mapping and hooks the two warehouse
 * combos. Choosing a warehouse copies its name into the small text box beside the combo. Before
 * saving, MasterDataValiad copies the screen values into the sheet model and rejects missing or
 * identical warehouses and an over-long memo.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using System.Text.RegularExpressions;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls.ComplexCombox;
using TargetChangingEventArgs = EVMETOR.Win.Controls.ComplexCombox.TargetChangingEventArgs;
using TargetChangingHandler = EVMETOR.Win.Controls.ComplexCombox.TargetChangingHandler;

namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    [ModelBindAttribute(typeof(t_ms_sheet_master))]
    public partial class FrmSheetRE : FrmSheet
    {
        public FrmSheetRE():base()
        {
            // These run before InitializeComponent, so they are already set when the designer code
            // runs.
            _transNo = SheetTransNo.RE;
            _sheetState = SheetState.Add;



            InitializeComponent();

            // Each entry pairs a popup column header with a model field. Dictionary.Add throws if
            // the header is already in the mapping loaded from resources.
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
            lblAppr.Location = new System.Drawing.Point(600, 10);
            // Only the two warehouse combos get handlers; the order-man and department combos have
            // no name box to keep in sync.
            cbxBranch.TargetChanging += new TargetChangingHandler(cbxBranch_TargetChanging);
            cbxDBranch.TargetChanging += new TargetChangingHandler(cbxDBranch_TargetChanging);
        }

        protected override void InitSheetMaster()
        {
            base.InitSheetMaster();

            // Only a sheet with no number has its source warehouse name cleared. The requisition
            // name box is not reset here.
            if (string.IsNullOrEmpty(_sheetNo))
            {
                this.txtBranchName.Value = string.Empty;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor, so _sheetNo is assigned only after the controls
        /// and event handlers are set up.
        /// </summary>
        public FrmSheetRE(string sheetNo): this()
        {
            _sheetNo = sheetNo;
        }

        void cbxBranch_TargetChanging(object sender, TargetChangingEventArgs args)
        {
            t_bd_branch_info info = args.Target as t_bd_branch_info;
            // A null target, or one that is not a t_bd_branch_info, clears the name and leaves
            // _currentStockNo unchanged.
            if (info == null)
            {
                this.txtBranchName.Text = string.Empty;
                return;
            }
            this.txtBranchName.Text = info.branch_name;
            _currentStockNo = info.branch_no;
        }
        /// <summary>
        /// Unlike the source handler, this never updates _currentStockNo.
        /// </summary>
        void cbxDBranch_TargetChanging(object sender, TargetChangingEventArgs args)
        {
            t_bd_branch_info info = args.Target as t_bd_branch_info;            
            if (info == null)
            {
                this.txtDBranchName.Text = string.Empty;
                return;
            }
            this.txtDBranchName.Text = info.branch_name;
        }

        protected override bool MasterDataValiad()
        {
            // Binding first refreshes _sheetData from the controls, so every check below sees the
            // values now on screen.
            _sheetData = this.AutoModelBinding<t_ms_sheet_master>(_sheetData);

            // The checks stop at the first failure, so at most one message is shown per attempt.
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

            if (SIString.TryStr(_sheetData.Branch_no).Equals(SIString.TryStr( _sheetData.D_branch_no)))
            {
                MsgBox.Show("原料仓库和领料仓库不能相同！");
                return false;
            }

            if (_sheetData.Memo != null)
            {
                // Each character outside 0x00-0xFF is replaced by two characters, so it counts
                // double. For example, 30 Chinese characters count as 60 and pass, 31 count as 62
                // and are rejected, and 61 ASCII characters are also rejected.
                Regex reg = new Regex("[^\\x00-\\xff]", RegexOptions.IgnoreCase);
                string o = reg.Replace(_sheetData.Memo, "Aa");
                // The weighted limit is 10 * 6 = 60.
                if (o.Length > (10 * 6))
                {
                    MsgBox.Show("备注最多不能超过30个中文字符!");
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing">true则释放托管资源和非托管资源；false则只释放非托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it is not null. base.Dispose
            // always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
