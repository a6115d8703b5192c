/*
 * Small helpers that read, write and test values under HKEY_LOCAL_MACHINE, each opening the given
 * subkey path, working on one named value and closing the key again.
 */
using Microsoft.Win32;

namespace EVMETOR.Updater
{
    public class RegistryStorage
    {
        public static string OpenAfterStart(string path, string key)
        {
            RegistryKey rk;
            string model = string.Empty;
            // With a missing subkey the result stays string.Empty; with a missing value GetValue
            // gives null, so null is returned, and a non-string value makes the cast throw.
            rk = Registry.LocalMachine.OpenSubKey(path);

            if (rk != null)
            {
                model = (string)rk.GetValue(key);
                rk.Close();
            }

            return model;
        }

        public static string[] GetMultString(string path, string key)
        {
            RegistryKey rk;
            rk = Registry.LocalMachine.OpenSubKey(path);

            if (rk != null)
            {
                string[] model = (string[])rk.GetValue(key);
                rk.Close();
                return model;
            }

            // A missing subkey yields a one-element array holding an empty string rather than
            // null, while a missing value under an existing subkey returns null.
            return new string[] { "" };
        }
        /// <summary>
        /// 退出前保存当前参数
        /// </summary>
        public static void SaveBeforeExit(string visibility,string path,string key)
        {

            RegistryKey rk;
                  // CreateSubKey opens the path or creates it, so the value can be written even
                  // when the subkey does not yet exist.
                  rk = Registry.LocalMachine.CreateSubKey(path);
                  rk.SetValue(key, visibility.ToString());
                rk.Close();
        }

        public static bool ExistRegistry(string path, string key)
        {
            RegistryKey IsExist = Registry.LocalMachine.OpenSubKey(path);
            if (IsExist == null)
            {
                return false;
            }
            else
            {
                string[] regNames = IsExist.GetValueNames();

                // Tests only for a value name; the stored data is never read.
                foreach (string regName in regNames)
                {
                    // Name matching here is case-insensitive, like registry value names
                    // themselves.
                    if (string.Equals(regName, key, System.StringComparison.OrdinalIgnoreCase))
                    {
                        IsExist.Close();
                        return true;
                    }
                }
                IsExist.Close();
                return false;

            }
        }
    }


}
