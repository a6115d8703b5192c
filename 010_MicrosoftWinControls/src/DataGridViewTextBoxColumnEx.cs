/*
 * Defines a DataGridView text-box column whose CellTemplate setter throws InvalidCastException for
 * any template that is not a TextBoxExCell or a subclass of it. A null template is passed to the
 * base setter unchanged.
 */
using System;
using System.Windows.Forms;


namespace Microsoft.WinControls
{
    public class DataGridViewTextBoxColumnEx : DataGridViewTextBoxColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get
            {
                DataGridViewCell cell = base.CellTemplate;
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a TextBoxExCell.
                if (value != null &&
                    !typeof(TextBoxExCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be TextBoxExCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
