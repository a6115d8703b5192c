/*
 * Holds a shortcut's code and name together with its key text, all three strings with no parsing,
 * so the key combination stays in whatever text form it was saved in.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.ShortcutKey
{
    using System.Runtime.CompilerServices;

    public class ShortcutKeyData
    {
        private string m_code;
        private string m_name;
        private string m_keys;

        public string Code
        {
            get
            {
                return this.m_code;
            }
            set
            {
                this.m_code = value;
            }
        }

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

        /// <summary>
        /// Keys is plain text; nothing here checks it against valid key names or against other
        /// entries for duplicates.
        /// </summary>
        public string Keys
        {
            get
            {
                return this.m_keys;
            }
            set
            {
                this.m_keys = value;
            }
        }
    }
}
