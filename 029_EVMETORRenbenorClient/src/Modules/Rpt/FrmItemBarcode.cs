/*
 * Defines a form that looks up items and their extra barcodes, built on the shared report-query
 * base form. It defines a four-column result grid and shows the extended-query button. It builds
 * the query parameters from the search text box, today's date and the current branch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 类实现简要描述：商品附加条码查询
    /// </summary>
    public partial class FrmItemBarcode : FrmRptQuery
    {
        #region ==构造函数==
        /// <summary> 
        /// 构造函数
        /// </summary>
        public FrmItemBarcode()
        {
            InitializeComponent();
        }
        #endregion

        #region ==重载函数==
        /// <summary>
        /// 初始化控件样式
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // The column list is cleared before adding, so repeated calls do not duplicate
            // columns.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("item_no", "货号", 100);
            this.dgvSearch.Add("item_subno", "自编码", 100);
            this.dgvSearch.Add("item_name", "品名", 150);
            this.dgvSearch.Add("item_barcode", "附加条码", 150);
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化查询控件
        /// </summary>
        protected override void InitControls()
        {
            btnExtQuery.Visible = true;
            // The extended-query button sits 2 pixels to the right of the fuzzy-query checkbox, on
            // the same row as the search button. With the designer's sizes, that gives X = 530 +
            // 72 + 2 = 604 and Y = 31.
            btnExtQuery.Location = new Point(chkQuery.Location.X + chkQuery.Width + 2, btnSearch.Location.Y);
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <returns>查询条件</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The begin and end dates are both today's short date string in the current culture.
            // The branch comes from GVar.BranchNo, and the trimmed text box content is sent as
            // ItemNo.
            return new SheetQueryParamsEntity
            {
                BeginDate = DateTime.Now.ToShortDateString(),
                EndDate = DateTime.Now.ToShortDateString(),
                BranchNo = GVar.BranchNo,
                ItemNo = this.txtQuery.Text.Trim()
            };
        }

        #endregion

    }
}
