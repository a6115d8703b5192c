/*
 * Query filter over CategoryId and SubdId, both defaulting to 0; unlike ItemRecommendData it has
 * no ItemId field.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 单品推荐组合Query
    /// </summary>
    [System.Serializable()]
    public class ItemRecommendQuery : BaseQuery
    {
        private long m_categoryId;

        public long CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }

        private long m_subdId;

        public long SubdId
        {
            get { return m_subdId; }
            set { m_subdId = value; }
        }
    }
}
