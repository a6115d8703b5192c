using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// Lists the lines an import left out (the sheet's rejected rows with their reason).
    /// </summary>
    public class FrmNotImport : Form
    {
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };

        public FrmNotImport()
        {
            this.Text = "未导入的明细";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(640, 400);
            this.Controls.Add(_grid);
        }

        public DataTable DtNotImport
        {
            get { return _grid.DataSource as DataTable; }
            set { _grid.DataSource = value; }
        }
    }
}
