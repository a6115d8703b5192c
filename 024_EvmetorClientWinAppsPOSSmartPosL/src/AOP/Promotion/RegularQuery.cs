/*
 * Adds nothing to BaseQuery; it only marks promotion queries as serializable and calls the base
 * constructor.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.AOP.Promotion {
    [Serializable]
    public class RegularQuery:BaseQuery {
        public RegularQuery() : base() {
        }
    }
}
