/*
 * Carries the parameters of a list query: caller, action, requested fields, where and order-by
 * text, tenant identity, a disabled filter, search text with the fields it applies to, a count and
 * a visibility flag. It only holds values; nothing here validates, combines or checks Where and
 * OrderBy. Derived query classes add their own criteria on top of these shared settings.
 */
using System;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase
{
    [Serializable]
    public class BaseQuery
    {
        private string m_caller;
        /// <summary>
        /// 调用者
        /// </summary>	
        public string Caller
        {
            get { return m_caller; }
            set { m_caller = value; }
        }

        private string m_action;
        /// <summary>
        /// 操作命令
        /// </summary>	
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        private string m_fields;
        /// <summary>
        /// 需要查询的字段
        /// </summary>	
        public string Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        private string m_where;
        /// <summary>
        /// 查询的条件
        /// </summary>	
        public string Where
        {
            get { return m_where; }
            set { m_where = value; }
        }
        /// <summary>
        /// 查询分拣条件
        /// </summary>
        private string m_orderBy;
        public string OrderBy
        {
            get { return m_orderBy; }
            set { m_orderBy = value; }
        }

        private int m_tenantId;
        /// <summary>
        /// 租户Id
        /// </summary>	
        public int TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        private string m_tenantCode;
        /// <summary>
        /// 租户编号
        /// </summary>	
        public string TenantCode
        {
            get { return m_tenantCode; }
            set { m_tenantCode = value; }
        }

        /// <summary>
        /// Unlike BaseData's disabled flag, this field has no initialiser and starts null rather
        /// than "0".
        /// </summary>
        private string m_isDisabled;
        /// <summary>
        /// 查询是否含禁用的,""全部，"1"禁用，"0"否
        /// </summary>	
        public string IsDisabled
        {
            get { return m_isDisabled; }
            set { m_isDisabled = value; }
        }

        private string m_searchText;
        /// <summary>
        /// 查询过滤文本
        /// </summary>
        public string SearchText
        {
            get { return m_searchText; }
            set { m_searchText = value; }
        }

        private string m_searchFields;
        /// <summary>
        /// 查询过滤字段
        /// </summary>
        public string SearchFields
        {
            get { return m_searchFields; }
            set { m_searchFields = value; }
        }


        /// <summary>
        /// An int defaulting to 0 until set.
        /// </summary>
        private int m_searchNum;
        /// <summary>
        /// 查询取数据编码数目
        /// </summary>
        public int SearchNum
        {
            get { return m_searchNum; }
            set { m_searchNum = value; }
        }

        public bool Isvisiable { get; set; }
    }
}
