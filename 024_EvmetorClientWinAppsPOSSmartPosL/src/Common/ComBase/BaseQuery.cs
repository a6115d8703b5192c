/*
 * Serializable base for every query class here, holding the fields shared by all lookups: caller
 * and action tags, raw field list, filter and sort text, tenant, disabled flag and fuzzy search
 * settings. None of its properties check or combine values; each returns exactly what was stored.
 * Derived queries add their own filters and inherit these.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase
{
    /// <summary>
    /// 查询接口公用的查询字段。
    /// </summary>
    [Serializable]
    public class BaseQuery
    {
        /// <summary>
        /// Free text naming the calling module; this class never reads it.
        /// </summary>
        private string m_caller;
        /// <summary>
        /// 哪个模块在调用查询，非常有用de一个字段，用于精确控制返回数据（比如好多表都有Memo字段，但他们的意义各不一样）
        /// </summary>
        public string Caller
        {
            get { return m_caller; }
            set { m_caller = value; }
        }

        private string m_action;
        /// <summary>
        /// action行为，用于细分查询（比如调拨单，仅需要查询已经审核的，审核或者未审核的，入库调拨，出库调拨，锁单的等等）
        /// </summary>
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        /// <summary>
        /// Raw text for the columns to return; it is stored as given, not checked.
        /// </summary>
        private string m_fields;
        /// <summary>
        /// 查询字段
        /// </summary>
        public string Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        /// <summary>
        /// Raw condition text stored unchanged; whatever builds the final statement from it decides
        /// how it is combined.
        /// </summary>
        private string m_where;
        /// <summary>
        /// 查询条件,比如 where Id=100 or ...
        /// </summary>
        public string Where
        {
            get { return m_where; }
            set { m_where = value; }
        }

        /// <summary>
        /// Raw sort text, stored as given.
        /// </summary>
        private string m_orderBy;
        /// <summary>
        /// order by ...
        /// </summary>
        public string OrderBy
        {
            get { return m_orderBy; }
            set { m_orderBy = value; }
        }

        /// <summary>
        /// An int here, while OperatorData and LoginLogsData keep TenantId as a long.
        /// </summary>
        private int m_tenantId;
        /// <summary>
        /// TenantId
        /// </summary>
        public int TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        private string m_tenantCode;
        /// <summary>
        /// 租户代码
        /// </summary>
        public string TenantCode
        {
            get { return m_tenantCode; }
            set { m_tenantCode = value; }
        }

        /// <summary>
        /// A string, not bool, so callers compare against text values; null means it was never set.
        /// </summary>
        private string m_isDisabled;
        /// <summary>
        /// 是否禁用
        /// </summary>
        public string IsDisabled
        {
            get { return m_isDisabled; }
            set { m_isDisabled = value; }
        }

        private string m_searchText;
        /// <summary>
        /// 模糊查询文本
        /// </summary>
        public string SearchText
        {
            get { return m_searchText; }
            set { m_searchText = value; }
        }

        /// <summary>
        /// One string holding several field markers; the documented example separates them with
        /// commas.
        /// </summary>
        private string m_searchFields;
        /// <summary>
        /// 进行模糊查询的多个字段，（如：1,2,3）
        /// </summary>
        public string SearchFields
        {
            get { return m_searchFields; }
            set { m_searchFields = value; }
        }

        /// <summary>
        /// Starts at 0, which the comment below defines as "return every record"; values 1 to 5
        /// select the special behaviours listed.
        /// </summary>
        private int m_searchNum = 0;
        /// <summary>
        /// 为0时，查询全部记录（兼容老代码，默认为0，查询全部记录）；
        /// 当大于0时，根据需要查询的记录数量去查询；
        /// 1，通过T-SQL的TOP语句，查询订单前n条记录；
        /// 2，给点菜系统使用；
        /// 3，取值与取桌台的语句相同；
        /// 4，与FastCode同，以搜索码长度决定是否只取首记录，若是4则表示SearchText是MemberCode；
        /// 5，若是5，则表示是填的积分卡号，此时查询情况同4.
        /// </summary>
        public int SearchNum
        {
            get { return m_searchNum; }
            set { m_searchNum = value; }
        }
    }
}
