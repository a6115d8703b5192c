/*
 * Holds two free-form strings, an action and a field list, that travel with a record; both start
 * null and nothing here checks their content.
 */
using System;

namespace Evmetor.ShopERP.Server.ModelData.Common.ComBase
{
    [Serializable]
    public class AuxData
    {
        private string m_action;
        private string m_fields;

        public AuxData()
        {
        }

        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        public string Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }
    };
}
