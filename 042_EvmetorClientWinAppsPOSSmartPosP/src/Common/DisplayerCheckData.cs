/*
 * Reports the outcome of a check as two code-and-message pairs. The constructor presets Success
 * and Normal with empty messages, so only failures need setting.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common
{
    [Serializable]
    public class DisplayerCheckData
    {
        public DisplayerCheckData()
        {
            this.Code = DisplayerCheckCode.Success;
            this.Msg = string.Empty;
            this.Bl = BlCode.Normal;
            this.BlMsg = string.Empty;
        }

        public DisplayerCheckCode Code { get; set; }
        public string Msg { get; set; }

        public BlCode Bl { get; set; }
        public string BlMsg { get; set; }
    }
}
