using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.UControls
{
    /// <summary>
    /// One tile of the start menu FrmWin8: a coloured square showing FuncText at TextAlignment; it
    /// carries the function (FunID, null for the "返回" tile) and whether it is a module or a
    /// function (FunType), which the caller reads from FrmWin8.RetUCWin8Unit after a click.
    /// </summary>
    public class UCWin8Unit : Label
    {
        public UCWin8Unit()
        {
            this.Cursor = Cursors.Hand;
            this.Padding = new Padding(6);
        }

        public UCWin8Unit(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>功能名称</summary>
        public string FuncText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>功能代码</summary>
        public string FunID { get; set; }

        public FunType FunType { get; set; }

        public ContentAlignment TextAlignment
        {
            get { return this.TextAlign; }
            set { this.TextAlign = value; }
        }
    }
}
