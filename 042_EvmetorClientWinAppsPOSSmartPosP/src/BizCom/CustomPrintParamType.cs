/*
 * Custom-print element kinds: 0 to 5 have EnumRemark labels (default, image, line, blank line,
 * custom text, custom image), and Devide, Gap, Custom and Barcode take 6 to 9 with no labels.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;

    public enum CustomPrintParamType
    {
        [EnumRemark("默认")]
        Default,
        [EnumRemark("图片")]
        Image,
        [EnumRemark("横线")]
        Line,
        [EnumRemark("空行")]
        BlankLine,
        [EnumRemark("自定义文字")]
        CustomText,
        [EnumRemark("自定义图片")]
        CustomImage,
        Devide = 6,
        Gap = 7,
        Custom = 8,
        Barcode = 9,
    }
}
