/*
 * Exposes a native export of DhScalePluNet.dll as a static method, with an empty constructor.
 */
using System.Runtime.InteropServices;

namespace EVMETOR.ElectronicScale.Publics
{
	public class DhScalePluNet
	{
		/// <summary>
		/// The DLL loads on first call, so a missing DLL fails only then.
		/// </summary>
		[DllImport("DhScalePluNet.dll")]	
		public static extern int dhSendPluDefault();
		public DhScalePluNet()
		{
		}
	}
}
