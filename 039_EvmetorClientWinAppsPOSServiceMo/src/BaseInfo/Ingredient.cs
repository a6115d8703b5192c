/*
 * Describes an optional ingredient as read from base data, and turns a list of ingredients into
 * sale-side ingredient records for an order line. The conversion copies the name, price, portion
 * and portion flag, and keys each result by the ingredient Id written in hex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.ServiceMode.Order;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 可选配料
    /// </summary>
    public class Ingredient
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// 配料类型
        /// </summary>
        public Int64 CategoryId { get; set; }
        /// <summary>
        /// 配料名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 配料价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }
        /// <summary>
        /// 份量
        /// </summary>
        public decimal Qty { get; set; }
        /// <summary>
        /// 份量会加在选配份量
        /// </summary>
        public bool IsItemNumEqual { get; set; }
    }

    public static class IngredientExtend
    {
        /// <summary>
        /// Returns null for a null list and an empty list for an empty one. CategoryId and SortNo
        /// are not carried over.
        /// </summary>
        public static List<SaleIngredient> ToSaleIngredients(this List<Ingredient> ingredients)
        {
            if (ingredients == null)
            {
                return null;
            }
            // HexId is the Id in lowercase hex with no prefix. For example, Id 255 gives "ff" and
            // Id -1 gives "ffffffffffffffff". OriginalPrice starts equal to Price.
            return ingredients.Select(s => new SaleIngredient
            {
                HexId = string.Format("{0:x}", s.Id),
                Name = s.Name,
                Price = s.Price,
                OriginalPrice = s.Price,
                Qty = s.Qty,
                IsItemNumEqual = s.IsItemNumEqual
            }).ToList();
        }
    }
}
