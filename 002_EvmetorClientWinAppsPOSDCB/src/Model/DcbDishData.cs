/*
 * Serializable per-dish record holding table, dish, package and flow numbers, quantity, count,
 * persons, taste, wait and suit flags, and an IsOk status.
 */
namespace Evmetor.Client.WinApps.POS.DCB.Model
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Marks the type for runtime serialization, which includes every auto-property's backing
    /// field.
    /// </summary>
    [Serializable]
    public class DcbDishData
    {
        public string TableNo { get; set; }

        public string DishNo { get; set; }

        public decimal Qty { get; set; }

        public string Taste { get; set; }

        public string PackageNo { get; set; }

        public string WaitFlag { get; set; }

        public string FlowNo { get; set; }

        public decimal Count { get; set; }

        public int Persons { get; set; }

        public string SuitFlag { get; set; }

        public bool IsOk { get; set; }
    }
}
