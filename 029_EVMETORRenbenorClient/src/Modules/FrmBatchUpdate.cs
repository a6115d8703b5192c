/*
 * Rewrites appointed_price in every row of a caller-supplied DataTable as a chosen source price
 * column times a percentage, rounded half away from zero. ControlInit fills both combo boxes on
 * load. The click handler maps the selected price type to a column name, applies the rate and
 * decimal places to each row, and returns the count of changed rows through Tag.
 */
using ListItem = EVMETOR.Renbenor.Model.ListItem;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System.Data;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmBatchUpdate : Client.FormBase.FrmPopup
    {
        private BDSupcustItemBll _supcustItemBll = new BDSupcustItemBll();
        private DataTable _dgvItem;

        public FrmBatchUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The table is held by reference, so the rows edited later are the caller's own rows.
        /// </summary>
        public FrmBatchUpdate(DataTable dgvItem):this()
        {
            this._dgvItem = dgvItem;
        }

        private void FrmBatchUpdate_Load(object sender, EventArgs e)
        {
            btnClose.Location = new System.Drawing.Point(321, 14);
            ControlInit();
        }

        private void ControlInit()
        {
            cbxPriceType.Items.Clear();
            cbxPriceType.Items.Add(new ListItem("0", "进货价"));
            cbxPriceType.Items.Add(new ListItem("1", "零售价"));
            cbxPriceType.Items.Add(new ListItem("2", "批发价"));
            cbxPriceType.Items.Add(new ListItem("3", "会员价"));
            cbxPriceType.Items.Add(new ListItem("4", "配送价"));
            // Index 2 matches the base_price default in btnSetPrice_Click.
            cbxPriceType.SelectedIndex = 2;

            cbxSetPrice.Items.Clear();
            cbxSetPrice.Items.Add(new ListItem("0", "约定价"));
            cbxSetPrice.SelectedIndex = 0;
        }
        /// <summary>
        /// 调价
        /// </summary>
        private void btnSetPrice_Click(object sender, EventArgs e)
        {
            int countResult = 0;
            // Stays in use if SelectedIndex is -1 or past the five cases below.
            string columnName = "base_price";
            if (_dgvItem.Rows.Count > 0)
            {
                // The mapping depends on the item order added in ControlInit, so reordering those
                // items changes which column is read.
                int priceTypeIndex = cbxPriceType.SelectedIndex;
                switch (priceTypeIndex)
                {
                    case 0: columnName = "price"; break;
                    case 1: columnName = "sale_price"; break;
                    case 2: columnName = "base_price"; break;
                    case 3: columnName = "vip_price"; break;
                    case 4: columnName = "scheme_price"; break;
                    default: break;
                }
                // The rate is a percentage: text "10" gives 0.10, and unparsable text gives 0,
                // which zeroes every price.
                decimal radio = SIString.TryDec(txtRate.Text, 0) / 100;
                int round = SIString.TryInt(numRound.Value, 1);

                foreach (DataRow row in _dgvItem.Rows)
                {
                    decimal oldPrice = SIString.TryDec(row["appointed_price"]);
                    // Example: base_price 12.35 at 10% is 1.235, which rounds to 1.24 at 2 places.
                    decimal newPrice = Math.Round(SIString.TryDec(row[columnName], 0) * radio, round, MidpointRounding.AwayFromZero);
                    if (newPrice != oldPrice)
                    {
                        // Only changed values are counted, but every row is still written.
                        countResult++;
                    }
                    row["appointed_price"] = newPrice;
                }
                // Rows are marked Unchanged, so the caller cannot find the edits through RowState.
                _dgvItem.AcceptChanges();
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
            // Tag carries the changed-row count back to the caller.
            Tag = countResult;
            this.DialogResult = _dgvItem.Rows.Count > 0 ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
