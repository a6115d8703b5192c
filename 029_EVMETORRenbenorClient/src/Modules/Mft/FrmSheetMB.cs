/*
 * Edits an MB sheet whose header fields bind to t_ms_sheet_master. The constructor sets the date
 * formats, the picker mappings and a branch-change handler. Before saving, validation copies the
 * control values into _sheetData and checks the warehouse and the memo length. On load, and again
 * on each new sheet, the BOM warehouse picker gets a default raw-material branch, which is read
 * from system parameters once and kept in GParam.
 */
using TargetChangingEventArgs = EVMETOR.Win.Controls.ComplexCombox.TargetChangingEventArgs;
using TargetChangingHandler = EVMETOR.Win.Controls.ComplexCombox.TargetChangingHandler;
using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    [ModelBind(typeof(t_ms_sheet_master))]
    public partial class FrmSheetMB : FrmSheet
    {
        public FrmSheetMB()
        {
            _transNo = SheetTransNo.MB;
            InitializeComponent();
            this.txtOperDate.TextFormat = GVar.DateFormat;
            this.txtWorkDate.TextFormat = GVar.DateFormat;
            // Each Mapping entry pairs a caption with a field of the picked record. The two
            // warehouse pickers also carry the address.
            this.cbxOrderMan.Mapping.Add("编码", "oper_id");
            this.cbxOrderMan.Mapping.Add("名称", "oper_name");
            this.cbxDept.Mapping.Add("编码", "code_id");
            this.cbxDept.Mapping.Add("名称", "code_name");
            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");
            this.cbxBomBranch.Mapping.Add("编码", "branch_no");
            this.cbxBomBranch.Mapping.Add("名称", "branch_name");
            this.cbxBomBranch.Mapping.Add("地址", "address");
            lblAppr.Location = new Point(600, 10);
            // The handler keeps the read-only name box and _currentStockNo in step with the chosen
            // warehouse.
            cbxBranch.TargetChanging += new TargetChangingHandler(cbxBranch_TargetChanging);
        }

        /// <summary>
        /// Chaining to the parameterless constructor runs all of its setup first. A non-empty sheet
        /// number also makes Load skip the default-branch step.
        /// </summary>
        public FrmSheetMB(string sheetNo)
            : this()
        {
            this._sheetNo = sheetNo;
        }

        void cbxBranch_TargetChanging(object sender, TargetChangingEventArgs args)
        {
            var data = args.Target as t_bd_branch_info;
            // If the target is not a branch record, only the name is cleared. _currentStockNo
            // keeps its previous value.
            if (data == null)
            {
                txtBranchName.Text = string.Empty;
                return;
            }
            txtBranchName.Text = data.branch_name;
            this._currentStockNo = data.branch_no;
        }

        protected override bool MasterDataValiad()
        {
            // AutoModelBinding's result replaces _sheetData, so the checks below see the values
            // currently in the controls.
            this._sheetData = this.AutoModelBinding(_sheetData);
            // An empty or whitespace-only branch number counts as missing.
            if (string.IsNullOrWhiteSpace(_sheetData.Branch_no))
            {
                MsgBox.Show("请选择仓库!");
                return false;
            }
            string str = _sheetData.Memo;
            // A null memo skips the length check entirely.
            if (str != null)
            {
                System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex("[^\\x00-\\xff]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Each character outside the single-byte range is replaced by two letters, so the
                // check counts double-byte characters twice: 31 Chinese characters become 62 and
                // are rejected, while 30 Chinese characters give 60 and pass.
                str = reg1.Replace(str, "Aa");
                if (str.Length > 60)
                {
                    MsgBox.Show("备注最多不能超过30个中文字符!");
                    return false;
                }
            }

            return true;
        }

        private void FrmSheetMB_Load(object sender, EventArgs e)
        {
            // A form opened on an existing sheet keeps that sheet's own BOM branch.
            if (this._sheetNo != null && _sheetNo.Length > 0) return;

            // The parameter is queried only while the cached value is null or empty. Once it is
            // stored, later loads reuse it.
            if (string.IsNullOrEmpty(GParam.DefaultRawBranch))
            {
                GParam.DefaultRawBranch = GCommonBll.GetSysParm(AppInfo.BranchNo, "default_raw_branch", GVar.StockNo);
            }

            this.cbxBomBranch.Value = GParam.DefaultRawBranch;
        }

        protected override void tlMain_NewSheet(object sender, EventArgs e)
        {
            base.tlMain_NewSheet(sender, e);
            // The default is written to both the picker and _sheetData, so the model holds it
            // before the next binding. If the form was opened with a sheet number, Load never
            // fetched the setting, and this uses whatever GParam already holds.
            this.cbxBomBranch.Value = GParam.DefaultRawBranch;
            this._sheetData.Bom_branch_no = GParam.DefaultRawBranch;
        }
    }
}
