/*
 * The text-box cell type that DataGridViewTextBoxColumnEx requires as its template.
 */
using System.Windows.Forms;


namespace Microsoft.WinControls
{
    public class TextBoxExCell : DataGridViewTextBoxCell
    {

        public TextBoxExCell() : base()
        {
         
        }

    }
}
