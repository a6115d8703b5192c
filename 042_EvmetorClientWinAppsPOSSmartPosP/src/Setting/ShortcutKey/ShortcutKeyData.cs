/*
 * Plain data holder for one shortcut key setting: a code, a display name and the key combination
 * as text. Each property reads and writes its backing field with no checks, so any string,
 * including null, is kept as given.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.ShortcutKey
{
    /// <summary>
    /// 快捷键
    /// </summary>
    public class ShortcutKeyData
    {
        private string m_code;
        /// <summary>
        /// Code
        /// </summary>
        public String Code
        {
            get
            {
                return m_code;
            }
            set
            {
                m_code = value;
            }
        }
        private string m_name;
        /// <summary>
        /// 名称
        /// </summary>
        public String Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        private string m_keys;
        /// <summary>
        /// 快捷键
        /// </summary>
        public string Keys
        {
            get { return m_keys; }
            set { m_keys = value; }
        }



    }
}
