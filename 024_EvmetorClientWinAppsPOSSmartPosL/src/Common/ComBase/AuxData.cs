/*
 * Holds three free-form strings (an action, a field list and their values) as a serializable side
 * record that BaseData creates when first read. The setters store values as given, and nothing
 * here parses Fields or FieldValues or checks that they match.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class AuxData
    {
        /// <summary>
        /// All three fields are null until assigned, because this class sets no defaults.
        /// </summary>
        private string m_action;
        private string m_fields;
        private string m_fieldValues;

        public AuxData()
        {
        }

        public string Action
        {
            get
            {
                return this.m_action;
            }
            set
            {
                this.m_action = value;
            }
        }

        public string Fields
        {
            get
            {
                return this.m_fields;
            }
            set
            {
                this.m_fields = value;
            }
        }

        public string FieldValues
        {
            get
            {
                return this.m_fieldValues;
            }
            set
            {
                this.m_fieldValues = value;
            }
        }
    }
}
