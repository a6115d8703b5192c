/*
 * Helpers for Windows Forms screens: finding or creating a single child form or control by exact
 * type, and switching top-level menu items. Others stretch a form's background image, fill a
 * ListView from a DataView, rewrite an <add key=...> line in the executable's .config file, and
 * commit a pending binding edit. Apart from SetKeyValue, which reads and rewrites a file, each
 * method works only on the objects passed in.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Microsoft.Common;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 界面公共处理类
    /// </summary>
    public class UITool
    {
        /// <summary>
        /// 查找下级子窗口，子窗口只能是一个实例
        /// </summary>
        /// <param name="_form">_form</param>
        /// <param name="_type">_type</param>
        /// <returns>子窗口</returns>
        public static Form FindChildForm(Form _form, Type _type)
        {
            // Only MDI children are searched, and the type must match exactly, so a subclass of
            // _type is not found. The first match is returned, or null if there is none.
            foreach (Form child in _form.MdiChildren)
            {
                if (child.GetType() == _type)
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// 加载子控件
        /// </summary>
        /// <param name="_container">容器</param>
        /// <param name="_type">子控件类型</param>
        /// <typeparam name="T">类型T</typeparam>
        /// <returns>T</returns>
        public static T LoadChildControl<T>(Control _container, Type _type) where T : class, new()
        {
            // An existing child of exactly _type is reused, so repeated calls return the same
            // instance. If that child is not a T, the as-cast gives null.
            foreach (Control ctrl in _container.Controls)
            {
                if (ctrl.GetType() == _type)
                {
                    return ctrl as T;
                }
            }

            T t = Assemble.CreateInstance(_type) as T;

            Control tmpCtrl = t as Control;
            // Only a created Control is docked and added to the container. Any other object is
            // returned without being attached.
            if (tmpCtrl != null)
            {
                tmpCtrl.Dock = DockStyle.Fill;
                if (tmpCtrl is Form)
                {
                    Form _entryForm = tmpCtrl as Form;
                    // TopLevel is cleared before the Add below because a top-level form cannot
                    // become a child control. Visible is set because a newly created form starts
                    // hidden.
                    _entryForm.TopLevel = false;
                    _entryForm.Visible = true;
                }
                _container.Controls.Add(tmpCtrl);
            }


            return t;
        }

        /// <summary>
        /// 设置菜单项是否可见
        /// </summary>
        /// <param name="_menu">_menu</param>
        /// <param name="_visibleValue">可见</param>
        public static void SetMenuVisible(MainMenu _menu, bool _visibleValue)
        {
            // Only the top-level items change; submenu items keep their own Visible values.
            for (int i = 0; i < _menu.MenuItems.Count; i++)
            {
                _menu.MenuItems[i].Visible = _visibleValue;
            }
        }

        /// <summary>
        /// 背景图
        /// </summary>
        /// <param name="_form">窗体</param>
        /// <param name="_backGroundImage">背景图</param>
        public static void SetBackGroundImage(Form _form, Image _backGroundImage)
        {
            _form.BackgroundImage = _backGroundImage;
            // Each call subscribes another handler, so calling this twice on one form draws the
            // image twice on every paint.
            _form.Paint += new PaintEventHandler(_form_Paint);
        }

        private static void _form_Paint(object sender, PaintEventArgs e)
        {
            Form frm = (Form)sender;
            Image _backGroundImage = frm.BackgroundImage;
            // The image is read at paint time and stretched to the form's outer Width and Height,
            // so a later BackgroundImage change is picked up. If BackgroundImage is null at that
            // point, DrawImage throws.
            e.Graphics.DrawImage(_backGroundImage, 0, 0, frm.Width, frm.Height);
        }

        /// <summary>
        /// 加载ListView控件数据
        /// </summary>
        /// <param name="_dataView">DataView对象</param>
        /// <param name="_fields">显示列</param>
        /// <param name="_listView">注意，如果要打钩，请指定Tag</param>
        /// <param name="_filterColName">过滤ListView框选列的字段名</param>
        /// <param name="_filterColValue">过滤ListView框选列的字段值</param>
        public static void LoadListViewData(DataView _dataView, string _fields, ListView _listView, string _filterColName, object _filterColValue)
        {
            // BeginUpdate suspends repainting while the rows are added, and EndUpdate below
            // redraws once.
            _listView.BeginUpdate();
            _listView.Items.Clear();

            string[] values = _fields.Split(',');
            ListViewItem lvi = null;
            for (int i = 0; i < _dataView.Count; i++)
            {
                lvi = new ListViewItem();
                // Given "Code, Name", the Code column becomes the item text and Name the single
                // sub-item. Field names are trimmed, but only sub-item values are trimmed, not the
                // item text. Tag keeps the row view, so the row can be reached from a selected
                // item.
                lvi.Text = _dataView[i][values[0].Trim()].ToString();
                lvi.Tag = _dataView[i];
                for (int j = 0; j < values.Length - 1; j++)
                {
                    lvi.SubItems.Add(_dataView[i][values[j + 1].Trim()].ToString().Trim());
                }

                _listView.Items.Add(lvi);
                // Items are checked only when a filter column is given and its trimmed text equals
                // the trimmed filter value; a null filter value checks no item.
                if (_filterColName != null && _filterColName != "" && _filterColValue != null)
                {
                    if (_dataView[i][_filterColName].ToString().Trim() == _filterColValue.ToString().Trim())
                    {
                        lvi.Checked = true;
                    }
                }
            }

            _listView.EndUpdate();
        }

        /// <summary>
        /// 设置Key值
        /// </summary>
        /// <param name="_key">Key</param>
        /// <param name="_value">Value</param>
        public static void SetKeyValue(string _key, string _value)
        {
            string configPath = Application.ExecutablePath + ".config";
            StreamReader sr = new StreamReader(configPath);
            string _origContent = "";
            // Lines are matched on their trimmed start, and the closing quote in the pattern keeps
            // key "A" from matching a line for key "AB". Every matching line is replaced, and a
            // key with no line adds nothing.
            while (sr.Peek() > 0)
            {
                string _line = sr.ReadLine();
                string _keyString = string.Format("<add key=\"{0}\"", _key);
                if (_line.Trim().IndexOf(_keyString) == 0)
                {
                    // The replacement line is rebuilt with two tabs, and the value is XML-escaped
                    // so quotes or angle brackets keep the file well formed.
                    _origContent += string.Format("\t\t<add key=\"{0}\" value=\"{1}\"/>", _key, System.Security.SecurityElement.Escape(_value)) + "\r\n";
                }
                else
                {
                    _origContent += _line + "\r\n";

                }
            }

            // The reader must be closed before the same path is opened for writing. The whole
            // file, held in _origContent, is then written back with "\r\n" ending every line.
            sr.Close();

            StreamWriter sw = new StreamWriter(configPath);
            sw.Write(_origContent);
            sw.Close();
        }

        /// <summary>
        /// 结束编辑
        /// </summary>
        /// <param name="_control">包含编辑的控件</param>
        /// <param name="_dataObject">数据对象</param>
        public static void EndEdit(Control _control, object _dataObject)
        {
            // The binding manager for _dataObject in the control's BindingContext ends the current
            // item's edit, which pushes pending control values into the data source.
            _control.BindingContext[_dataObject].EndCurrentEdit();
        }
    }
}
