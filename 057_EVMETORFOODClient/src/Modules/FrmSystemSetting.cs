/*
 * Settings form for document options: whether to choose paper size before printing, and how many
 * fuzzy-match items an entry may return. The constructor loads the branch's system data table when
 * a server connection exists, then fills the controls from GVar values. Saving checks the
 * operator's edit right, appends one row per setting to that table and updates the matching GVar
 * fields so they take effect at once. Choosing a tree node swaps the page shown in the tab
 * control.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

using KzMemberPay;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSystemSetting : FrmSetting
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public FrmSystemSetting()
        {
            // InitializeComponent must run first because InitData and InitControl write to
            // controls. InitData also sets _sysData, which SaveValueForSheet needs.
            InitializeComponent();
            InitData();
            InitControl();
        }

        #region 事件
     

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region 方法
     

        protected override void InitControl()
        {
            /*单据设置*/
            InitSheet();

            tvMain.ExpandAll();

            this.tcnMain.Size = new System.Drawing.Size(601, 404);
        }
        #endregion

        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only the "tvSheet" node is handled. Any other node leaves the tab control unchanged,
            // but focus still returns to the tree.
            switch (e.Node.Name)
            {
                case "tvSheet":
                    // Clearing before adding leaves tpSheet as the only page, so index 0 selects
                    // it.
                    this.tcnMain.Controls.Clear();
                    this.tcnMain.Controls.Add(tpSheet);
                    this.tcnMain.SelectedIndex = 0;
                    break;
            }
            tvMain.Focus();
        }

        private void FrmMivotorSettingForDevice_Load(object sender, EventArgs e)
        {
         
        }

        protected override void btnDefault_Click(object sender, EventArgs e)
        {
        }

        #region 私有方法和属性

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected override void InitData()
        {
            // Without a connection _sysData is not loaded here, so SaveValueForSheet returns
            // false. SaveSheet still updates GVar.
            if (this._isConnServer)
            {
                SYSSystemBll objBll = new SYSSystemBll();
                this._sysData = objBll.GetSystemData(GVar.BranchNo, string.Empty);
                this.lblTitle.Text = "系统设置";
                this.lblNote.Text = "系统设置";
            }
        }

        /// <summary>
        /// 保存参数值
        /// </summary>
        /// <returns></returns>
        protected override bool SaveParm()
        {
            string sFuncGrant = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, "B101");
            // The edit right is character index 1 of the grant string for "B101". For example,
            // "11" allows saving and "10" refuses it.
            bool flag = sFuncGrant.Substring(1, 1) == "1";
            if (!flag)
            {
                MsgBox.Show("没有编辑权限！");
                return false;
            }


            /*保存单据设置*/
            return SaveSheet();

        }

        #endregion

        #region 单据设置

        /// <summary>
        /// 初始化单据页面数据
        /// </summary>
        protected void InitSheet()
        {
            // Controls are filled from the GVar globals, not from _sysData.
            this.chkSheetPaperSize.Checked = GVar.SheetPrintSelectPaperSize;
            this.nudSheetDefQueryItemCnt.Value = GVar.MaxQueryNum;
        }

        /// <summary>
        /// 保存单据打印前第一次打印前选择纸张
        /// </summary>
        /// <returns></returns>
        protected bool SaveSheet()
        {
            // The checkbox is stored as "1" or "0".
            SaveValueForSheet("sheetprint_papersize", this.chkSheetPaperSize.Checked ? "1" : "0");
            GVar.SheetPrintSelectPaperSize = this.chkSheetPaperSize.Checked;

            // The value stays between 10 and 999, the limits of the numeric control.
            SaveValueForSheet("sheetdef_qryitem_cnt", (int)this.nudSheetDefQueryItemCnt.Value);
            GVar.MaxQueryNum = (int)this.nudSheetDefQueryItemCnt.Value;

            return true;
        }

        /// <summary>
        /// 保存设置到表
        /// </summary>
        /// <param name="objVarId"></param>
        /// <param name="objValue"></param>
        /// <returns></returns>
        protected virtual bool SaveValueForSheet(object objVarId, object objValue)
        {
            // The false results are ignored by SaveSheet, which always returns true.
            if (this._sysData == null) return false;


            String sysVarId = SIString.TryStr(objVarId).Trim();
            String value = SIString.TryStr(objValue).Trim();

            if (SIString.TryStr(sysVarId).Trim() == string.Empty) return false;

            // Each call appends a new row instead of editing an existing one, so saving twice adds
            // two rows per setting.
            DataRow dr = this._sysData.NewRow();
            dr.BeginEdit();
            dr["sys_var_id"] = sysVarId;
            dr["sys_var_value"] = value;
            dr["branch_no"] = GVar.BranchNo;
            dr["oper_id"] = GOper.OperId;
            dr.EndEdit();

            //保存到数据集

            this._sysData.Rows.Add(dr);

            return true;
        }

        #endregion
    }
}
