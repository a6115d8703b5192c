/*
 * Carries a record's editing state as two strings: a modify status that starts null and a checked
 * flag that starts as "0" instead of null.
 */
using System;

namespace Evmetor.ShopERP.Server.ModelData.Common.ComBase
{
    [Serializable]
    public class AuxState
    {
        private string m_modifyStatus;
        private string m_checked = "0";

        public AuxState()
        { }

        public string Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        public string ModifyStatus
        {
            get { return m_modifyStatus; }
            set { m_modifyStatus = value; }
        }
    };
}
