/*
 * Drives a region sales summary report on top of the FrmRptQuery base form by overriding three of
 * its hooks. InitGridViewColumns sets up a twelve-column grid of sales, return, gift, subtotal and
 * tax figures. InitControls sets the default query conditions. GetSqlWhereCondtions reads the
 * condition controls into a SheetQueryParamsEntity. InitializeComponent builds those condition
 * controls and places them on pnlCondition.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;


namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmWsmCusAreaSumary : FrmRptQuery
    {
        public FrmWsmCusAreaSumary()
        {
            InitializeComponent();
        }
        #region 重写基类方法

        #region 重写基类方法 - 初始化列表列 -InitGridViewColumns()
        protected override void InitGridViewColumns()
        {
            #region 设置数据网格

            // Clearing first means a repeated call rebuilds the column list instead of appending a
            // second set of columns.
            dgvSearch.ListColumn.Clear();

            //0 区域编码 region_no
            dgvSearch.Add("region_no", "区域编号", 80);

            //1 区域名称 region_name
            dgvSearch.Add("region_name", "区域名称", 100);

            //2 销售数量  real_qty
            dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.INT);

            //3 销售金额 real_amt
            dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY);

            //4 退货数量 return_qty
            dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.INT);

            //5 退货金额 return_amt
            dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY);

            //6 赠送数量 send_qty
            dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.INT);

            //7 赠送金额 send_amt
            dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY);

            //8 小计数量 sub_qty
            dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.INT);

            //9 小计金额 sub_amt
            dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY);

            //10 税额 tax_amt
            dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY);

            //11 不含税金额 notax_amt
            dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY);

            #endregion

            // 调用基类方法保存列显示风格
            base.SetDataGridViewColumns(dgvSearch, this.Name,1);
        }
        #endregion

        #region 重写基类方法 - 初始化屏幕控件 - InitControls()
        protected override void InitControls()
        {
            //初始化查询条件
            int iDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The look-back span comes from the "Report_Query_day" system parameter, with "30" as
            // the fallback text; with 30 the start date is thirty days before today and the end
            // date is today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-iDay);
            ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部", so a new form defaults to all document types.
            cbbTransNo.SelectedIndex = 0;
        }
        #endregion

        #region 重写基类方法 - 获取屏幕查询条件参数 - GetSqlWhereCondtions()
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates go out as DateTime.ToString(), so their text follows the current
            // culture's format.
            SheetQueryParamsEntity param = new SheetQueryParamsEntity();
            /// 开始日期
            param.BeginDate = ucdtStart.DateValue.ToString();
            //结束日期
            param.EndDate = ucdtEnd.DateValue.ToString();
            //仓库
            param.BranchNo = ucscbranch.Value.Trim();
            //客户
            param.CustomerNo = ucscSupcustNo.Value.Trim();
            //单据类型
            if (cbbTransNo.Text.Trim() == "全部")
            {
                // "全部" sends "%" rather than an empty value, so that choice is passed through as a
                // pattern and not left blank.
                param.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                param.TransNo = "SO";
            }
            else
            {
                // With a DropDownList holding only three items, the only text that reaches this
                // branch is "退货".
                param.TransNo = "RI";
            }

            //区域
            param.CustomerArea = ucscCustomerArea.Value.Trim();
            //货号
            param.ItemNo = ucscitemNo.Value.Trim();
            //类别
            param.ItemClsNo = ucscclsNo.Value.Trim();
          
           
            return param;
        }
        #endregion

        #endregion

        /// <summary>
        /// Disposes the designer container before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 代码生成自动属性。
        /// <summary>
        /// InitControls later assigns new values to both date pickers and the document-type
        /// selection, so the values set here are only starting values. Each condition control is
        /// added to pnlCondition and then moved to child index 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucscCustomerArea = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscbranch = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscclsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscclsNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscCustomerArea);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.cbbTransNo);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Controls.Add(this.ucscbranch);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 112);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscbranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustomerArea, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscclsNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 420);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(449, 83);
            this.btnSearch.Size = new System.Drawing.Size(65, 23);
            // 
            // ucscCustomerArea
            // 
            this.ucscCustomerArea.BackValue = null;
            this.ucscCustomerArea.CtlWidth = 100;
            this.ucscCustomerArea.isButtonEnable = true;
            this.ucscCustomerArea.isEnable = true;
            this.ucscCustomerArea.Location = new System.Drawing.Point(180, 55);
            this.ucscCustomerArea.MuteChoose = false;
            this.ucscCustomerArea.Name = "ucscCustomerArea";
            this.ucscCustomerArea.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.CUSTOMER_AREA;
            this.ucscCustomerArea.Size = new System.Drawing.Size(197, 23);
            this.ucscCustomerArea.TabIndex = 90;
            this.ucscCustomerArea.Title = "区    域:";
            this.ucscCustomerArea.TitleIsVisble = true;
            this.ucscCustomerArea.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 100;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(180, 30);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.CUSTOMER;
            this.ucscSupcustNo.Size = new System.Drawing.Size(198, 23);
            this.ucscSupcustNo.TabIndex = 89;
            this.ucscSupcustNo.Title = "客    户:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(1, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(169, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscbranch
            // 
            this.ucscbranch.BackValue = null;
            this.ucscbranch.CtlWidth = 100;
            this.ucscbranch.isButtonEnable = true;
            this.ucscbranch.isEnable = true;
            this.ucscbranch.Location = new System.Drawing.Point(385, 30);
            this.ucscbranch.MuteChoose = false;
            this.ucscbranch.Name = "ucscbranch";
            this.ucscbranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BRANCH;
            this.ucscbranch.Size = new System.Drawing.Size(197, 23);
            this.ucscbranch.TabIndex = 91;
            this.ucscbranch.Title = "仓    库:";
            this.ucscbranch.TitleIsVisble = true;
            this.ucscbranch.Value = "";
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(8, 88);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new System.Drawing.Size(59, 12);
            this.lbtrans.TabIndex = 92;
            this.lbtrans.Text = "单据类型:";
            this.lbtrans.UserProperty = "";
            // 
            // cbbTransNo
            // 
            this.cbbTransNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTransNo.FormattingEnabled = true;
            this.cbbTransNo.Items.AddRange(new object[] {
            "全部",
            "销售",
            "退货"});
            this.cbbTransNo.Location = new System.Drawing.Point(66, 80);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new System.Drawing.Size(100, 20);
            this.cbbTransNo.TabIndex = 93;
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 11, 28, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(1, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(167, 22);
            this.ucdtEnd.TabIndex = 94;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 100;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(180, 80);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ITEM;
            this.ucscitemNo.Size = new System.Drawing.Size(198, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscclsNo
            // 
            this.ucscclsNo.BackValue = null;
            this.ucscclsNo.CtlWidth = 100;
            this.ucscclsNo.isButtonEnable = true;
            this.ucscclsNo.isEnable = true;
            this.ucscclsNo.Location = new System.Drawing.Point(385, 57);
            this.ucscclsNo.MuteChoose = false;
            this.ucscclsNo.Name = "ucscclsNo";
            this.ucscclsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ITEM_CLASSIFICATION;
            this.ucscclsNo.Size = new System.Drawing.Size(197, 23);
            this.ucscclsNo.TabIndex = 98;
            this.ucscclsNo.Title = "类    别:";
            this.ucscclsNo.TitleIsVisble = true;
            this.ucscclsNo.Value = "";
            // 
            // FrmWsmCusAreaSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmCusAreaSumary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The label and combo box are created with this container, so disposing it in Dispose also
        /// disposes them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscCustomerArea;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscSupcustNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscbranch;
        /// <summary>
        /// The order and text of its three items must match both the default index in InitControls
        /// and the string comparisons in GetSqlWhereCondtions.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbbTransNo;
        private EVMETOR.Win.Controls.LabelEx lbtrans;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscitemNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscclsNo;


    }
}
