/*
 * Serializable setting record built on BaseData, with a code, name, value and memo. All four are
 * strings, including Value.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.UploadSetting
{
    [Serializable]
    public class SaveSettingModel : BaseData
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Memo { get; set; }
        public SaveSettingModel() : base()
        {

        }
    }
}
