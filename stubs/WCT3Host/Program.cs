// Stand-in for the restaurant till that hosts the WCT3 ordering helper (090). The till starts the
// helper through WCT3AppContext (079): Bootup.Init, SetProduct(WctPos), Start with helper mode "2"
// (channel "2") and, from its menu, ShowConfig. This host does the same steps with the helper's own
// services on SQL Server (091), then shows the helper's window and closes the helper when the
// window is closed.
//   WCT3Host.exe [helper mode: 1 head office, 2 branch (default), 3 single shop]
using System;
using System.Windows.Forms;
using JalviNo.Dinner.WCT3.Client;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

namespace WCT3Host
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string helperMode = args.Length > 0 ? args[0] : "2";
            Bootup.Init(false, OperatingMode.Localized);
            Bootup.SetProduct(ProductCode.WctPos);
            if (Bootup.Start(helperMode))
            {
                Bootup.ShowConfig(helperMode);
            }
            Bootup.Close();
        }
    }
}
