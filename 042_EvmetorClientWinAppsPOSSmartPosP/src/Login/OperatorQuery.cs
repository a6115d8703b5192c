/*
 * A filter for operator lookups built on BaseQuery, with a single id and code plus plural id and
 * code fields. The ids are kept as strings, unlike the long ids in OperatorData, so whatever
 * consumes the query must convert them.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login
{
	public class OperatorQuery : BaseQuery
	{
		public OperatorQuery()
		{
		}

        public string OperId
        {
            get
            {
                return this.m_operId;
            }

            set
            {
                this.m_operId = value;
            }
        }

        public string OperIds
        {
            get
            {
                return this.m_operIds;
            }

            set
            {
                this.m_operIds = value;
            }
        }

        public string Code
        {
            get
            {
                return this.m_code;
            }

            set
            {
                this.m_code = value;
            }
        }

        public string Codes
        {
            get
            {
                return this.m_codes;
            }

            set
            {
                this.m_codes = value;
            }
        }

        /// <summary>
        /// m_operId and m_operIds start as null while m_code and m_codes start empty, so a check
        /// for an unset filter has to allow for both null and empty strings.
        /// </summary>
        private string m_operId;

        private string m_operIds;

        private string m_code = string.Empty;

        private string m_codes = string.Empty;
    }
}
