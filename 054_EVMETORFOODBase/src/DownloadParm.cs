/*
 * A serializable pair of strings naming a table and its display name. Both default to empty and
 * are filled either through the two-argument constructor or through the parameterless constructor
 * followed by the property setters.
 */
using System;
using System.Xml.Serialization;

namespace EVMETOR.FOOD.Transfer
{
    [Serializable]
    public class DownloadParm
    {
        /// <summary>
        /// 表名
        /// </summary>
        private string _tableName = string.Empty;
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        /// <summary>
        /// 表显示名称
        /// </summary>
        private string _dispalyName = string.Empty;

        /// <summary>
        /// 表显示名称
        /// </summary>
        public string DispalyName
        {
            get { return _dispalyName; }
            set { _dispalyName = value; }
        }

        /// <summary>
        /// Arguments come display name first and table name second, the reverse of the field order
        /// above, so swapped arguments store each string in the other field with no error.
        /// </summary>
        public DownloadParm(string displayName,string tableName)
        {
            _dispalyName = displayName;
            _tableName = tableName;
        }

        public DownloadParm()
        {
        }

    }
}
