/*
 * Describes one text cell for PaintFunc.RePaint: its text, font, brush and format, and whether
 * Value is a fixed width or a fraction of the leftover width.
 */
using System.Drawing;

namespace EVMETOR.FOOD.Client.Pos
{
    public class PaintModel
    {
        public string Text { get; set; }

        //Value是否为剩余宽度的比例
        public bool IsPecent { get; set; }

        public float Value { get; set; }

        //是否只在上半部分绘制
        public bool IsTop { get; set; }

        public Font Font { get; set; }

        public SolidBrush FontBrush { get; set; }

        public StringFormat SF { get; set; }
    }
}
