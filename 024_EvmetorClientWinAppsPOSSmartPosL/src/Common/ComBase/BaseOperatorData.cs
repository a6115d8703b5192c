/*
 * Serializable base for records that keep who created and who last changed them, each as an int id
 * plus a display name.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase
{
    [Serializable]
    public class BaseOperatorData : BaseData
    {
        private int m_creatorId;
        /// <summary>
        /// 制单人Id
        /// </summary>
        public int CreatorId
        {
            get { return m_creatorId; }
            set { m_creatorId = value; }
        }

        private string m_creatorName;
        /// <summary>
        /// 制单人姓名
        /// </summary>
        public string CreatorName
        {
            get { return m_creatorName; }
            set { m_creatorName = value; }
        }

        /// <summary>
        /// An int here, while MemberData keeps its own UpdatorId as a long.
        /// </summary>
        private int m_updatorId;
        /// <summary>
        /// 修改人Id
        /// </summary>
        public int UpdatorId
        {
            get { return m_updatorId; }
            set { m_updatorId = value; }
        }

        private string m_updatorName;
        /// <summary>
        /// 修改人
        /// </summary>
        public string UpdatorName
        {
            get { return m_updatorName; }
            set { m_updatorName = value; }
        }
    }
}
