/*
 * Declares two dispatch-numbered payment calls: Main turns a ZalreNoInfo into a
 * PayReturnToProduct, and AddGoodsDetail takes goods fields as strings and returns an int.
 */
using System.Runtime.InteropServices;
using RenmeTo;

namespace GalriNex
{
    public interface IPayMain
    {
        [DispId(1)]
        PayReturnToProduct Main(ZalreNoInfo payinfo);

        [DispId(2)]
        int AddGoodsDetail(ZalreNoInfo payinfo, string goods_id, string goods_name, string quantity, string price);
    }
}
