/*
 * Shows a dialog that lists promotion plans, each with a generated description, and lets the
 * cashier tick any number of them. The constructor builds the grid columns and fills a DataTable
 * from the plans through GetDataSource and GetDescribe. It also keeps a clone of each plan in
 * _lstRetPlan, in the same order as the grid rows. Clicking a row flips its check flag between "1"
 * and "0". OK or Enter then marks the matching clones by row index and drops the rest, or, when
 * nothing is ticked, asks whether to leave and closes through the cancel path.
 */
using EVMETOR.FOOD.Base;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Promote
{
    public class FrmPromotion : FrmChild
    {
        private IContainer components;
        private Label label1;
        private DataGridViewEx dgvItem;
        private DataGridViewTextBoxColumn descriple;
        private ItemBll _itemBll = new ItemBll();
        /// <summary>
        /// Clones of the plans passed to the constructor, kept at the same index as their grid row;
        /// btnOK_Click relies on that pairing when it marks and prunes them.
        /// </summary>
        private List<t_rm_plan_master> _lstRetPlan = new List<t_rm_plan_master>();

        /// <summary>
        /// Returns the working list itself rather than a new list, so after OK it holds only the
        /// plans whose select_flag was set.
        /// </summary>
        public List<t_rm_plan_master> lstRetPlan
        {
            get
            {
                return _lstRetPlan;
            }
        }

        private PromoteBll _promoteBll = new PromoteBll();

        /// <summary>
        /// 设定参数，显示方式，最终选择结果
        /// </summary>
        /// <param name="listMaster"></param>
        public FrmPromotion(List<t_rm_plan_master> listMaster, bool blValue)
        {
            this.InitializeComponent();
            // Columns must be defined and created before binding, and the sort-mode loop below
            // needs them to exist.
            this.dgvItem.ListColumn = this.GetSelectItemColums();
            this.dgvItem.SetDataGridViewColumns();
            foreach (DataGridViewColumn column in this.dgvItem.Columns)
            {
                // Sorting is disabled so that row i always matches _lstRetPlan[i]; a re-sorted
                // grid would make btnOK_Click mark the wrong plans.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvItem.DtSource = this.GetDataSource(listMaster);
            this.dgvItem.DataBind();
            this.lstRetPlan.Clear();            
            t_rm_plan_master obValue;
            foreach (t_rm_plan_master master in listMaster)
            {
                // Each plan is cloned and added in list order, which is the same order
                // GetDataSource used for the rows.
                obValue = master.Clone() as t_rm_plan_master;
                this._lstRetPlan.Add(obValue);
            }
        }

        private void FrmPromotion_Load(object sender, EventArgs e)
        {
            // Selects the rule-name cell of the first row; this needs at least one plan, since row
            // 0 must exist.
            this.dgvItem.CurrentCell = this.dgvItem[1, 0];
        }

        /// <summary>
        /// Builds one row per plan, in list order, with select_flag "0" so nothing starts ticked;
        /// the column names must match those in GetSelectItemColums, including the spelling
        /// "describle".
        /// </summary>
        private DataTable GetDataSource(List<t_rm_plan_master> listMaster)
        {
            DataTable table = new DataTable();
            table.Columns.Add("select_flag", typeof(string));
            table.Columns.Add("rule_name", typeof(string));
            table.Columns.Add("plan_name", typeof(string));
            table.Columns.Add("describle", typeof(string));
            DataRow row;
            foreach (t_rm_plan_master master in listMaster)
            {
                row = table.NewRow();
                row["select_flag"] = "0";
                row["rule_name"] = master.rule_describe;
                row["plan_name"] = master.plan_name;
                row["describle"] = this.GetDescribe(master);
                table.Rows.Add(row);
            }
            return table;
        }

        private List<object> GetSelectItemColums()
        {
            // The check-box column is the only one without the trailing true flag; its values are
            // the strings "1" and "0" that the click handler and btnOK_Click compare.
            return new List<object>()
            {
                new DataColumnParm( "select_flag", "选择", 50,  ColumnControl.CheckBox), 
                new DataColumnParm( "rule_name", "促销规则", 150,  AlignmentMethod.Left, true),
                new DataColumnParm( "plan_name", "方案名称", 150,  AlignmentMethod.Left, true),
                new DataColumnParm( "describle", "促销描述", 540,  AlignmentMethod.Left, true)
            };
        }

        /// <summary>
        /// 促销作用范围名称
        /// </summary>
        /// <param name="ruleRange"></param>
        /// <returns></returns>
        private string GetRangeName(string ruleRange)
        {
            string rangName = "全场";
            switch (ruleRange)
            {
                case "B":
                    rangName = "品牌";
                    break;
                case "C":
                    rangName = "类别";
                    break;
                case "I":
                    rangName = "商品";
                    break;
                case "M":
                    rangName = "类别/品牌";
                    break;
            }
            return rangName;
        }

        /// <summary>
        /// 用品名或者类别/品牌名称[]加上名称
        /// </summary>
        /// <param name="ruleRange"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        private string GetItemName(string ruleRange, string itemNo)
        {
            // Only brand, class and item ranges get a bracketed name looked up from the code; the
            // mixed range M and any other code give an empty string.
            string obValue = string.Empty;
            switch (ruleRange)
            {
                case "B":
                    obValue = "[" + _itemBll.GetItemBrandName(itemNo) + "]";
                    break;
                case "C":
                    obValue = "[" + _itemBll.GetItemClsName(itemNo) + "]";
                    break;
                case "I":
                    obValue = "[" + _itemBll.GetItemName(itemNo) + "]";
                    break;
            }
            return obValue;
        }

        private string GetDescribe(t_rm_plan_master master)
        {
            string obValue = string.Empty;
            //名称
            string rangeName = GetRangeName(master.range_flag);
            string itemName = string.Empty;
            #region 名称
            // Mixed rules take their names from the class/brand table for the plan instead of from
            // Buy_Item; this comparison is case-sensitive, unlike the switch below.
            if (master.rule_no == "MG" || master.rule_no == "MI"
                || master.rule_no == "ML" ||master.rule_no == "MR" 
                || master.rule_no == "MS" || master.rule_no == "MP" ||
                master.rule_no == "MQ" || master.rule_no == "MA")
            {
                DataTable dtMClass = _promoteBll.GetMClsBrand(master.plan_no, master.range_flag);
                if (dtMClass != null && dtMClass.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtMClass.Rows)
                    {
                        // Blank names are skipped, so names "A", "", "B" join to "A,B" and become
                        // "[A,B]混合".
                        var value = SIString.TryStr(dr["clsBrandName"]);
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (string.IsNullOrEmpty(itemName))
                            {
                                itemName = value;
                            }
                            else
                            {
                                itemName = string.Format("{0},{1}", itemName, value);
                            }
                        }
                    }
                    // When the table has rows but every name is blank, this still gives "[]混合"; a
                    // null or empty table leaves itemName empty.
                    itemName = string.Format("[{0}]混合", itemName); 
                }
            }
            else
            {
                itemName = GetItemName(master.range_flag, master.Buy_Item);
            }
            #endregion 名称
            // Every amount is printed with two decimals: DA with range B, item name [X],
            // Buy_Qty_Money 100 and Result_Price 8.5 gives "品牌[X]买满金额100.00元打8.50折。". A rule code
            // not listed here leaves the description empty.
            switch (master.rule_no.ToUpper())
            {
                case "DA":
                    //XX折
                    obValue = string.Format("{0}{1}买满金额{2}元打{3}折。", rangeName, itemName
                        , master.Buy_Qty_Money.ToString("0.00")
                        , master.Result_Price.ToString("0.00"));
                    break;
                case "FG":
                case "MG":
                    // Buy_Qty_Money is a count here, yet it is still formatted with decimals, so a
                    // quantity of 3 shows as 3.00.
                    obValue = string.Format("{0}{1}买满数量{2}个送赠品。", rangeName, itemName
                        , master.Buy_Qty_Money.ToString("0.00"));
                    break;
                case "FI":
                case "MI":
                    obValue = string.Format("{0}{1}买满金额{2}元加{3}元送商品。", rangeName, itemName
                        , master.Buy_Qty_Money.ToString("0.00"), master.Add_Qty_Money.ToString("0.00"));
                    break;
                case "FR":
                case "MR":
                    obValue = string.Format("{0}{1}买满金额{2}元减{3}元。", rangeName, itemName
                        , master.Buy_Qty_Money.ToString("0.00")
                        , master.Result_Price.ToString("0.00"));
                    break;
                case "FS":
                case "MS":
                    obValue = string.Format("{0}{1}买满金额{2}元送{3}元，倍数送。", rangeName, itemName
                        , master.Buy_Qty_Money.ToString("0.00")
                        , master.Result_Price.ToString("0.00"));
                    break;
                case "FL":
                case "ML":
                    obValue = string.Format("{0}{1}买满金额{2}元送购物券，面值{3}元，倍数送。", rangeName, itemName
                        , master.Buy_Qty_Money.ToString("0.00")
                        , master.Result_Price.ToString("0.00"));
                    break;
                case "MP":
                    obValue = string.Format("{0}{1}买满数量{2}个送其中最低价的{3}个商品。", rangeName, itemName
                        , master.Buy_Qty_Money.ToString("0.00")
                        , master.Result_Price.ToString("0.00"));
                    break;
                case "MQ":
                    // MQ and MA differ only in whether the threshold is a quantity or an amount;
                    // SalePrice fills the price ceiling and Result_Price the number of items
                    // given.
                    obValue = string.Format("{0}{1}买满数量{2}个送零售价{3}元以下(含)商品{4}个。", rangeName, itemName
                        , master.Buy_Qty_Money.ToString("0.00"), master.SalePrice.ToString("0.00"), master.Result_Price.ToString("0.00"));
                    break;
                case "MA":
                    obValue = string.Format("{0}{1}买满金额{2}元送零售价{3}元以下(含)商品{4}个。", rangeName, itemName
                        , master.Buy_Qty_Money.ToString("0.00"), master.SalePrice.ToString("0.00"), master.Result_Price.ToString("0.00"));
                    break;
            }
            return obValue;
        }

        protected override void KeyDownEvent(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyData;
            switch (key)
            {
                case Keys.Return: // 回车
                    // Enter runs the same selection logic as the OK button and passes a null
                    // sender and null event args on to the base handlers.
                    btnOK_Click(null,null);
                    break;
            }
        }

        /// <summary>
        /// 選擇
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            bool blhas = false;
            // Rows and _lstRetPlan share indexes, so row i marks clone i; flags are only set to
            // true here, never cleared.
            for(int i=0;i<this.dgvItem.Rows.Count;i++)
            {
                if(SIString.TryStr(this.dgvItem.Rows[i].Cells["select_flag"].Value) == "1")
                {
                    this._lstRetPlan[i].select_flag = true;
                    blhas = true;
                }
            }
            // With nothing ticked, answering No keeps the dialog open; Yes leaves through the
            // cancel handler, with _lstRetPlan still holding every clone.
            if (!blhas)
            {
                //当是没选的时候需要提示
                if (MsgBox.ShowYesNo("没有选择促销，是否退出？") != DialogResult.Yes)
                {
                    return;
                }
                base.btnEsc_Click(sender, e);
            }
            else
            {
                //移除未选择的记录
                this._lstRetPlan.RemoveAll(a => a.select_flag == false);
                base.btnOK_Click(sender, e);
            }
        }

        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var rowIndex = e.RowIndex;
            var colIndex = e.ColumnIndex;
            if (rowIndex < 0)
            {
                return;
            }

            if(this.dgvItem.Columns[e.ColumnIndex].Name == "select_flag")
            {
                if(SIString.TryStr(this.dgvItem[colIndex,rowIndex].Value)=="1")
                {
                    this.dgvItem[colIndex, rowIndex].Value = "0";
                }
                else
                {
                    this.dgvItem[colIndex, rowIndex].Value = "1";
                }
            }
                       
        }

        /// <summary>
        /// The grid is read-only, so this handler is what ticks and unticks rows. A click on any
        /// cell of a row, not just the check box, flips column 1 between "1" and "0". Header clicks
        /// (row -1) are ignored.
        /// </summary>
        private void dgvItem_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var rowIndex = e.RowIndex;
            var colIndex = e.ColumnIndex;
            if (rowIndex < 0)
            {
                return;
            }
            //0：行头，1：checkbox，2，促销规则，3，方案名称，4，描述
            if (SIString.TryStr(this.dgvItem[1, rowIndex].Value) == "1")
            {
                this.dgvItem[1, rowIndex].Value = "0";
            }
            else
            {
                this.dgvItem[1, rowIndex].Value = "1";
            }
        }

        #region 界面代码


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base form does its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvItem = new EVMETOR.ExControls.DataGridViewEx();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(694, 35);
            this.lbTitle.Text = "促销提示：收银员请提醒顾客！";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(450, 16);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(353, 16);
            this.btnOK.Size = new System.Drawing.Size(91, 23);
            this.btnOK.Text = "确定(Enter)";
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.label1);
            this.plBottom.Location = new System.Drawing.Point(0, 339);
            this.plBottom.Size = new System.Drawing.Size(694, 50);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.label1, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.dgvItem);
            this.plMain.Size = new System.Drawing.Size(694, 304);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(252, 31);
            this.label1.TabIndex = 24;
            this.label1.Text = "注意，买满送促销可多种同时起效！ ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItem.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItem.Direction = null;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = System.Drawing.Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new System.Drawing.Point(0, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 32;
            this.dgvItem.Size = new System.Drawing.Size(694, 304);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 4;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            this.dgvItem.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellClick);
            // 
            // FrmPromotion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 389);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmPromotion";
            this.Text = "FrmPromotion";
            this.Load += new System.EventHandler(this.FrmPromotion_Load);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
