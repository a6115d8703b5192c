/*
 * Lists combine/split sheets (transaction CS) in a filterable grid provided by the FrmSheetList
 * base form. The constructor points the base form at the CS business object and master model, then
 * builds the controls. InitControl presets the date range and branch, and SetMasterSheetColumns
 * defines the grid columns. GetSqlWhereCondtions turns the filter controls into a
 * SheetQueryParamsEntity. Choosing a different approval-status radio button runs QueryData again
 * at once.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 拆组单据查询 FrmSheetListCS
    /// </summary>
    public class FrmSheetListCS : FrmSheetList
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Filter inputs. GetSqlWhereCondtions reads the two dates, the trimmed branch code and the
        /// trimmed sheet number from them.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSheetNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucSCBranch;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        /// <summary>
        /// All three status radio buttons share rdo_CheckedChanged. rdoUn starts checked, so the
        /// default filter is unapproved sheets.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoUn;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoEn;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoAll;
        private EVMETOR.Win.Controls.LabelEx labelEx2;

        /// <summary>
        /// 查询列表
        /// </summary>
        public FrmSheetListCS()
        {
            // _transNo is later sent as TransNo in every parameter set that GetSqlWhereCondtions
            // builds.
            this._transNo = SheetTransNo.CS;
            this._BaseSheetBll = new CSSheetMasterBll();
            this._domainModel = new t_im_comb_split_master();

            InitializeComponent();
        }

        #region 窗体初始化
        /// <summary>
        /// 窗体初始化
        /// </summary>
        protected override void InitControl()
        {
            // 显示日期时间
            // 显示最近的单据
            int tQueryDay = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Query_Day", "30"));
            // Example: with Query_Day at 30, the range runs from 30 days before today up to today.
            // Only ucdtEnd has EndDate set.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-tQueryDay);
            this.ucdtEnd.DateValue = DateTime.Today;


            // 设置仓库信息
            this.ucSCBranch.Value = GVar.BranchNo;
            // The designer sets isEnable and isButtonEnable to false on this control, so the
            // branch shown is the one preset here from GVar.
            this.ucSCBranch.ObjName = GVar.BranchName;
        }
        #endregion

        #region 设置DataGridView显示列
        /// <summary>
        /// 设置DataGridView显示列
        /// </summary>
        protected override List<Object> SetMasterSheetColumns()
        {
            // The approve_flag column shows its codes through a combo list fed by the
            // system/approve_flag lookup. sheet_amt is right-aligned in Money2 format.
            List<Object> tDataColumns = new List<Object>() {
				new DataColumnParm("approve_flag", "审核状态", 100,ColumnControl.ComboBoxColumn, GPubClass.GetComboTableData("system", "approve_flag")), 
				new DataColumnParm("sheet_no", "单号", 130,AlignmentMethod.CENTER),			
				new DataColumnParm("branch_no", "仓库编码"),
				new DataColumnParm("branch_name", "仓库名称",150),
				new DataColumnParm("oper_id", "操作员"),
				new DataColumnParm("oper_name", "操作员名称"),
				new DataColumnParm("oper_date","操作日期",120,AlignmentMethod.CENTER), 
				new DataColumnParm("sheet_amt","单据金额",100,AlignmentMethod.RIGHT,GlobalFormatType.Money2), 
				new DataColumnParm("memo", "备注",200)	
			};
            return tDataColumns;
        }
        #endregion

        #region 获取查询条件
        /// <summary>
        /// 设置查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string tApproveStatus;

            // Maps the radio group to a flag: rdoEn gives "1" and rdoUn gives "0". rdoAll, the
            // remaining case, leaves the flag empty.
            if (this.rdoEn.Checked)
            {
                tApproveStatus = "1";
            }
            else if (this.rdoUn.Checked)
            {
                tApproveStatus = "0";
            }
            else
            {
                tApproveStatus = string.Empty;
            }

            // Both dates are sent via DateTime.ToString(), so their text follows the current
            // culture.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = tApproveStatus,
                BranchNo = this.ucSCBranch.Value.Trim(),
                SheetNo = this.txtSheetNo.Text.Trim(),
                TransNo = this._transNo.ToString()
            };
        }
        #endregion

        /// <summary>
        /// 事件 FrmSheetListCS : rdo_CheckedChanged
        /// </summary>
        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            RadioButtonEx tRdo = (RadioButtonEx)sender;
            // CheckedChanged fires both for the button being cleared and for the one being set.
            // Querying only when the sender is checked runs a single query per switch.
            if (tRdo.Checked)
            {
                this.QueryData();
            }
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the text box, labels and radio buttons created with it. Disposing it
            // releases them before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetListCS));
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucSCBranch = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(724, 20);
            // 
            // lblSheetListTitle
            // 
            this.lblSheetListTitle.Size = new System.Drawing.Size(724, 25);
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.labelEx2);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucSCBranch);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Size = new System.Drawing.Size(726, 86);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSCBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(464, 54);
            // 
            // btnESC
            // 
            this.btnESC.Location = new System.Drawing.Point(627, 2);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(546, 2);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(732, 396);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 3, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(12, 30);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 22);
            this.ucdtStart.TabIndex = 46;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 5, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(12, 56);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 47;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(269, 30);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(177, 21);
            this.txtSheetNo.TabIndex = 48;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // ucSCBranch
            // 
            this.ucSCBranch.Ctl1Width = 60;
            this.ucSCBranch.Ctl2Width = 75;
            this.ucSCBranch.isButtonEnable = false;
            this.ucSCBranch.isEnable = false;
            this.ucSCBranch.IsValidate = false;
            this.ucSCBranch.Location = new System.Drawing.Point(206, 56);
            this.ucSCBranch.Name = "ucSCBranch";
            this.ucSCBranch.ObjName = "";
            this.ucSCBranch.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucSCBranch.Result")));
            this.ucSCBranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchInfo;
            this.ucSCBranch.Size = new System.Drawing.Size(240, 23);
            this.ucSCBranch.TabIndex = 49;
            this.ucSCBranch.Title = "仓    库:";
            this.ucSCBranch.Value = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(209, 35);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 50;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(528, 34);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 51;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            this.rdoAll.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(593, 34);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 52;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未审核";
            this.rdoUn.UseVisualStyleBackColor = true;
            this.rdoUn.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(661, 34);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 53;
            this.rdoEn.Text = "已审核";
            this.rdoEn.UseVisualStyleBackColor = true;
            this.rdoEn.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(463, 36);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 54;
            this.labelEx2.Text = "审核状态:";
            this.labelEx2.UserProperty = "";
            // 
            // FrmSheetListCS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 396);
            this.Name = "FrmSheetListCS";
            this.Text = "FrmSheetListCS";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
