/*
 * Loads the system parameters for the current branch and fills the document-settings page. When
 * the pay_kezhi parameter is TRUE, it also fills a second page holding a merchant ID and key, and
 * edits are written back as new rows in _sysData. The constructor runs InitData before
 * InitControl, so _sysData is loaded before the controls are filled. The tree on the left picks
 * which single tab page the tab control shows. SaveParm checks the operator's grant before any
 * value is written, and it also updates the matching GVar values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;

using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules
{
    public  partial class FrmSystemSetting : FrmSetting
    {
        /// <summary>
        /// Set by InitKz. Only when this is true is the extra tree node added and are its two
        /// values written by SaveKz.
        /// </summary>
        private bool  b_pay_kezhi;
        public FrmSystemSetting()
        {
            InitializeComponent();

            //为数据赋初值
            InitData();

            //初始化界面 
            InitControl();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected override void InitControl()
        {
            //初始化单据参数设置界面
            InitSheet();


            //初始化客至参数参数
            InitKz();

            tvMain.ExpandAll();

            this.tcnMain.Size = new Size(601, 404);

        }

 

        /// <summary>
        /// Each branch empties the tab control and adds back just one page, so index 0 is always
        /// the chosen page. Nodes with other names leave the view as it is.
        /// </summary>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            switch (e.Node.Name)
            {
                case "tvSheet":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpSheet);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvKzSet":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpKzSet);
                    tcnMain.SelectedIndex = 0;
                    break;
                default:
                    break;
            }

            tvMain.Focus();
        }

        private void FrmMivotorSettingForDevice_Load(object sender, EventArgs e)
        {

        }


        protected override void InitData()
        {
            // Without a server connection _sysData is not loaded here, and SaveValueForSheet then
            // refuses every value while it is null.
            if (_isConnServer)
            {
                SYSSystemBll sys = new SYSSystemBll();

                this._sysData = sys.GetSystemData(GVar.BranchNo, string.Empty);

                //FormBase赋值
                this.lblTitle.Text = "系统设置";
                this.lblNote.Text = "系统设置";

            }
        }

        protected override bool SaveParm()
        {
            //验证权限
            string  str= GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, "B101");
            // The grant for function B101 is a flag string, and only its second character decides
            // edit rights. For example, "11..." allows saving and "10..." does not.
            bool b_grant=str.Substring(1,1)=="1";
            if (b_grant == false)
            {
                MsgBox.Show("没有编辑权限！");
                return false;
            }


            // Both pages are written in one pass, only after the grant check has passed.
            SaveKz();
            return SaveSheet();
        }

 

        protected void InitSheet()
        {
            //单据设置
            this.chkSheetPaperSize.Checked = GVar.SheetPrintSelectPaperSize;
            this.nudSheetDefQueryItemCnt.Value = GVar.MaxQueryNum;

        }
        private void InitKz()
        {
            string v0 = GetParmValue("pay_kezhi", "");
            // The comparison ignores case, so "true" or "True" turns the page on. An absent
            // parameter gives the empty default and leaves the page off.
            b_pay_kezhi = (v0.ToUpper() == "TRUE");

            if (b_pay_kezhi)
            {
                TreeNode item = new TreeNode();
                item.Name = "tvKzSet";
                item.Text = "客至参数";
                this.tvMain.Nodes.Add(item);
                this.txtKzMerchantID.Text = GetParmValue("kezhi_merchantId","");
                this.txtKzKeyT.Text = GetParmValue("kezhi_keyt", "");
 
            }
        }


        #region 保存 
        protected bool SaveSheet()
        {
            //  单据选择行数确定
            SaveValueForSheet("sheetprint_papersize", this.chkSheetPaperSize.Checked ? "1" : "0");
            GVar.SheetPrintSelectPaperSize = this.chkSheetPaperSize.Checked;

            //查询商品行数限制最大值
            SaveValueForSheet("sheetdef_qryitem_cnt", (int)this.nudSheetDefQueryItemCnt.Value);
            GVar.MaxQueryNum = (int)this.nudSheetDefQueryItemCnt.Value;
            return true;
        }
        //保存 客至设置 数据 
        private bool SaveKz()
        {
            if (this.b_pay_kezhi)
            {
                SaveValueForSheet("kezhi_merchantId", this.txtKzMerchantID.Text.Trim());
                SaveValueForSheet("kezhi_keyt", this.txtKzKeyT.Text.Trim());
  	 
            }


            return true;
        }

        /// <summary>
        /// Each call appends a new row rather than editing an existing one, and the row is stamped
        /// with the branch and operator. Both the id and the value are trimmed. A blank id or a
        /// missing table returns false with nothing added.
        /// </summary>
        protected virtual bool SaveValueForSheet(object objVarId, object objValue)
        {
            if (_sysData == null) return false;
            string varId = SIString.TryStr(objVarId).Trim();
            string value = SIString.TryStr(objValue).Trim();

            if (SIString.TryStr(varId).Trim() == string.Empty) return false;

            DataRow row = _sysData.NewRow();
            row.BeginEdit();
            row["sys_var_id"] = varId;
            row["sys_var_value"] = value;
            row["branch_no"] = GVar.BranchNo;
            row["oper_id"] = GOper.OperId;
            row.EndEdit();
            _sysData.Rows.Add(row);

            return true;
        }


        #endregion

        protected override void btnDefault_Click(object sender, EventArgs e)
        {

        }
    }
}
