/*
 * A serializable holder pairing a list's presentation settings with its data-source query. Both
 * properties are plain get and set over fields that start null.
 */
using System;


namespace Microsoft.WinControls.Default.SelectControl.Config
{
    /// <summary>
    /// For a binary serialization of this class to succeed, the object held in each field must
    /// itself be serializable.
    /// </summary>
    [Serializable]
    public class ListConfig
    {
        private ListPresentConfig m_presentConfig;

        private Microsoft.Common.DataSource.DataSourceQuery m_queryConfig;

        public ListConfig() 
        { 
        }

        /// <summary>
        /// 获取或设置 展示样式配置
        /// </summary>
        public ListPresentConfig PresentConfig
        {
            get
            {
                return m_presentConfig;
            }
            set
            {
                m_presentConfig = value;
            }
        }

        public Microsoft.Common.DataSource.DataSourceQuery DataSoureQuery
        {
            get
            {
                return m_queryConfig;
            }
            set
            {
                m_queryConfig = value;
            }
        }
    }
}
