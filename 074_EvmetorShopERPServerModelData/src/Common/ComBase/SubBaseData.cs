/*
 * Base for child rows that carry only an action string, which is marked NotCompare and stays null
 * until assigned.
 */
using System;
using Microsoft.Common;

namespace Evmetor.ShopERP.Server.ModelData.Common.ComBase
{
    [Serializable]
    public class SubBaseData
    {
        private string m_action;

        public SubBaseData()
        {
        }

        [NotCompare]
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }
    }
}
