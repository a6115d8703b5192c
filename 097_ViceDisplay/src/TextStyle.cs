/*
 * Holds the drawing settings for one text element: a Width with an IsPecent flag, an Align value,
 * a Font, a SolidBrush and a StringFormat. Each field has a default, so a style built with only
 * some properties set, as object initializers do, still has a 9-point font, a black brush and a
 * format centered both ways.
 */
using System.Drawing;

namespace ViceDisplay
{
    /// <summary>
    /// 每个元素的Style
    /// </summary>
    public class TextStyle
    {
        /// <summary>
        /// 文本要素的风格类
        /// </summary>
        public TextStyle()
        {

        }

        /// <summary>
        /// 是否百分比
        /// </summary>
        bool _isPecent;

        /// <summary>
        /// 是否百分比
        /// </summary>
        public bool IsPecent
        {
            // Stays false when not set.
            set
            {
                this._isPecent = value;
            }
            get
            {
                return this._isPecent;
            }
        }
        
        /// <summary>
        /// 占用宽度
        /// </summary>
        float _width;
        /// <summary>
        /// 占用宽度
        /// </summary>
        public float Width
        {
            // Any float is stored as given; an unset Width stays 0.
            set
            {
                this._width = value;
            }
            get
            {
                return this._width;
            }
        }

        /// <summary>
        /// 对齐方式
        /// </summary>
        TextAlign _align;
        /// <summary>
        /// 对齐方式
        /// </summary>
        public TextAlign Align
        {
            set
            {
                this._align = value;
            }
            get
            {
                return this._align;
            }
        }

        /// <summary>
        /// 字体
        /// </summary>
        Font _textFont = new Font("宋体", 9);
        /// <summary>
        /// 字体
        /// </summary>
        public Font TextFont
        {
            set
            {
                // A null font is ignored and the previous or default font is kept, so TextFont
                // never returns null.
                if (value != null)
                {
                    _textFont = value;
                }
            }
            get
            {
                return this._textFont;
            }
        }

        /// <summary>
        /// 字体刷子
        /// </summary>
        SolidBrush _fontBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// 字体刷子
        /// </summary>
        public SolidBrush FontBrush
        {
            set
            {
                // Same null rule as TextFont: the getter always returns a brush, black by default.
                if (value != null)
                {
                    _fontBrush = value;
                }
            }
            get
            {
                return _fontBrush;
            }
        }

        /// <summary>
        /// 字符串格式
        /// </summary>
        StringFormat _textFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        /// <summary>
        /// Defaults to centered in both directions; assigning null keeps the current format, so the
        /// getter never returns null.
        /// </summary>
        public StringFormat TextFormat
        {
            set
            {
                if (value != null)
                {
                    _textFormat = value;
                }
            }
            get
            {
                return _textFormat;
            }
        }
    }
}
