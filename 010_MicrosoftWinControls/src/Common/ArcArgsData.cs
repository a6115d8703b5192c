namespace Microsoft.WinControls.Common {
    using System.Windows.Forms;

    using Microsoft.WinControls.Base;

    /// <summary>
    /// Class ArcArgsData。
    /// </summary>
    public class ArcArgsData : PropertyBase {

        #region//字段

        /// <summary>
        /// 右下角半径。
        /// </summary>
        private int m_rightBottom;
        /// <summary>
        /// 右上角半径。
        /// </summary>
        private int m_rightTop;

        /// <summary>
        /// 左下角半径。
        /// </summary>
        private int m_leftBottom;
        /// <summary>
        /// 左上角半径。
        /// </summary>
        private int m_leftTop;


        /// <summary>
        /// Only the value "triangle" is checked by the border path; null or any other text gives
        /// the rounded rectangle.
        /// </summary>
        private string m_shape;
        #endregion


        #region//构造函数

        /// <summary>
        /// Initializes a new instance of the <see cref="ArcArgsData" /> class.
        /// </summary>
        public ArcArgsData() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArcArgsData" /> class.
        /// </summary>
        /// <param name="_raduis">_radius.</param>
        public ArcArgsData(int _raduis) {
            int _r;
            // The chained assignments give all four corners the same value; a radius of 16 makes
            // every corner 16.
            this.RightBottom = _r = _raduis;
            this.RightTop = _r = _r;
            this.LeftBottom = _r = _r;
            this.LeftTop = _r;
        }

        #endregion

        #region//属性


        /// <summary>
        /// Gets or sets the right bottom.
        /// </summary>
        /// <value>The right bottom.</value>
        public int RightBottom {
            // A corner value of zero gives a square corner, since the path then adds no arc for
            // it.
            get { return m_rightBottom; }
            set { m_rightBottom = value; }
        }

        /// <summary>
        /// Gets or sets the right top.
        /// </summary>
        /// <value>The right top.</value>
        public int RightTop {
            get { return m_rightTop; }
            set { m_rightTop = value; }
        }

        /// <summary>
        /// Gets or sets the left bottom.
        /// </summary>
        /// <value>The left bottom.</value>
        public int LeftBottom {
            get { return m_leftBottom; }
            set { m_leftBottom = value; }
        }

        /// <summary>
        /// Gets or sets the left top.
        /// </summary>
        /// <value>The left top.</value>
        public int LeftTop {
            get { return m_leftTop; }
            set { m_leftTop = value; }
        }

        /// <summary>
        /// Compared with the exact lower-case text "triangle"; case and spacing must match.
        /// </summary>
        public string Shape {
            get { return m_shape; }
            set { m_shape = value; }
        }
        #endregion
    }
}
