/*
 * Holds one menu entry as read from the menu XML. GetMenuConfigItem fills the string properties
 * from the matching child elements, and CreateMenus and MenuItem.SetStatus set Checked.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left
{
    /**
     * 菜单列表
     */
    public class MenuItemData
    {
        public MenuItemData()
        {
        }

        /// <summary>
        /// Name is compared with start module codes and with "saleOrder" and "report", and it
        /// becomes the MenuItem control's Name, which SetStatus(string) matches against.
        /// </summary>
        string m_name;
        public string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }

        string m_text;
        public string Text
        {
            get
            {
                return this.m_text;
            }
            set
            {
                this.m_text = value;
            }
        }

        /// <summary>
        /// Icon is the base name of a resource image; MenuItem.GetIcon adds "_select" when the
        /// entry is checked.
        /// </summary>
        string m_icon;
        public string Icon
        {
            get
            {
                return this.m_icon;
            }
            set
            {
                this.m_icon = value;
            }
        }
        string m_assemblyName;
        public string AssemblyName
        {
            get
            {
                return this.m_assemblyName;
            }
            set
            {
                this.m_assemblyName = value;
            }
        }

        string m_startClass;
        public string StartClass
        {
            get
            {
                return this.m_startClass;
            }
            set
            {
                this.m_startClass = value;
            }
        }

        string m_startMethod;
        public string StartMethod
        {
            get
            {
                return this.m_startMethod;
            }
            set
            {
                this.m_startMethod = value;
            }
        }
        string m_shortKey;
        public string ShortKey
        {
            get
            {
                return this.m_shortKey;
            }
            set
            {
                this.m_shortKey = value;
            }
        }

        /// <summary>
        /// False by default; it marks the highlighted entry and picks the selected icon variant.
        /// </summary>
        bool m_checked;
        public bool Checked
        {
            get
            {
                return this.m_checked;
            }
            set 
            {
                this.m_checked = value;
            }
        }
    }
}
