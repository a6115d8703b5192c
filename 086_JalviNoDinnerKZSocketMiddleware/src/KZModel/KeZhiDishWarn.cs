/*
 * Describes a stop-sale window for one goods item and size. The start and end times are strings,
 * and fisSell is also a string rather than a bool, so checks on it are text comparisons that are
 * case-sensitive by default.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.KZModel
{
    public class KeZhiDishWarn
    {
        public string fGoodsNum { get; set; }
        public string fGoodsName { get; set; }
        public string fSizeName { get; set; }
        public string fGoodsTypeNum { get; set; }
        public string fGoodsTypeName { get; set; }
        
        /// <summary>
        /// yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string fStartDateTime { get; set; }
        public string fEndDateTime { get; set; }

        /// <summary>
        /// False:停售  True:有效/未停售
        /// </summary>
        public string fisSell { get; set; }
    }
}
