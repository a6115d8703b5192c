using System;

namespace EVMETOR.UpgradeService
{
    /// <summary>
    /// Plain stand-in for the host program that runs the upgrade service: starts it and serves
    /// until Enter is pressed (or the process ends).
    /// </summary>
    static class Program
    {
        static void Main()
        {
            UpgradeServiceController.Default.Start();
            Console.WriteLine("UpgradeService: " + UpgradeServiceController.Default.ServiceAddress);
            if (Console.IsInputRedirected)
            {
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            Console.ReadLine();
            UpgradeServiceController.Default.Stop();
        }
    }
}
