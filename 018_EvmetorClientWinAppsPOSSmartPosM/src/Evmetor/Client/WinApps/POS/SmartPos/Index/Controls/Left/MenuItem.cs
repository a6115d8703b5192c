/*
 * Shows one selectable entry of the left menu. InitFace stores the MenuItemData, sets the label
 * and applies its Checked state. SetStatus writes Checked back into that data and swaps the icon
 * and colours to match. RefreshTip draws a number badge, and clicks on any part raise CustomClick
 * with the item as sender.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left
{
    public partial class MenuItem : UserControl
    {
        //菜单数据
        MenuItemData m_menuItemData;

        //点击菜单时触发的方法
        public EventHandler CustomClick;
        public MenuItem()
        {
            InitializeComponent();
        }

        //菜单项数据传实体
        public MenuItemData MenuItemData 
        {
            get 
            {
                return this.m_menuItemData;
            }
            set 
            {
                this.m_menuItemData = value;
            }
        }

        private void chitem_click(object sender,EventArgs e)
        {
            this.CustomClick(this,e);
        }
        /// <summary>
        /// InitFace must run before SetStatus or GetIcon, because both read the stored
        /// MenuItemData.
        /// </summary>
        public void InitFace(MenuItemData _itemData)
        {
            this.m_menuItemData = _itemData;

            this.lblText.Text = _itemData.Text;
            this.SetStatus(_itemData.Checked);
        }

        //给当前菜单项的图标赋值
        public void SetStatus(bool _isCurrent)
        {

            MenuItemData md = this.m_menuItemData;
            // This writes into the shared MenuItemData, so the data's Checked always follows the
            // highlighted state.
            md.Checked = _isCurrent;

            this.icon.Image = GetIcon(md);

            if (md.Checked)
            {
                this.lblText.ForeColor = Color.FromArgb(255, 195, 0);
                this.icc.BackColor = Color.FromArgb(40, 40, 40);
            }
            else
            {
                this.lblText.ForeColor = Color.FromArgb(40, 40, 40);
                this.icc.BackColor = Color.Transparent;
            }
        }

        public void RefreshTip(string _tip)
        {
            // The badge is hidden for null, empty or "0", but its image is still redrawn.
            tip.Visible = !string.IsNullOrEmpty(_tip) && _tip != "0";
            tip.BringToFront();
            

            Color color = Color.White;
            Color c1 = Color.White;
            Color c2 = Color.FromArgb(200, 255, 50, 50);
            Font font = new Font("微软雅黑", 10.0f, FontStyle.Bold);

            Image oldImage = tip.Image;
            tip.Image = IconProvider.GetCircleTip(11, 2, 
                  c1,
                  color,
                  c2,
                  font,
                   _tip);
            font.Dispose();
            // The previous bitmap is disposed only after it is replaced, and only when a different
            // image came back.
            if (oldImage != null && oldImage != tip.Image)
            {
                oldImage.Dispose();
            }
        }

        //获取图标
        private Image GetIcon(MenuItemData _itemData) 
        {
            Type tp = typeof(Properties.Resources);
            // A checked item looks up Icon + "_select", so "x" becomes "x_select"; the as cast
            // turns any non-image result into null.
            string propertyName = _itemData.Icon + (_itemData.Checked ? "_select" : "");

            return Microsoft.Common.Entity.GetProperty(tp, propertyName) as Image;
        }

    }
}
