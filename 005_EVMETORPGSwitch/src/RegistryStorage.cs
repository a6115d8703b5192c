/*
 * Reads, writes and tests string values under HKEY_LOCAL_MACHINE through static helpers that share
 * no state. Each call opens its own key and closes it before returning. OpenAfterStart and
 * ExistRegistry only read, while SaveBeforeExit creates the subkey when it is absent.
 */
using System.ServiceProcess;
using System.Data;
using System.Windows.Forms;


using Microsoft.Win32;

using EVMETOR.PGSwitch;

namespace EVMETOR.PGSwitch
{
    // 操作注册表
    public class RegistryStorage
    {
        /// <summary>
        /// 在启动时打开
        /// </summary>
        /// <param name="path"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string OpenAfterStart(string path, string key)
        {
            RegistryKey rk;
            string visibility = string.Empty;

            // A missing subkey leaves the result as the empty string.
            rk = Registry.LocalMachine.OpenSubKey(path);
            if (rk != null)
            {
                // If the subkey exists but the named value does not, GetValue returns null, so the
                // caller gets null rather than empty; a non-string value makes this cast throw.
                visibility = (string)rk.GetValue(key);
                rk.Close();
            }
            return visibility;
        }

        /// <summary>
        /// 退出前保存
        /// </summary>
        /// <param name="visibility"></param>
        /// <param name="path"></param>
        /// <param name="key"></param>
        public static void SaveBeforeExit(
            string visibility, string path, string key)
        {
            // CreateSubKey opens an existing subkey writable or creates it; writing under
            // LocalMachine normally requires administrator rights.
            RegistryKey rk = Registry.LocalMachine.CreateSubKey(path);
            // A null visibility throws here before anything is written.
            rk.SetValue(key, visibility.ToString());
            rk.Close();
        }

        /// <summary>
        /// 验证是否存在注册表
        /// </summary>
        /// <param name="path"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool ExistRegistry(
            string path, string key)
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(path);
            if (rk == null)
            {
                return false;
            }
            // The value names are scanned rather than the data read, so a value counts as existing
            // whatever data it holds.
            string[] keys = rk.GetValueNames();
            foreach (string existKey in keys)
            {
                // Name comparison ignores case here, like registry lookups themselves.
                if (string.Equals(existKey, key, System.StringComparison.OrdinalIgnoreCase))
                {
                    rk.Close();
                    return true;
                }
            }
            rk.Close();
            return false;
        }

    }
}
