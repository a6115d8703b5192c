/*
 * Holds two parts of a select tree's settings, presentation options and a data source query, in
 * fields that the properties read and write without checks, so both stay null until assigned.
 */
using Microsoft.Common.DataSource;
using System;

namespace Microsoft.WinControls.Default.SelectControl.Config
{
    /// <summary>
    /// Runtime serialization also needs the type of each non-null field to be serializable.
    /// </summary>
    [Serializable]
    public class SelectTreeConfigData
    {
        private SelectTreePresentConfigData m_presentConfig;

        private DataSourceQuery m_queryConfig;

        public SelectTreeConfigData() { }

        public SelectTreePresentConfigData PresentConfig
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

        public DataSourceQuery DataSourceQuery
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
