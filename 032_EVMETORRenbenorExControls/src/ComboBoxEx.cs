using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms' ComboBox; the designer hands it the form's component container.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
        }

        public ComboBoxEx(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Selects the item (a ListItem) whose ID is the value; with none of that ID the selection stays.
        /// </summary>
        public void SetValue(string value)
        {
            foreach (object item in Items)
            {
                EVMETOR.Renbenor.Model.ListItem listItem = item as EVMETOR.Renbenor.Model.ListItem;
                if (listItem != null && listItem.ID == value)
                {
                    SelectedItem = item;
                    return;
                }
            }
        }
    }
}
