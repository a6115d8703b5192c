/*
 * Holds shared static checkout state for weighed items: the previous and current scanned item
 * codes and their weights, an accumulated weight, the gross and tare weights entered on the PC,
 * and two flags.
 */
namespace EVMETOR.FOOD.Client.Pos.Commen
{
    /// <summary>
    /// Every field is a mutable static, so all callers in the process read and write the same
    /// single copy.
    /// </summary>
    public static class GWeight
    {
        public static string LastItemNo = "";//上次收银的商品条码，记录上次收银的商品条码，用于判断是否再次读取电子秤
        public static decimal LastItemNoWeight = 0;//上次收银的商品重量，记录上次收银的商品重量，用于判断是否再次读取电子秤

        public static string CurItemNo = "";//当前条收银的商品条码，记录上次收银的商品条码，用于判断是否再次读取电子秤
        public static decimal CurItemNoWeight = 0;//当前收银的商品重量，用于判断是否再次读取电子秤，累计两次收银重量为：LastItemNoWeight+CurItemNoWeight

        public static decimal AccumulativeWeight = 0;//当次时间需要累计的重量，用于记录一个时间内，扫描一个商品，累计重量，以线形图来表示

        public static decimal CurPCWeight = 0;//PC上输入的磅秤的毛重是确定值，电子秤的也是确定
        public static decimal CurPCTareWeight = 0;//PC上输入的磅秤的皮重是确定值，电子秤的不可改

        public static bool IsFixTare = false;//是否为固定皮重，如果商品为去微信量的称重商品，那么商品的皮重需要进行确定
     
        public static bool IsSweOpen = false;//交易界面杂品是否已经打开过
    }
}
