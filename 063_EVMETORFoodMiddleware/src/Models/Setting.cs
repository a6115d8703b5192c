/*
 * Serializable key/value entry implementing ISetting, with a Select string, a Scope string and an
 * ItemTypeModel type.
 */
namespace EVMETOR.Food.Middleware.Models
{
    using EVMETOR.Food.Middleware.Models.BaseData;
    using System;

    [Serializable]
    public class Setting : ISetting
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public string Select { get; set; }

        public ItemTypeModel Type { get; set; }

        public string Scope { get; set; }
    }
}
