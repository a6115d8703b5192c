/*
 * Carries filter values for looking up attached properties: single ids as longs, lists of ids as
 * strings, and a flag that starts at "1".
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty
{
    [Serializable]
    public class AttachPropertyQuery : BaseQuery
    {
        private long m_brandId;
        private long m_itemId;
        /// <summary>
        /// ItemIds and SubdIds are plain strings; this class does not parse them or check their
        /// format.
        /// </summary>
        private string m_itemIds;
        /// <summary>
        /// Defaults to "1" rather than null, so the flag has a value unless it is set to null.
        /// </summary>
        private string m_isAttachPropertyItem = "1";

        public AttachPropertyQuery()
        {
        }

        public long BrandId
        {
            get { return m_brandId; }
            set { m_brandId = value; }
        }

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        public string ItemIds
        {
            get { return m_itemIds; }
            set { m_itemIds = value; }
        }

        public long SubdId { get; set; }
        public string SubdIds { get; set; }

        /// <summary>
        /// 是否附属属性的商品,不等于该值的都查出来
        /// </summary>
        public string IsAttachPropertyItem
        {
            get { return m_isAttachPropertyItem; }
            set { m_isAttachPropertyItem = value; }
        }
    }
} 
