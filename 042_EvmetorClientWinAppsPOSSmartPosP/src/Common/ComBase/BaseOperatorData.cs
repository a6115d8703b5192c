/*
 * Extends BaseData with who created and who last updated a record, as an int id and a name for
 * each. The ids default to 0 and the names to null until set. Nothing here fills them in, and
 * BaseData's lazily created AuxData and AuxState carry over unchanged.
 */
using System;
using Microsoft.Common;
using Microsoft.WinControls;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase
{
    [Serializable]
    public class BaseOperatorData : BaseData
    {
        private int m_creatorId;
        /// <summary>
        /// 创建用户Id
        /// </summary>	
        public int CreatorId
        {
            get { return m_creatorId; }
            set { m_creatorId = value; }
        }

        private string m_creatorName;
        /// <summary>
        /// 创建人名
        /// </summary>	
        public string CreatorName
        {
            get { return m_creatorName; }
            set { m_creatorName = value; }
        }

        private int m_updatorId;
        /// <summary>
        /// 更新用户Id
        /// </summary>	
        public int UpdatorId
        {
            get { return m_updatorId; }
            set { m_updatorId = value; }
        }

        private string m_updatorName;
        /// <summary>
        /// 更新人名
        /// </summary>	
        public string UpdatorName
        {
            get { return m_updatorName; }
            set { m_updatorName = value; }
        }

        public BaseOperatorData() { }
    }
}
