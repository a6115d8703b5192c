/*
 * Adds extension methods that keep extra per-cell settings (hot areas, enabled state, a height
 * offset, a spinner-hide flag and an icon) in the Tag of a DataGridViewCell's Style. Each setter
 * creates the data object in Tag when Tag is null and then writes one field, so setters on the
 * same cell fill one shared object. Each getter reads back through an as-cast and returns a
 * default (null, true, 0 or true) when Style, Tag or the cast comes up empty. The icon pair stores
 * a ColumnPropertyExData instead of a CellPropertyExData, and Tag holds one object, so a cell
 * carries either the icon or the other settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;

namespace Microsoft.WinControls
{
    /// <summary>
    /// Holds the settings the extension methods keep in a cell style's Tag; a fresh instance means
    /// enabled, no hot areas, spinner shown and an offset of 0.
    /// </summary>
    public class CellPropertyExData
    {
        /// <summary>
        /// Stored inverted from the enabled flag, so the default false means enabled.
        /// </summary>
        private bool disabled;

        public bool Disabled
        {
            get
            {
                return disabled;
            }
            set
            {
                disabled = value;
            }
        }
        private List<HotArea> hotAreas;

        public List<HotArea> HotAreas
        {
            get
            {
                return hotAreas;
            }
            set
            {
                hotAreas = value;
            }
        }


        private bool isHideNumericSpinner = false;

        public bool IsHideNumericSpinner
        {
            get
            {
                return isHideNumericSpinner;
            }
            set
            {
                isHideNumericSpinner = value;
            }
        }


        private int offsetHeight;

        public int OffsetHeight
        {
            get
            {
                return offsetHeight;
            }
            set
            {
                offsetHeight = value;
            }
        }
    }

    public static class DataGridViewCellExtension
    {
        /// <summary>
        /// 设置单元格热点区
        /// </summary>
        /// <param name="_cell"></param>
        /// <param name="_areas"></param>
        public static void SetHotAreas(this DataGridViewCell _cell, List<HotArea> _areas)
        {
            // The list is stored as given, not copied, so later changes to it show up through
            // GetHotAreas.
            if (_cell.Style.Tag == null)
            {
                _cell.Style.Tag = new CellPropertyExData();
            }

            CellPropertyExData ex = _cell.Style.Tag as CellPropertyExData;
            ex.HotAreas = _areas;
        }

        /// <summary>
        /// Returns null when there is no Tag or Tag holds another type, such as the
        /// ColumnPropertyExData that SetIcon stores.
        /// </summary>
        public static List<HotArea> GetHotAreas(this DataGridViewCell _cell)
        {
            if (_cell.Style != null)
            {
                if (_cell.Style.Tag != null)
                {
                    CellPropertyExData ex = _cell.Style.Tag as CellPropertyExData;
                    return ex != null ? ex.HotAreas : null;
                }
            }

            return null;
        }

        /// <summary>
        /// 设置启用/禁用状态
        /// </summary>
        /// <param name="_cell"></param>
        /// <param name="_value"></param>
        public static void SetEnable(this DataGridViewCell _cell, bool _value)
        {
            if (_cell.Style.Tag == null)
            {
                _cell.Style.Tag = new CellPropertyExData();
            }

            CellPropertyExData ex = _cell.Style.Tag as CellPropertyExData;
            // Example: SetEnable(false) stores Disabled = true, and GetEnable then returns !true =
            // false.
            ex.Disabled = !_value;
        }

        /// <summary>
        /// Returns true unless a CellPropertyExData is present with Disabled set, so cells never
        /// touched count as enabled.
        /// </summary>
        public static bool GetEnable(this DataGridViewCell _cell)
        {
            if (_cell.Style != null)
            {
                if (_cell.Style.Tag != null)
                {
                    CellPropertyExData ex = _cell.Style.Tag as CellPropertyExData;
                    return ex != null ? !ex.Disabled : true;
                }
            }

            return true;
        }

        /// <summary>
        /// 设置显示偏移
        /// </summary>
        /// <param name="_cell"></param>
        /// <param name="_value"></param>
        public static void SetOffsetHeight(this DataGridViewCell _cell, int _value)
        {
            if (_cell.Style.Tag == null)
            {
                _cell.Style.Tag = new CellPropertyExData();
            }

            CellPropertyExData ex = _cell.Style.Tag as CellPropertyExData;
            ex.OffsetHeight = _value;
        }

        /// <summary>
        /// Returns 0 when no CellPropertyExData is attached, the same as an unset field.
        /// </summary>
        public static int GetOffsetHeight(this DataGridViewCell _cell)
        {
            if (_cell.Style != null)
            {
                if (_cell.Style.Tag != null)
                {
                    CellPropertyExData ex = _cell.Style.Tag as CellPropertyExData;
                    return ex != null ? ex.OffsetHeight : 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Reads the icon from a ColumnPropertyExData in Tag, returning null when Tag holds a
        /// CellPropertyExData or no decorate data exists yet.
        /// </summary>
        public static Image GetIcon(this DataGridViewCell _cell)
        {
            if (_cell.Style != null)
            {
                if (_cell.Style.Tag != null)
                {
                    ColumnPropertyExData ex = _cell.Style.Tag as ColumnPropertyExData;
                    return ex != null && ex.DecorateData != null? ex.DecorateData.Icon : null;
                }
            }

            return null;
        }

        public static void SetIcon(this DataGridViewCell _cell, Image _icon)
        {
            if (_cell.Style.Tag == null)
            {
                _cell.Style.Tag = new ColumnPropertyExData();
            }

            ColumnPropertyExData ex = _cell.Style.Tag as ColumnPropertyExData;
            // When Tag already holds another type, such as a CellPropertyExData from the other
            // setters, the icon is not stored and the call has no effect.
            if (ex == null)
            {
                return;
            }

            // DecorateData is created on first use so that a new ColumnPropertyExData can take an
            // icon.
            if (ex.DecorateData == null)
            {
                ex.DecorateData = new CellDecorateData();
            }

            ex.DecorateData.Icon = _icon;
        }

        /// <summary>
        /// Only ever sets the flag to true; after this, GetNumericSpinnerVisible returns false for
        /// the cell.
        /// </summary>
        public static void HideNumericSpinner(this DataGridViewCell _cell) 
        {
            if (_cell.Style.Tag == null)
            {
                _cell.Style.Tag = new CellPropertyExData();
            }

            CellPropertyExData ex = _cell.Style.Tag as CellPropertyExData;
            ex.IsHideNumericSpinner = true;
        }

        /// <summary>
        /// Returns true when no CellPropertyExData is attached, so the spinner shows by default.
        /// </summary>
        public static Boolean GetNumericSpinnerVisible(this DataGridViewCell _cell) 
        {
            if (_cell.Style != null)
            {
                if (_cell.Style.Tag != null)
                {
                    CellPropertyExData ex = _cell.Style.Tag as CellPropertyExData;
                    return ex != null ? !ex.IsHideNumericSpinner : true;
                }
            }

            return true;

        }
    }
}
