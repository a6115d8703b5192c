/*
 * Lists order-number choices; a default-initialized field of this type holds out_trade_no.
 */
namespace GalriNex
{
    public enum PhoneOrderNoMap
    {
        out_trade_no,// 0
        trade_no,
        none
    }
}
