using System.Drawing;

namespace Microsoft.WinControls.Common {
    /// <summary>
    /// 数字提示数据。
    /// </summary>
    public class NumericTipData : Microsoft.WinControls.Base.PropertyBase {
		/// <summary>
		/// 边框的宽度，为0则没有边框。
		/// </summary>
		private int m_borderWidth = 0;
		/// <summary>
		/// 边框的颜色，Empty或设置为Transparent为不绘制边框线，需要与m_borderWidth同步设置。
		/// </summary>
		private Color m_borderColor = Color.Empty;
		/// <summary>
		/// 前景色，一般为文字颜色。
		/// </summary>
		private Color m_foreColor = Color.White;
		/// <summary>
		/// 背景色，底色大部分绘制是椭圆路径，主要根据radius来控制范围。
		/// </summary>
		private Color m_backColor = Color.FromArgb(200, Color.Red.R, Color.Red.G, Color.Red.B);
		/// <summary>
		/// 字体，决定了提示数字的大小。
		/// </summary>
		private Font m_font = new Font("Arial", 9, FontStyle.Bold);
		/// <summary>
		/// 半径，绘制底色的大小。
		/// </summary>
		private int m_raduis = 10;
        /// <summary>
        /// Offsets shift the tip away from its default position; both start at zero.
        /// </summary>
        private int m_offsetX = 0;
        private int m_offsetY = 0;
        /// <summary>
        /// A value equal to this one is not shown; the default of 0 hides zero counts.
        /// </summary>
        private int m_ignoreValue = 0;
        /// <summary>
        /// This starts as null until a member name is assigned.
        /// </summary>
        private string m_displayMember = null;


        /// <summary>
        /// 数字提示数据的构造函数。
        /// </summary>
        public NumericTipData() { }

		/// <summary>
		/// 边框的宽度，为0则没有边框。
		/// </summary>
		public int BorderWidth {
			// The setter stores any value unchecked; a width of 0 means no border, and BorderColor
			// should be set together with it.
			get { return this.m_borderWidth; }
			set { this.m_borderWidth = value; }
		}
		/// <summary>
		/// 边框的颜色，Empty或设置为Transparent为不绘制边框线，需要与m_borderWidth同步设置。
		/// </summary>
		public Color BorderColor {
			get { return this.m_borderColor; }
			set { this.m_borderColor = value; }
		}
		/// <summary>
		/// 前景色，一般为文字颜色。
		/// </summary>
		public Color ForeColor {
			get { return this.m_foreColor; }
			set { this.m_foreColor = value; }
		}	
		/// <summary>
		/// 背景色，底色大部分绘制是椭圆路径，主要根据radius来控制范围。
		/// </summary>
		public Color BackColor {
			get { return this.m_backColor; }
			set { this.m_backColor = value; }
		}
		/// <summary>
		/// 字体，决定了提示数字的大小。
		/// </summary>
		public Font Font {
			get { return this.m_font; }
			set { this.m_font = value; }
		}
		/// <summary>
		/// 半径，绘制底色的大小。
		/// </summary>
		public int Raduis {
			get { return this.m_raduis; }
			// Raduis sets the size of the filled background; it defaults to 10 and is not
			// validated.
			set { this.m_raduis = value; }
		}
        /// <summary>
        /// X轴偏移。
        /// </summary>
        public int OffsetX
        {
            get { return m_offsetX; }
            set { this.m_offsetX = value; }
        }
        /// <summary>
        /// Y轴偏移。
        /// </summary>
        public int OffsetY
        {
            get { return m_offsetY; }
            set { this.m_offsetY = value; }
        }
        /// <summary>
        /// 数值等于该值则不予处理。
        /// </summary>
        public int IgnoreValue
        {
            get { return m_ignoreValue; }
            set { this.m_ignoreValue = value; }
        }
        /// <summary>
        /// 显示成员。
        /// </summary>
        public string DisplayMember
        {
            get { return m_displayMember; }
            set { this.m_displayMember = value; }
        }
    }
}
