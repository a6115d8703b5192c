/*
 * Extension methods that keep per-column extras in a ColumnPropertyExData stored in the column
 * header cell's Style.Tag. Getters check Style and Tag for null and cast with as. They fall back
 * to 0, null, a (0,0) Point or DataGridViewColumnCheckBoxStyle.Default when anything is missing,
 * so reading never creates state. Setters create the bundle on first use, and for offsets also the
 * nested CellDecorateData or CellAssistData, then overwrite only their own members. Because later
 * setters reuse the same instance, settings from different calls add up. Setters expect Tag to be
 * null or a ColumnPropertyExData: any other object makes as return null, and the following member
 * access throws NullReferenceException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls
{
    public static class DataGridViewColumnExtension
    {
        /// <summary>
        /// Returns the decoration X offset, or 0 when Tag is empty, holds another type, or has no
        /// DecorateData. For example, after SetOffset(col, 5), GetOffsetX returns 5.
        /// </summary>
        public static Int32 GetOffsetX(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                // A Tag of another type yields null here, which the next line turns into 0.
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t != null && t.DecorateData != null ? t.DecorateData.OffsetX : 0;
            }
            return 0;
        }

        /// <summary>
        /// Same lookup and fallbacks as GetOffsetX, but reads the Y offset.
        /// </summary>
        public static Int32 GetOffsetY(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t != null && t.DecorateData != null ? t.DecorateData.OffsetY : 0;
            }
            return 0;
        }

        /// <summary>
        /// _offsetY defaults to 0. So SetOffset(col, 5) after SetOffset(col, 3, 7) leaves X=5 and
        /// resets Y to 0 rather than keeping 7.
        /// </summary>
        public static void SetOffset(this DataGridViewColumn _dc, Int32 _offsetX, Int32 _offsetY = 0)
        {
            // First write to a column creates the bundle. Unlike the getters, Style is not checked
            // for null here.
            if (_dc.HeaderCell.Style.Tag == null)
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
            // An existing CellDecorateData is kept, so its icon and other offset pairs survive
            // this call.
            if (t.DecorateData == null)
                t.DecorateData = new CellDecorateData();
            t.DecorateData.OffsetX = _offsetX;
            t.DecorateData.OffsetY =
                _offsetY;
        }

        /// <summary>
        /// Reads the edit-cell icon X offset, falling back to 0 as the other offset getters do.
        /// </summary>
        public static Int32 GetEcIconOffsetX(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t != null && t.DecorateData != null ? t.DecorateData.EcIconOffsetX : 0;
            }
            return 0;
        }

        /// <summary>
        /// Reads the edit-cell icon Y offset, falling back to 0 when the Tag or the decoration data
        /// is missing.
        /// </summary>
        public static Int32 GetEcIconOffsetY(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t != null && t.DecorateData != null ? t.DecorateData.EcIconOffsetY : 0;
            }
            return 0;
        }

        /// <summary>
        /// Returns both edit-cell icon offsets in one Point. Every missing-data path gives (0,0),
        /// the same as Point.Empty.
        /// </summary>
        public static Point GetEcIconOffset(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t != null && t.DecorateData != null
                    ? new Point {X = t.DecorateData.EcIconOffsetX, Y = t.DecorateData.EcIconOffsetY}
                    : new Point {X = 0, Y = 0};
            }
            return new Point {X = 0, Y = 0};
        }


        /// <summary>
        /// Both coordinates are required, so unlike SetOffset no value is silently reset to 0.
        /// </summary>
        public static void SetEcIconOffset(this DataGridViewColumn _dc, Int32 _offsetX, Int32 _offsetY)
        {
            if (_dc.HeaderCell.Style.Tag == null)
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
            if (t.DecorateData == null)
                t.DecorateData = new CellDecorateData();
            t.DecorateData.EcIconOffsetX = _offsetX;
            t.DecorateData.EcIconOffsetY =
                _offsetY;
        }

        /// <summary>
        /// Reads the icon X offset, falling back to 0 when no decoration data exists.
        /// </summary>
        public static Int32 GetIconOffsetX(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t != null && t.DecorateData != null ? t.DecorateData.IconOffsetX : 0;
            }
            return 0;
        }

        /// <summary>
        /// Reads the icon Y offset with the same fallbacks as GetIconOffsetX.
        /// </summary>
        public static Int32 GetIconOffsetY(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t != null && t.DecorateData != null ? t.DecorateData.IconOffsetY : 0;
            }
            return 0;
        }

        /// <summary>
        /// Writes the icon offset pair and leaves the decoration offsets and edit-cell offsets
        /// untouched.
        /// </summary>
        public static void SetIconOffset(this DataGridViewColumn _dc, Int32 _offsetX, Int32 _offsetY)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
            if (t.DecorateData == null)
            {
                t.DecorateData = new CellDecorateData();
            }
            t.DecorateData.IconOffsetX = _offsetX;
            t.DecorateData.IconOffsetY = _offsetY;
        }
        /// <summary>
        /// Stores _source as given. Passing null clears the filter, after which GetFilter returns
        /// null.
        /// </summary>
        public static void SetFilter(this DataGridViewColumn _dc, ColumnFilterConfig _source)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
            t.FilterConfig = _source;
        }

        /// <summary>
        /// Returns null when no bundle exists, when Tag holds another type, or when no filter was
        /// set.
        /// </summary>
        public static ColumnFilterConfig GetFilter(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t == null ? null : t.FilterConfig;
            }
            return null;
        }
        /// <summary>
        /// Replaces the footer reference. Passing null removes the footer.
        /// </summary>
        public static void SetFooter(this DataGridViewColumn _dc, CellFooterData _footer)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
            t.Footer = _footer;
        }

        /// <summary>
        /// Returns null when no bundle or footer is attached.
        /// </summary>
        public static CellFooterData GetFooter(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t == null ? null : t.Footer;
            }
            return null;
        }

        /// <summary>
        /// Only records the dialog on the column. Showing, positioning and disposing it are left to
        /// callers.
        /// </summary>
        public static void SetFloatDialog(this DataGridViewColumn _dc, Form _dialog)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
            t.FloatDialog = _dialog;
        }

        /// <summary>
        /// Returns null when no dialog was recorded or Tag holds another type.
        /// </summary>
        public static Form GetFloatDialog(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t == null ? null : t.FloatDialog;
            }
            return null;
        }
        /// <summary>
        /// Replaces the spinner settings. Passing null clears them.
        /// </summary>
        public static void SetNumericSpinner (this DataGridViewColumn _dc, NumericSpinnerData _cfg)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
            t.NumericSpinnerData = _cfg;
        }

        /// <summary>
        /// Returns null when no spinner settings are attached.
        /// </summary>
        public static NumericSpinnerData GetNumericSpinner(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t == null ? null : t.NumericSpinnerData;
            }
            return null;
        }

        /// <summary>
        /// Reads the cross-cell start X from the internal helper data, falling back to 0.
        /// </summary>
        public static Int32 GetCorssCellInitX(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t != null && t.AssistData != null ? t.AssistData.CrossCellInitX : 0;
            }
            return 0 ;
        }

        /// <summary>
        /// Creates the helper data on first use, then overwrites its single value.
        /// </summary>
        public static void SetCorssCellInitX(this DataGridViewColumn _dc, Int32 _x)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
            if (t.AssistData == null)
            {
                t.AssistData = new CellAssistData();
            }
            t.AssistData.CrossCellInitX = _x;
        }
        /// <summary>
        /// Accepts only DataGridViewCheckBoxColumn, although GetCheckStyle can be called on any
        /// column.
        /// </summary>
        public static void SetCheckStyle(this DataGridViewCheckBoxColumn _dc, DataGridViewColumnCheckBoxStyle _style)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
           t.CheckBoxStyle = _style;
        }

        /// <summary>
        /// Falls back to Default only when Tag is empty or holds another type. An existing bundle
        /// returns its stored field as it is.
        /// </summary>
        public static DataGridViewColumnCheckBoxStyle  GetCheckStyle(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                var t = (_dc.HeaderCell.Style.Tag as ColumnPropertyExData);
                return t == null ? DataGridViewColumnCheckBoxStyle.Default : t.CheckBoxStyle;
            }
            return DataGridViewColumnCheckBoxStyle.Default;
        }
    }
}
