/*
 * Passes a JObject straight to RequestService.SetApiRequst, with no processing of its own.
 */
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using System.Collections.Concurrent;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
	public class RequestProxy
	{
		public static void SetApiRequst(JObject _requestData) {
			RequestService.SetApiRequst(_requestData);
		}
	}

}
