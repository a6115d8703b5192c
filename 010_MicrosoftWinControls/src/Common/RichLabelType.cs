using System.Collections.Generic;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Values are explicit and not in declaration order: NumericTip is 3 and TextTip is 4. Stored
    /// or compared numbers depend on these values, so keep each one when adding or reordering
    /// members.
    /// </summary>
    public enum RichLabelType
    {
        /// <summary>
        /// 基本类型：文本
        /// </summary>
        Text = 0,
        /// <summary>
        /// 基本类型：图片
        /// </summary>
        Image = 1,
        /// <summary>
        /// 基本类型：列表项，数据
        /// </summary>
        List = 2,
        /// <summary>
        /// 基本类型：文本左箭头
        /// </summary>
        TextTip = 4,
        /// <summary>
        /// 基本类型：带数字的左箭头
        /// </summary>
        NumericTip = 3,
        /// <summary>
        /// 基本类型：圆圈+
        /// </summary>
        CircleAdd = 5,
        /// <summary>
        /// 基本类型：圆圈-
        /// </summary>
        CircleSubtract = 6,
        /// <summary>
        /// 基本类型：左箭头-
        /// </summary>
        ArrowSubtract = 7,
        /// <summary>
        /// 按钮 
        /// </summary>
        Button = 8,
        /// <summary>
        /// 清除按钮 ‘x’
        /// </summary>
        ButtonClear = 9,
        /// <summary>
        /// 底部线条
        /// </summary>
        BottomLine = 10,
        /// <summary>
        /// 数字设置控件
        /// </summary>
        NumericSpinner = 11,
        /// <summary>以下名称画成文本（Text 的另一名称）</summary>
        Normal = Text,
        Multiline = Text,
        ForeColor = Text,
        HRef = Text,
        LogicalConent = Text,
        Mark = Text,
        Default = Text,
        /// <summary>图片（Image 的另一名称）</summary>
        Picture = Image,
        ThumbnailImage = Image,
        ColumnContent = Text,
        FormatItem = Text,
        Word = Text,
        /// <summary>步进（NumericSpinner 的另一名称）</summary>
        Stepper = NumericSpinner,
        /// <summary>圆形底的文本、几何图形、圆形图标加文本、无内容</summary>
        Circle = 12,
        Geometry = 13,
        RoundIconText = 14,
        None = 15,
        /// <summary>文本（Text 的另一名称）：标签、居中标签、字符串、长文本、多行、富文本、换行框、波浪、尖角标签</summary>
        Label = Text,
        CenterLabel = Text,
        String = Text,
        LongText = Text,
        MultipleLines = Text,
        RichText = Text,
        RectWrapLabel = Text,
        Wave = Text,
        Sharp = Text,
        /// <summary>图片文件（Image 的另一名称）</summary>
        ImageFile = Image,
        /// <summary>带数量的圆形角标（NumericTip 的另一名称：数量为 0 时不画）</summary>
        Flag = NumericTip,
        RoundCountTip = NumericTip,
        CustomCircleWithQuantity = NumericTip,
        PeakChildRight_TR_go = NumericTip,
        Ellipse = NumericTip,
        /// <summary>圆角图标（Image 的另一名称）</summary>
        Arc = Image
    }

}
