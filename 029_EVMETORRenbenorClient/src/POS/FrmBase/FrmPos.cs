/*
 * Base form for the mobile POS screens: it fixes the title bar to the application name with no
 * control box and builds the columns of DataGridViewEx grids. SetGridColumns clears the grid and
 * applies price-permission hiding and global display formats to ListColumn, then lets
 * grid.SetDataGridViewColumns build the real columns. For most forms it first replaces ListColumn
 * with the current operator's saved layout from SYSColumnsBll. The order matters: saved visibility
 * is applied before permissions, so a price column the operator may not see stays hidden even if
 * the saved layout shows it.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.POS.FrmBase
{
    /// <summary>
    /// 移动POS基本窗体类。
    /// </summary>
    [ComVisible(true)]
    public class FrmPos : Form
    {
        /// <summary>
        /// Container released in Dispose; InitializeComponent adds nothing to it, so it may stay
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 往来窗体基本类
        /// </summary>
        public FrmPos()
        {
            //窗体渲染设置
            InitializeComponent();

            // Runs after InitializeComponent so the application name replaces the designer title;
            // with ControlBox off the title bar shows no close, minimize or maximize buttons.
            this.Text = AppInfo.AppName;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
        }
        
        #region Windows 窗体设计师生成的代码

        /// <summary>
        /// 往来基本方法
        /// </summary>
        private void FrmBase_Load(object sender, EventArgs e)
        {
            // Sets the title again at load, so the application name replaces any Text assigned
            // between construction and showing.
            this.Text = AppInfo.AppName;
        }
        /// <summary>
        /// 设置列表基本方法，由列表自己调用，DataGridEx方法自动调用
        /// </summary>
        /// <param name="grid">列表DataGridView_Ex</param>
        /// <param name="frmId">调用窗体ID</param>
        /// <param name="tableId">考用表ID</param>

        //设置列
        public virtual void SetDataGridViewColumns(DataGridViewEx grid, string frmId, int tableId)
        {
            // Skipped in the designer so the design surface never queries saved column settings.
            if (!this.DesignMode)
                SetGridColumns(grid, frmId, tableId);
        }

        /// <summary>
        /// 设置列表（054 FrmChild 上的收银窗体也由此设置）
        /// </summary>
        public static void SetGridColumns(DataGridViewEx grid, string frmId, int tableId = 0)
        {
            {
                // An empty column definition list is rejected before the grid is touched, so
                // existing columns survive.
                if (grid.ListColumn.Count <= 0)
                {
                    throw new System.ArgumentNullException("还没有初始化列表！");
                }
                // Columns are rebuilt only from ListColumn; with autogeneration off, binding a
                // data source adds no extra columns.
                grid.Columns.Clear();
                grid.AutoGenerateColumns = false;
                // Row header visibility follows the grid's RowNoVisible setting.
                grid.RowHeadersVisible = grid.RowNoVisible;
                #region 去掉检索窗口及检索编码设置显示列
                // These form ids, and any id starting with FrmSheetList, ignore saved operator
                // layouts and show their defined columns after permissions and formats.
                if ((frmId == "FrmSearchCode") || (frmId == "FrmSearchCodeNew") || (frmId == "FrmItemSelect") || (frmId.StartsWith("FrmSheetList")) || (frmId == "FrmSheetCFMge") || (frmId == "FrmWsmCustomerInput") || (frmId == "FrmItemChoose"))
                {
                    SetColumnsFormatAndPermission(grid);
                    grid.SetDataGridViewColumns();
                }
                else
                {
                    ////获取用户设置列信息
                    try
                    {
                        System.Data.DataTable dtSetData = new System.Data.DataTable();
                        SYSColumnsBll colBll = new SYSColumnsBll();
                        // Saved layout is looked up by the current operator id and the calling
                        // form id.
                        dtSetData = colBll.SelectTableColumn(Global.GOper.OperId, frmId, 0);
                        // A null or empty result leaves ListColumn exactly as defined.
                        if (dtSetData != null)
                        {
                            if (dtSetData.Rows.Count > 0)
                            {
                                //读取设置信息
                                LoadUserSettings(grid, dtSetData);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Reached even if loading settings threw; the exception is swallowed, and
                    // column entries already updated before the failure keep their changes.
                    SetColumnsFormatAndPermission(grid);
                    grid.SetDataGridViewColumns();
                }
                #endregion
            }
        }

        /// <summary>
        /// 设置数据格式及列权限
        /// </summary>
        /// <param name="grid">列表控件</param>
        private static void SetColumnsFormatAndPermission(DataGridViewEx grid)
        {
            // Each column gets its permission check first, then its format string.
            foreach (DataColumnParm crrDataColumnParm in grid.ListColumn)
            {
                //权限控制
                switch (crrDataColumnParm.PriceGrant)
                {
                    case PriceGrantType.BuyPrice:
                        // PriceRight is read as a flag string: position 0 governs BuyPrice and
                        // SalePrice, 1 SalePriceNoCost, 2 Cost, 3 NewPrice. Any character other
                        // than "1" hides the column. For example "1010" keeps buy, sale and cost
                        // columns but hides SalePriceNoCost and NewPrice. This step only hides
                        // columns and never shows one.
                        if (!global::EVMETOR.Renbenor.Common.Global.GOper.PriceRight.Substring(0, 1).Equals("1"))
                            crrDataColumnParm.IsVisiable = false;
                        break;
                    case PriceGrantType.SalePrice:
                        if (!global::EVMETOR.Renbenor.Common.Global.GOper.PriceRight.Substring(0, 1).Equals("1"))
                            crrDataColumnParm.IsVisiable = false;
                        break;
                    case PriceGrantType.SalePriceNoCost:
                        if (!global::EVMETOR.Renbenor.Common.Global.GOper.PriceRight.Substring(1, 1).Equals("1"))
                            crrDataColumnParm.IsVisiable = false;
                        break;
                    case PriceGrantType.Cost:
                        if (!global::EVMETOR.Renbenor.Common.Global.GOper.PriceRight.Substring(2, 1).Equals("1"))
                            crrDataColumnParm.IsVisiable = false;
                        break;
                    case PriceGrantType.NewPrice:
                        if (!global::EVMETOR.Renbenor.Common.Global.GOper.PriceRight.Substring(3, 1).Equals("1"))
                            crrDataColumnParm.IsVisiable = false;
                        break;
                    // Every column without a price grant keeps its current visibility, including a
                    // hidden setting loaded from the operator.
                    default:
                        break;
                }

                ////global
                switch (crrDataColumnParm.GlobalFormat)
                {
                    // Maps each format kind to the application-wide format string, so every grid
                    // shows dates and numbers alike.
                    case GlobalFormatType.Date:
                        crrDataColumnParm.GlobalFormatString = Global.GVar.DateFormat;
                        break;
                    case GlobalFormatType.DateTime:
                        crrDataColumnParm.GlobalFormatString = Global.GVar.DateTimeFormat;
                        break;
                    case GlobalFormatType.Number:
                        crrDataColumnParm.GlobalFormatString = Global.GVar.NumberFormat;
                        break;
                    case GlobalFormatType.Price:
                        crrDataColumnParm.GlobalFormatString = Global.GVar.PriceFormat;
                        break;
                    case GlobalFormatType.Amount:
                        crrDataColumnParm.GlobalFormatString = Global.GVar.AmountFormat;
                        break;
                    case GlobalFormatType.Percent:
                        // Percent uses the standard "p" format, so 0.125 shows as about 12.50 %,
                        // depending on culture.
                        crrDataColumnParm.GlobalFormatString = "p";
                        break;
                    case GlobalFormatType.Rate:
                        crrDataColumnParm.GlobalFormatString = Global.GVar.RateFormat;
                        break;
                    default:
                        break;

                }
            }
        }
        /// <summary>
        /// 读取用户设置列
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dtSetData"></param>
        private static void LoadUserSettings(DataGridViewEx grid, DataTable dtSetData)
        {
            // Only the first row is read; its fields are parallel comma-separated lists, matched
            // by position to the ids in col_id.
            string[] colPrint = dtSetData.Rows[0]["col_print"].ToString().Split(',');
            string[] colVisiable = dtSetData.Rows[0]["col_visible"].ToString().Split(',');
            string[] colName = dtSetData.Rows[0]["col_name"].ToString().Split(',');
            string[] colId = dtSetData.Rows[0]["col_id"].ToString().Split(',');
            string[] colWidth = dtSetData.Rows[0]["col_width"].ToString().Split(',');

            int i = 0;
            List<DataColumnParm> dataColumnListTemp = new List<DataColumnParm>();
            // The order of ids in col_id becomes the new column order.
            foreach (string item in colId)
            {
                // SingleOrDefault throws if two defined columns share a name; the caller's catch
                // then keeps the defined layout.
                DataColumnParm dataColumn = grid.ListColumn.SingleOrDefault(c => c.ColumnName.Equals(item));
                if (dataColumn != null)
                {
                    // Only an exact "Y" counts as true, so an empty or lowercase entry hides the
                    // column or turns off printing.
                    dataColumn.IsVisiable = colVisiable[i] == "Y" ? true : false;
                    dataColumn.IsPrint = colPrint[i] == "Y" ? true : false;
                    dataColumn.HeadText = colName[i];
                    int w = dataColumn.Width;
                    // A saved width accepted as an int is used unless it exceeds 1000. Otherwise
                    // the defined width stays: saved "120" gives 120, while "1500" or "abc" keep
                    // the defined width.
                    if (colWidth[i].Is<int>(out w))
                    {
                        //控制窗体list column width
                        if (w > 1000)
                            w = dataColumn.Width;
                    }
                    else
                        w = dataColumn.Width;
                    dataColumn.Width = w;
                    dataColumnListTemp.Add(dataColumn);
                }
                // The index advances for unmatched ids too, keeping all lists aligned; a list
                // shorter than col_id throws an out-of-range error, which the caller swallows.
                i++;
            }
            // Defined columns missing from col_id are dropped from the grid, and an id listed
            // twice adds the same column object twice.
            grid.ListColumn = dataColumnListTemp;
        }
        #endregion
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 窗体渲染设计
        /// </summary>
        #region 窗体渲染设计
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPos));
            this.SuspendLayout();
            // 
            // FrmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmPos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmBase";
            this.Load += new System.EventHandler(this.FrmBase_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
