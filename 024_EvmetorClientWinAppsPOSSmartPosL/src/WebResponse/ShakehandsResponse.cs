/*
 * Handshake reply that extends ApiResponse with a handshake string, host name, a hex id, an
 * activation flag, an optional register type, a push server string and a tenant id. Code and
 * Message come from the base class, so a fresh reply also starts with Code 1. Each added property
 * only copies its field.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.WebResponse
{
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.WebResponse.Base;

    public class ShakehandsResponse : ApiResponse
    {
		private string shakehands;
		private string hostname;
		/// <summary>
		/// HexUserId reads and writes this field; it stays a string and is never converted to a
		/// number here.
		/// </summary>
		private string hexoperatorid;
		/// <summary>
		/// Defaults to false.
		/// </summary>
		private bool isneedactivated;
		/// <summary>
		/// Nullable, so RegisterType is null when no value is given, which is distinct from 0.
		/// </summary>
		private short? registertype;
		private string rabbitpushserver;
		/// <summary>
		/// This TenantId belongs to the reply; ApiRequest has its own TenantId, and nothing links
		/// the two.
		/// </summary>
		private long tenantid;

		public string Shakehands
        {
            get
            {
                return this.shakehands;
            }
            set
            {
                this.shakehands = value;
            }
        }

        public string HostName
        {
            get
            {
                return this.hostname;
            }
            set
            {
                this.hostname = value;
            }
        }

        public string HexUserId
        {
            get
            {
                return this.hexoperatorid;
            }
            set
            {
                this.hexoperatorid = value;
            }
        }

        public bool IsNeedActivated
        {
            get
            {
                return this.isneedactivated;
            }
            set
            {
                this.isneedactivated = value;
            }
        }
        public short? RegisterType
        {
            get
            {
                return this.registertype;
            }
            set
            {
                this.registertype = value;
            }
        }

        public string RabbitPushServer
        {
            get
            {
                return this.rabbitpushserver;
            }
            set
            {
                this.rabbitpushserver = value;
            }
        }

        public long TenantId
        {
            get
            {
                return this.tenantid;
            }
            set
            {
                this.tenantid = value;
            }
        }
    }
}
