/*
 * Supplies a report query form's overrides for listing items with their extra barcodes: the grid's
 * four columns, where the extended query button sits, and the query parameters taken from the
 * search box.
 */
#region

using System;

using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;

#endregion

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmItemBarcode : FrmRptQuery
    {
        public FrmItemBarcode()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps columns from doubling if this runs more than once.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_subno", "自编码", 100);
            dgvSearch.Add("item_name", "品名", 150);
            dgvSearch.Add("item_barcode", "附加条码", 150);

            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()
        {
            this.btnExtQuery.Visible = true;
            // Puts the button 2 pixels right of the fuzzy-search checkbox, level with the search
            // button; with the checkbox at 530 and 72 wide that is x 604.
            this.btnExtQuery.Location = new System.Drawing.Point(this.chkQuery.Location.X + this.chkQuery.Width + 2, this.btnSearch.Location.Y);

            // On screens 800 or fewer pixels wide, the panel grows and the button drops to a
            // second row.
            if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width <= 800)
            {
                this.pnlCondition.Size = new System.Drawing.Size(1019, 91);
                this.btnExtQuery.Location = new System.Drawing.Point(512, 57);
            }
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            entity.BeginDate = System.DateTime.Now.ToShortDateString();
            entity.EndDate = System.DateTime.Now.ToShortDateString();
            entity.BranchNo = GVar.BranchNo;//传递门店号
            // A non-empty extended condition blanks the item number, so the search-box text is
            // ignored.
            if (!string.IsNullOrEmpty(StrConditionEx))
            {
                entity.ItemNo = "";
            }
            else
            {
                entity.ItemNo = this.txtQuery.Text.Trim();
            }
            return entity;
        }
    }
}
