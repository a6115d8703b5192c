/*
 * Keeps two string status markers for a record. Checked starts as "0" while ModifyStatus starts
 * null, so a new instance has a defined checked value but no modify status.
 */
using System;
using Microsoft.Common;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase
{
    [Serializable]
    public class AuxState
    {
        private string m_modifyStatus;
        /// <summary>
        /// 修改状态
        /// </summary>	
        public string ModifyStatus
        {
            get { return m_modifyStatus; }
            set { m_modifyStatus = value; }
        }

        private string m_checked = "0";
        /// <summary>
        /// 选中状态
        /// </summary>	
        public string Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }
    }
}
