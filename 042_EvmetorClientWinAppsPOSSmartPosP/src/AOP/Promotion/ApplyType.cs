/*
 * Byte-backed promotion scope enumeration with six distinct values, 0 through 5, and seven alias
 * names. For example, Yes, Enabled and BuFenShiYong all equal EnabledItem (5), and No, Disabled
 * and BuShiYong all equal DisabledItem (3).
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion
{
    /// <summary>
    /// 通用营销范围限制
    /// </summary>
    [Serializable]
    public enum ApplyType : byte
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,
        /// <summary>
        /// 部分
        /// </summary>
        PartOf = 1,
        /// <summary>
        /// 不参与
        /// </summary>
        Disable = 2,
        DisabledItem = 3,
        General = 4,
        EnabledItem = 5,
        /// <summary>
        /// Aliases share their target's value, so Enum.ToString on an aliased value may return any
        /// of the names that carry it.
        /// </summary>
        QuanBu = All,
        Yes = EnabledItem,
        Enabled = EnabledItem,
        BuFenShiYong = EnabledItem,
        No = DisabledItem,
        Disabled = DisabledItem,
        BuShiYong = DisabledItem,
    }
}
