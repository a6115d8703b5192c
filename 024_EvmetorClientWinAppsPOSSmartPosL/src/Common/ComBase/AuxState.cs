/*
 * Serializable status record that BaseData creates when first read, holding a modify status and a
 * checked flag as strings.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class AuxState
    {
        private string m_modifyStatus;
        /// <summary>
        /// A fresh instance has Checked set to "0" and ModifyStatus set to null.
        /// </summary>
        private string m_checked = "0";

        public AuxState()
        {
        }

        public string Checked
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

        public string ModifyStatus
        {
            get
            {
                return this.m_modifyStatus;
            }
            set
            {
                this.m_modifyStatus = value;
            }
        }
    }
}
