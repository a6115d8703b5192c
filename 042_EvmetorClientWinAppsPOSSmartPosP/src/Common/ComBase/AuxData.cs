/*
 * Holds an auxiliary operation as three strings: an action, a field list and the matching field
 * values. Each property only wraps its private field, and nothing here splits, parses or pairs
 * Fields with FieldValues.
 */
using System;
using Microsoft.Common;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase
{
    [Serializable]
    public class AuxData
    {
        private string m_action;
        /// <summary>
        /// 辅助操作
        /// </summary>	
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        private string m_fields;
        /// <summary>
        /// 辅助操作数据字段
        /// </summary>	
        public string Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        private string m_fieldValues;
        /// <summary>
        /// 辅助操作数据字段值
        /// </summary>	
        public string FieldValues
        {
            get { return m_fieldValues; }
            set { m_fieldValues = value; }
        }
    }
}
