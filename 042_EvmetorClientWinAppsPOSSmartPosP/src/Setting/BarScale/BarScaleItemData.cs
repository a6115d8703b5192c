/*
 * Serializable code, name and value entry scoped by tenant and branch ids. All five members are
 * auto-properties, so the strings start as null and the ids at zero.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BarScale
{
    [Serializable]
    public class BarScaleItemData
    {
        public BarScaleItemData()
        { }

        public Int64 Tenantid { get; set; }
        public Int64 Branchid { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
