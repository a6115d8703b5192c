/*
 * Adds a UserCode, stored in a field named operatorcode, to the common ApiRequest fields.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WebResponse.Base;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WebResponse
{
    public class ShakehandsRequest: ApiRequest
    {
        private string operatorcode;
        public string UserCode
        {
            set { this.operatorcode = value; }
            get { return this.operatorcode; }
        }
    }
}
