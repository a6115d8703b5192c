/*
 * Identifies one item and spec pair in a promotion. Two instances are equal only when both ItemId
 * and SpecId match, and list and hash lookups rely on that.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion
{
    /// <summary>
    /// 商品营销 商品，规格
    /// </summary>
    [Serializable]
    public class RegularItemIdData
    {
        public long ItemId { get; set; }

        public long SpecId { get; set; }

        public override bool Equals(object obj)
        {
            RegularItemIdData idInfo = obj as RegularItemIdData;
            if (idInfo == null || this == null)
            {
                return false;
            }
            else
            {
                return idInfo.ItemId == this.ItemId && idInfo.SpecId == this.SpecId;
            }
        }

        public override int GetHashCode()
        {
            // The hash is the sum of the two ids, so (5, 7) and (7, 5) both give 12 even though
            // they are not equal. Equal pairs always share a hash, and sums above int.MaxValue all
            // map to 0.
            if (ItemId + SpecId <= int.MaxValue)
            {
                return (int)(ItemId + SpecId);
            }
            else
            {
                return 0;
            }
        }
    }
}
