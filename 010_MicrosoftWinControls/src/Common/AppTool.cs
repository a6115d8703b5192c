/*
 * Turns shortcut key names into integer key codes, places forms and finds controls inside
 * containers, and reads the running executable's path. It also copies control and image-list
 * references between objects by matching field names through reflection. GetShortKeysValue splits
 * a combined shortcut and adds up what GetShortKeyValue returns for each part. The static methods
 * keep no state between calls.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 应用程序处理类
    /// </summary>
    public class AppTool
    {
        /// <summary>
        /// 取快捷键值
        /// </summary>
        /// <param name="_key"> 快捷键 </param>
        /// <returns>快捷键值</returns>
        public static int GetShortKeyValue(string _key)
        {
            // A one-character name returns its character code unchanged, so "A" gives 65 and "a"
            // gives 97. A null name throws here, and an empty one falls through to the switch and
            // yields 0.
            if (_key.Length == 1)
            {
                return _key[0];
            }
            else if (_key.Length == 2 && (_key == "D0" || _key == "D1" || _key == "D2" || _key == "D3" || _key == "D4" || _key == "D5" || _key == "D6" || _key == "D7" || _key == "D8" || _key == "D9"))
            {
                // D0 to D9 return the code of the digit character, so "D5" gives 53.
                return _key.Substring(1, 1)[0];
            }

            int retKeyValue = 0;
            // Names the switch does not list return 0, so an unknown part adds nothing to a
            // combined sum. Matching is case-sensitive, so "ctrl" also gives 0.
            switch (_key)
            {
                case "Alt":
                    retKeyValue = (int)Keys.Alt;
                    break;
                case "Control":
                    retKeyValue = (int)Keys.Control;
                    break;
                case "Ctrl":
                    retKeyValue = (int)Keys.Control;
                    break;
                case "Shift":
                    retKeyValue = (int)Keys.Shift;
                    break;
                case "F1":
                    retKeyValue = (int)Keys.F1;
                    break;
                case "F2":
                    retKeyValue = (int)Keys.F2;
                    break;
                case "F3":
                    retKeyValue = (int)Keys.F3;
                    break;
                case "F4":
                    retKeyValue = (int)Keys.F4;
                    break;
                case "F5":
                    retKeyValue = (int)Keys.F5;
                    break;
                case "F6":
                    retKeyValue = (int)Keys.F6;
                    break;
                case "F7":
                    retKeyValue = (int)Keys.F7;
                    break;
                case "F8":
                    retKeyValue = (int)Keys.F8;
                    break;
                case "F9":
                    retKeyValue = (int)Keys.F9;
                    break;
                case "F10":
                    retKeyValue = (int)Keys.F10;
                    break;
                case "F11":
                    retKeyValue = (int)Keys.F11;
                    break;
                case "F12":
                    retKeyValue = (int)Keys.F12;
                    break;
            }

            return retKeyValue;
        }

        /// <summary>
        /// 取快捷键值
        /// </summary>
        /// <param name="_keys"> 快捷键 </param>
        /// <returns>快捷键值</returns>
        public static int GetShortKeysValue(string _keys)
        {
            // Parts are not trimmed, so "Ctrl + A" yields "Ctrl " and " A". Neither is recognized,
            // and the total is 0.
            string[] values = _keys.Split('+');
            int retKeyValue = 0;
            foreach (string v in values)
            {
                // Codes are added, not OR-ed: "Ctrl+Shift+F1" gives 131072 + 65536 + 112 = 196720.
                // A repeated part is counted twice.
                retKeyValue += GetShortKeyValue(v);
            }

            return retKeyValue;
        }

        /// <summary>
        /// 取程序运行目录
        /// </summary>
        /// <returns>程序运行目录</returns>
        public static string GetRunPath()
        {
            // Strips the file name at the last directory separator, so "C:\App\run.exe" gives "C:\App"
            // without a trailing separator.
            return Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// 取程序运行文件名
        /// </summary>
        /// <returns>程序运行文件名</returns>
        public static string GetRunFileName()
        {
            // Splits only at the last backslash, so "C:\App\run.exe" gives "run.exe". With no
            // backslash, LastIndexOf returns -1 and the whole path comes back.
            return Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\") + 1);
        }

        /// <summary>
        /// 添加窗体容器中
        /// </summary>
        /// <param name="_container">容器</param>
        /// <param name="_form">窗体</param>
        public static void AddFormToContainer(Control _container, Form _form)
        {
            // A top-level form cannot be added to another control's Controls collection, so
            // TopLevel must be cleared before the Add below. Visibility is not changed here, so
            // the caller still has to show the form.
            _form.TopLevel = false;
            _form.FormBorderStyle = FormBorderStyle.None;
            _form.Dock = DockStyle.Fill;
            _container.Controls.Add(_form);
        }

        /// <summary>
        /// 取容器指定的控件
        /// </summary>
        /// <param name="_container">容器</param>
        /// <param name="_fullName">(类)完全限定名称</param>
        /// <returns>指定控件</returns>
        public static Control GetControlFromContainer(Control _container, string _fullName)
        {
            // Only direct children are searched, and the first whose exact runtime type name
            // matches is returned. A derived type does not match its base type's name, and no
            // match gives null.
            foreach (Control ctrl in _container.Controls)
            {
                if (ctrl.GetType().FullName == _fullName)
                {
                    return ctrl;
                }
            }

            return null;
        }

        /// <summary>
        /// 复制控件成分
        /// </summary>
        /// <param name="_source">源控件</param>
        /// <param name="_target">目标控件</param>
        public static void CopyUserInfterfaceElements(Control _source, object _target)
        {
            // Passing false makes every field except "components" a candidate, whatever its
            // accessibility.
            CopyUserInfterfaceElements(_source, _target, false);
        }

        /// <summary>
        /// 复制控件成分
        /// </summary>
        /// <param name="_source">源控件</param>
        /// <param name="_target">目标控件</param>
        /// <param name="_isOlnyProtected">不复制删除子窗口部分，只处理Protected以上可见部分</param>
        public static void CopyUserInfterfaceElements(Control _source, object _target, bool _isOlnyProtected)
        {
            Type sourceType = _source.GetType();
            FieldInfo[] sourceFields = sourceType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.GetProperty);
            Type targetType = _target.GetType();
            FieldInfo[] targetFields = targetType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.GetProperty);

            // Each source field is matched against the target's fields by name and by field type
            // full name, so a field is copied only when both types declare it with the same name
            // and type.
            foreach (FieldInfo sourceFieldInfo in sourceFields)
            {
                string sourceName = sourceFieldInfo.Name;
                // A field named "components" is always skipped. With _isOlnyProtected set, any
                // field that is not plain protected is skipped too. A field named "imageList" is
                // never skipped, so a private imageList is still copied.
                if ((sourceName == "components"
                    || _isOlnyProtected && (!sourceFieldInfo.IsFamily))
                    && sourceName != "imageList")
                {
                    continue;
                }

                foreach (FieldInfo targetFieldInfo in targetFields)
                {
                    string targetName = targetFieldInfo.Name;
                    if (targetName == sourceName && targetFieldInfo.FieldType.FullName == sourceFieldInfo.FieldType.FullName)
                    {
                        object val = sourceFieldInfo.GetValue(_source);
                        // Only Control and ImageList values are assigned, and the target gets the
                        // same instance the source holds, so both objects then point at one
                        // control. Null and other values leave the target field as it was.
                        if (val is Control || val is ImageList)
                        {
                            targetFieldInfo.SetValue(_target, val);
                        }

                        // The search stops at the first name-and-type match, even when nothing was
                        // assigned.
                        break;
                    }
                }
            }
        }
    }
}
