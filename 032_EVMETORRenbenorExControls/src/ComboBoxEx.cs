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
        /// 选中编码（ListItem.ID）为 value 的一项；没有这一项时选中不变
        /// </summary>
        public void SetValue(string value)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                EVMETOR.Renbenor.Model.ListItem item = Items[i] as EVMETOR.Renbenor.Model.ListItem;
                if (item != null && item.ID == value)
                {
                    SelectedIndex = i;
                    return;
                }
            }
        }
    }
}
