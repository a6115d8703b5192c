/*
 * Lets hash-based lookups treat category records with the same CategoryId as equal, hashing each
 * record through its ToString text.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using System.Collections.Generic;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion
{
    public class ListDistinct : IEqualityComparer<CategoryData> {
        public bool Equals(CategoryData s1, CategoryData s2) {
            return s1.CategoryId == s2.CategoryId;
        }
        /// <summary>
        /// A null record hashes to 0, and any other record hashes by the text that ToString
        /// returns.
        /// </summary>
        public int GetHashCode(CategoryData s) {
            if (s != null) {
                return s.ToString().GetHashCode();
            }
            return 0;
        }
    }
}
