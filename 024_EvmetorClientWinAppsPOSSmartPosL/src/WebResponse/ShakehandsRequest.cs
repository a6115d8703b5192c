/*
 * Handshake request that adds a user code to the ApiRequest fields.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.WebResponse
{
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.WebResponse.Base;
    using System.Runtime.CompilerServices;

    public class ShakehandsRequest : ApiRequest
    {
        /// <summary>
        /// Backing store for UserCode; the field name differs from the property name, but the two
        /// always hold the same value.
        /// </summary>
        private string operatorcode;

        public string UserCode
        {
            get
            {
                return this.operatorcode;
            }
            set
            {
                this.operatorcode = value;
            }
        }
    }
}
