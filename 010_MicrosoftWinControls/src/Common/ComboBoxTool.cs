/*
 * Selects, finds and flags ComboBox items by comparing a bound member's value, turned into a
 * string, with a given string. Each method reads the combo's DataSource: a DataTable is searched
 * row by row through a named column, and any other source is enumerated as IEnumerable<object>
 * with members read through Entity. string.Equals makes every match exact and case-sensitive.
 * SetComboBoxValue and SetComboBoxText change SelectedIndex, GetComboBoxItem returns the first
 * match, and MarkComboBoxItem writes a flag into every item.
 */
namespace Microsoft.WinControls.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Data;

    using Microsoft.Common;

    public class ComboBoxTool
    {
        public static void SetComboBoxValue(ComboBox _cmb, string _value)
        {
            object items = _cmb.DataSource;
            string sv = _cmb.ValueMember;
            // A null source or ValueMember, a missing column or a source that is not
            // IEnumerable<object> returns early and keeps the current selection; only a search
            // that finishes without a match sets -1.
            if (items == null || sv == null) return;
            if (items is DataTable)
            {
                DataTable dt = items as DataTable;
                if (!dt.Columns.Contains(sv)) return;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    object v = dt.Rows[i][sv];
                    if (v != DBNull.Value && v.ToString().Equals(_value))
                    {
                        // The row index is used directly as SelectedIndex.
                        _cmb.SelectedIndex = i;
                        return;
                    }
                }
            }
            else
            {
                // Covariance lets a list of reference-type items cast here, but a list of value
                // types such as List<int> gives null and the method returns.
                IEnumerable<object> obs = items as IEnumerable<object>;
                if (obs == null) return;
                int iIndex = 0;
                object currObj;
                foreach (object ob in obs)
                {
                    currObj = Entity.GetProperty(ob, sv);
                    if (currObj != null && currObj.ToString().Equals(_value))
                    {
                        _cmb.SelectedIndex = iIndex;
                        return;
                    }
                    iIndex++;
                }

            }
            _cmb.SelectedIndex = -1;
        }
        public static object GetComboBoxItem(ComboBox _cmb, string _value, string _valueType = "value")
        {//支持 text value
            object items = _cmb.DataSource;
            // Any _valueType other than exactly "value", e.g. "text", matches on DisplayMember
            // instead.
            string sv = _valueType.Equals("value") ? _cmb.ValueMember : _cmb.DisplayMember;
            if (items == null || sv == null) return null;
            else
            {
                if (items is DataTable)
                {
                    DataTable dt = items as DataTable;
                    if (!dt.Columns.Contains(sv)) return null;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        object v = dt.Rows[i][sv];
                        if (v != DBNull.Value && v.ToString().Equals(_value))
                        {
                            // For a DataTable the match is returned as the DataRow, not as a
                            // DataRowView or as the combo's own item.
                            return dt.Rows[i];
                        }
                    }
                }
                else
                {
                    IEnumerable<object> obs = items as IEnumerable<object>;
                    if (obs == null) return null;
                    int iIndex = 0;
                    object currObj;
                    foreach (object ob in obs)
                    {
                        currObj = Entity.GetProperty(ob, sv);
                        if (currObj != null && currObj.ToString().Equals(_value))
                        {
                            return ob;
                        }
                        iIndex++;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Walks the combo's Items and reads _displayMember through Entity.GetComplexProperty;
        /// DataSource is only checked for null, and a null source clears the selection.
        /// </summary>
        public static void SetComboBoxText(ComboBox _cmb, string _displayMember, string _valueMember, string _text)
        {
            object items = _cmb.DataSource;
            if (items != null)
            {
                for (int i = 0; i < _cmb.Items.Count; i++)
                {
                    object item = _cmb.Items[i];
                    object cvalue = Entity.GetComplexProperty<object>(item, _displayMember);
                    if (cvalue != null && cvalue.ToString().Equals(_text))
                    {
                        _cmb.SelectedIndex = i; return;
                    }
                }
            }
            _cmb.SelectedIndex = -1;
        }
        public static void MarkComboBoxItem(ComboBox _cmb, string _value, string _markPropertyName, object _trueValue, object _falseValue, string _valueType = "value")
        {
            object items = _cmb.DataSource;
            string sv = _valueType.Equals("value") ? _cmb.ValueMember : _cmb.DisplayMember;
            if (items == null || sv == null) return;

            // Null flag values fall back to the strings "1" and "0".
            _trueValue = _trueValue == null ? "1" : _trueValue;
            _falseValue = _falseValue == null ? "0" : _falseValue;

            if (items is DataTable)
            {
                DataTable dt = items as DataTable;
                if (!dt.Columns.Contains(sv)) return;
                if (!dt.Columns.Contains(_markPropertyName)) return;
                // Every row is written, both columns must exist, and flags set by an earlier call
                // are overwritten; values A, B, A with _value "A" give 1, 0, 1.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    object v = dt.Rows[i][sv];
                    if (v != DBNull.Value && v.ToString().Equals(_value))
                    {
                        dt.Rows[i][_markPropertyName] = _trueValue;
                    }
                    else
                    {
                        dt.Rows[i][_markPropertyName] = _falseValue;
                    }
                }
            }
            else
            {
                IEnumerable<object> obs = items as IEnumerable<object>;
                if (obs == null) return;

                object currObj;
                foreach (object ob in obs)
                {
                    currObj = Entity.GetProperty(ob, sv);
                    if (currObj != null && currObj.ToString().Equals(_value))
                    {
                        Entity.SetProperty(ob, _markPropertyName, _trueValue);
                    }
                    else
                    {
                        Entity.SetProperty(ob, _markPropertyName, _falseValue);
                    }
                }

            }
        }

    }
}
