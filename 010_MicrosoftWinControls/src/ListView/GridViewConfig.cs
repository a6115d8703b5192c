/*
 * Holds a DataGridView, created for each instance, as an editable nested property.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Microsoft.WinControls.Default.ListView
{
    public class GridViewConfig : Microsoft.WinControls.Base.PropertyBase
    {
        DataGridView m_grid = new DataGridView();
        public GridViewConfig()
        {
           
        }

        /// <summary>
        /// Content serialization makes the designer write the grid's own properties instead of the
        /// grid reference.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        public DataGridView Grid
        {
            set { m_grid = value; }
            get { return m_grid; }
        }
    }
}
