/*
 * Sends every click on the control, its icon, its label or its top strip to the CustomClick
 * delegate, with the control itself as sender; InitFace does nothing.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left
{
    public partial class IconBackground : UserControl
    {
        public EventHandler CustomClick;

        public IconBackground()
        {
            InitializeComponent();
        }

        private void chitem_click(object sender, EventArgs e)
        {
            this.CustomClick(this, e);
        }

        public void InitFace(MenuItemData _itemData)
        {
        }
    }
}
