/*
 * Bundles the parameters of a list or search request: caller and action strings, a field list, raw
 * where and order-by text, a tenant id, theme ids, a disabled filter, a search key with its fields
 * and result count, and a code rule key. Every property is a plain get and set with no checks, so
 * any parsing or validation happens wherever the query is consumed.
 */
using System;

namespace Evmetor.ShopERP.Server.ModelData.Common.ComBase
{
    [Serializable]
    public class BaseQuery
    {
        private string m_caller;
        private string m_action;
        private string m_fields;
        private string m_where;
        private string m_orderBy;
        /// <summary>
        /// Tenant id and search count are ints and read 0 when not set, while every string field
        /// reads null.
        /// </summary>
        private int m_tenantId;
        private string m_themeIds;
        private string m_isDisabled;
        private string m_searchKey;
        private string m_searchFields;
        private int m_searchNum;
        private string m_codeRuleKey;

        public BaseQuery()
        {
        }

        public string Caller
        {
            get { return m_caller; }
            set { m_caller = value; }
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

        /// <summary>
        /// Kept exactly as given; nothing in this class escapes, trims or validates the text.
        /// </summary>
        public string Where
        {
            get { return m_where; }
            set { m_where = value; }
        }

        public string OrderBy
        {
            get { return m_orderBy; }
            set { m_orderBy = value; }
        }

        public int TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        public string ThemeIds
        {
            get { return m_themeIds; }
            set { m_themeIds = value; }
        }

        public string IsDisabled
        {
            get { return m_isDisabled; }
            set { m_isDisabled = value; }
        }

        public string SearchKey
        {
            get { return m_searchKey; }
            set { m_searchKey = value; }
        }

        public string SearchFields
        {
            get { return m_searchFields; }
            set { m_searchFields = value; }
        }

        public int SearchNum
        {
            get { return m_searchNum; }
            set { m_searchNum = value; }
        }

        public string CodeRuleKey
        {
            get { return m_codeRuleKey; }
            set { m_codeRuleKey = value; }
        }
    };
}
