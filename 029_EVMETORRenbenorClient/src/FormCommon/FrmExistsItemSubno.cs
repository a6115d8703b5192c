using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// Lists the items whose own codes (item_subno) clash before a download to the stocktake
    /// terminal, under the caller's note.
    /// </summary>
    public class FrmExistsItemSubno : Form
    {
        private readonly Label _label = new Label
        {
            Dock = DockStyle.Top,
            Height = 36,
            ForeColor = Color.Red,
            TextAlign = ContentAlignment.MiddleLeft
        };

        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };

        public FrmExistsItemSubno()
        {
            this.Text = "重复的自编码";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(640, 400);
            this.Controls.Add(_grid);
            this.Controls.Add(_label);
        }

        public DataTable ExistsItemSubno
        {
            get { return _grid.DataSource as DataTable; }
            set { _grid.DataSource = value; }
        }

        public string LabelName
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }
    }
}
