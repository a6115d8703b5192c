using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// Lists the items whose own codes (item_subno) clash before a download to the stocktake
    /// terminal, under the caller's note: the rows list of FrmNotImport with a note above it.
    /// </summary>
    public class FrmExistsItemSubno : FrmNotImport
    {
        private readonly Label _label = new Label
        {
            Dock = DockStyle.Top,
            Height = 36,
            ForeColor = Color.Red,
            TextAlign = ContentAlignment.MiddleLeft
        };

        public FrmExistsItemSubno()
        {
            this.Text = "重复的自编码";
            this.Controls.Add(_label);
        }

        public DataTable ExistsItemSubno
        {
            get { return DtNotImport; }
            set { DtNotImport = value; }
        }

        public string LabelName
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }
    }
}
