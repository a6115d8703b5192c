using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// Lists what a query condition's lookup statement (its column setting) returns; a double
    /// click or Enter takes the first column of the chosen row as StrValue.
    /// </summary>
    public class FrmChooseCode : Form
    {
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };

        public string StrValue { get; private set; }

        public FrmChooseCode(string querySql)
        {
            this.Text = AppInfo.AppName;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(480, 360);
            this.Controls.Add(_grid);
            _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };
            _grid.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Choose(); } };
            this.Load += (s, e) =>
            {
                try
                {
                    _grid.DataSource = DBHelper.GetData(querySql);
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex.Message);
                }
            };
        }

        private void Choose()
        {
            if (_grid.CurrentRow == null || _grid.Columns.Count == 0)
                return;
            StrValue = Convert.ToString(_grid.CurrentRow.Cells[0].Value);
            this.Close();
        }
    }
}
