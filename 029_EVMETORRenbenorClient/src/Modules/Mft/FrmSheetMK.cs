/*
 * Sheet entry form for the MK transaction type, built on FrmSheet and bound to t_ms_sheet_master.
 * The constructor fills the lookup mappings for the order-man, department and warehouse combos. It
 * also wires the warehouse combo so that choosing a branch shows its name and records its number
 * in _currentStockNo. MasterDataValiad refreshes _sheetData from AutoModelBinding and refuses a
 * sheet with no warehouse or an overlong memo.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Filter;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.ComplexCombox;
using TargetChangingEventArgs = EVMETOR.Win.Controls.ComplexCombox.TargetChangingEventArgs;
using TargetChangingHandler = EVMETOR.Win.Controls.ComplexCombox.TargetChangingHandler;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Win.Controls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Mft;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    [ModelBind(typeof(t_ms_sheet_master))]
    public partial class FrmSheetMK : FrmSheet
    {

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmSheetMK()
        {
            // The transaction type is set before the designer code runs, so everything built from
            // here on sees the 现烤退回 type.
            this._transNo = SheetTransNo.MK;
            InitializeComponent();
            // Each Mapping entry pairs a caption with a field of the records that the combo's
            // filter class returns; the warehouse combo also gets an address entry.
            this.cbxOrderMan.Mapping.Add("编码", "oper_id");
            this.cbxOrderMan.Mapping.Add("名称", "oper_name");

            this.cbxDept.Mapping.Add("编码", "code_id");
            this.cbxDept.Mapping.Add("名称", "code_name");

            this.cbxBranch.Mapping.Add("编码", "branch_no");
            this.cbxBranch.Mapping.Add("名称", "branch_name");
            this.cbxBranch.Mapping.Add("地址", "address");

            this.lblAppr.Location = new Point(600, 10);

            // The handler is attached after InitializeComponent, so the designer's Target = null
            // assignment does not run it.
            cbxBranch.TargetChanging += new TargetChangingHandler(cbxBranch_TargetChanging);
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="sheetNo"></param>
        public FrmSheetMK(string sheetNo)
            : this()
        {
            // this() runs first, so the controls and the handler exist before the sheet number is
            // stored.
            this._sheetNo = sheetNo;
        }
        #endregion

        private void cbxBranch_TargetChanging(object sender, TargetChangingEventArgs args)
        {
            t_bd_branch_info branch_info = args.Target as t_bd_branch_info;
            if (branch_info == null)
            {
                // Clearing the selection blanks the name but leaves _currentStockNo at the last
                // chosen branch.
                this.txtBranchName.Text = string.Empty;
                return;
            }

            this.txtBranchName.Text = branch_info.branch_name;
            this._currentStockNo = branch_info.branch_no;
        }

        #region 方法
        /// <summary>
        /// 主表验证
        /// </summary>
        /// <returns></returns>
        protected override bool MasterDataValiad()
        {
            // The checks below run on the object that AutoModelBinding returns, which replaces
            // _sheetData.
            this._sheetData = AutoModelBinding<t_ms_sheet_master>(this._sheetData);
            // Null, empty and whitespace-only branch numbers all fail with a prompt.
            if (string.IsNullOrWhiteSpace(this._sheetData.Branch_no))
            {
                MsgBox.Show("请选择仓库!");
                return false;
            }

            if (this._sheetData.Memo!=null){
                // Each character above U+00FF is replaced by two, so it counts double. For
                // example, 29 Chinese characters plus 1 letter gives 59 and passes, and 60
                // letters pass while 61 letters fail. A null memo skips the check.
                var reg = new Regex("[^\\x00-\\xff]", RegexOptions.IgnoreCase);//正则表达式计算长度
                var name = reg.Replace(this._sheetData.Memo, "Aa");
                if (name.Length>60)
                {
                    MsgBox.Show("备注最多不能超过30个中文字符!");
                    return false;
                }
            }
            // True only when a warehouse is set and the memo is either null or within the limit.
            return true;
        }
        #endregion

    }
}
