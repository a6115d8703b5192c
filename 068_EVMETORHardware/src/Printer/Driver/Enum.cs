/*
 * Declares the option sets for printer driver layout (font size, alignment, color, repeat, display
 * mode and width rule) and two sets of document format codes.
 */
namespace EVMETOR.Hardware.Printer.Driver
{
    /// <summary>
    /// 字体大小
    /// </summary>
    public enum FontSize
    {
        /// <summary>
        /// Five of these enums reserve NULL = 0, so a field left at its default reads as unset
        /// rather than as a real choice.
        /// </summary>
        NULL = 0,
        medium = 9,
        xlarge = 8,
        xxlarge = 81
    }
    public enum TextAlign
    {
        NULL = 0,
        Left = 1,
        Center = 2,
        Right = 3
    }
    public enum TextColor
    {
        NULL = 0,
        Black = 1,
        Red = 2
    }
    public enum Repeat
    {
        NULL = 0,
        Repeatx = 1,
    }
    /// <summary>
    /// 是否显示
    /// </summary>
    public enum DisPlay
    {
        NULL = 0,
        /// <summary>
        /// 不显示
        /// </summary>
        None = 1,
        /// <summary>
        /// 显示为行级元素，如span
        /// </summary>
        InLine = 2,
        /// <summary>
        /// 显示为块级元素，如page,table,img,div
        /// </summary>
        Block = 3
    }
    /// <summary>
    /// WidthType has no NULL member, so its default value is pointwidth.
    /// </summary>
    public enum WidthType
    {
        /// <summary>
        /// 指定
        /// </summary>
        pointwidth = 0,
        /// <summary>
        /// 按内容取宽
        /// </summary>
        contentwidth = 1,
        /// <summary>
        /// 取剩下的宽度
        /// </summary>
        leavewidth = 2
    }

    /// <summary>
    /// Codes group by thousands per kind, and the last digit steps 1, 2, 3 with the 58, 76, 80
    /// suffix; 单据规格2 continues this at 5001 and 6001.
    /// </summary>
    public enum 单据规格
    {
        厨打58 = 3001,
        厨打76 = 3002,
        厨打80 = 3003,
        出品58 = 4001,
        出品76 = 4002,
        出品80 = 4003
    }

    public enum 单据规格2
    {
        帐单58 = 5001,
        帐单76 = 5002,
        帐单80 = 5003,
        总单58 = 6001,
        总单76 = 6002,
        总单80 = 6003
    }
}
