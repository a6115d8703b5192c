using Microsoft.Win32;


namespace EVMETOR.ElectronicScale
{
    public class CheckNetFramework
    {
        /// <summary>
        /// This only tests that the v4 setup key exists under HKLM. It says nothing of the exact
        /// 4.x release installed. The opened key is closed before returning.
        /// </summary>
        public static bool CheckNetFramework4()
        {
            RegistryKey rsg4 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4");
            if (rsg4 == null)
            {
                return false;
            }
            rsg4.Close();
            return true;
        }
    }
}
