/*
 * Wraps one category id so that two instances with the same CategoryId count as equal. This lets
 * list lookups, dictionaries and hash sets match entries by id instead of by reference.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion
{
    /// <summary>
    /// 适用折扣方案 大类
    /// </summary>
    [Serializable]
    public class DiscountSchemeCategoryIdData
    {
        public long CategoryId { get; set; }

        public override bool Equals(object obj)
        {
            // The as cast gives null for a null argument or any other type, so such a comparison
            // returns false instead of throwing.
            DiscountSchemeCategoryIdData categoryIdInfo = obj as DiscountSchemeCategoryIdData;
            if (categoryIdInfo == null || this == null)
            {
                return false;
            }
            else
            {
                return categoryIdInfo.CategoryId == this.CategoryId;
            }
        }

        public override int GetHashCode()
        {
            // Ids up to int.MaxValue hash to their value truncated to int, while larger ids, such
            // as 3000000000, all hash to 0. Equal ids therefore always share a hash, as Equals
            // requires.
            if (CategoryId <= int.MaxValue)
            {
                return (int)CategoryId;
            }
            else
            {
                return 0;
            }
        }
    }
}
