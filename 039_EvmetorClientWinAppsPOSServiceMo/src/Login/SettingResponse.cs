/*
 * Settings reply holding a list of code-value string pairs, with a separate Count field.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Login
{
    public class Setting
    {
        public string Code { get; set; }

        public string Value { get; set; }
    }

    public class SettingResponse : Evmetor.Client.WinApps.POS.ServiceMode.Common.ApiResponse
    {
        /// <summary>
        /// Count is set on its own; nothing here keeps it equal to Settings.Count.
        /// </summary>
        public int Count { get; set; }

        public List<Setting> Settings { get; set; }
    }
}
