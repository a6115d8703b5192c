namespace Microsoft.WinControls.Common {
    using System.Windows.Forms;

    /// <summary>
    /// Class ArrowArgsData。
    /// <para>箭头配置数据。</para>
    /// </summary>
    public class ArrowArgsData {

        #region//字段

        /// <summary>
        /// 箭头停靠方式。
        /// </summary>
        private ArrowDockStyle m_dockStyle;

        /// <summary>
        /// 偏移。
        /// </summary>
        private int m_offset;

        /// <summary>
        /// 箭头宽度。
        /// </summary>
        private int m_width;

        /// <summary>
        /// 箭头高度。
        /// </summary>
        private int m_height;

        #endregion

        #region//构造函数。

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowArgsData"/> class.
        /// </summary>
        public ArrowArgsData() {
            // These defaults of 20 by 13 match the arrow size defaults in FormFaceExtensionData.
            this.DockStyle = ArrowDockStyle.Top;
            this.Width = 20;
            this.Height = 13;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowArgsData"/> class.
        /// </summary>
        /// <param name="_x">The _x.</param>
        /// <param name="_y">The _y.</param>
        /// <param name="_width">Width of the _.</param>
        /// <param name="_height">Height of the _.</param>
        public ArrowArgsData(int _x, int _y, int _width, int _height) {
            // The dock style is always Top here; set DockStyle afterwards for other sides.
            this.DockStyle = ArrowDockStyle.Top;
            // Only the x argument is used as the offset along the edge; the y argument is not
            // stored.
            this.Offset = _x;
            this.Width = _width;
            this.Height = _height;
        }

        #endregion

        #region//属性
        /// <summary>
        /// Gets or sets the name of the dock.
        /// </summary>
        /// <value>The name of the dock.</value>
        public ArrowDockStyle DockStyle {
            get {
                return m_dockStyle;
            }
            set {
                m_dockStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        public int Offset {
            get {
                return m_offset;
            }
            set {
                // Distance from the start of the body edge to the start of the arrow base, counted
                // along the docked side.
                m_offset = value;
            }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public int Width {
            get {
                return m_width;
            }
            set {
                // Width is the base length along the edge; the path drawing halves it to place the
                // tip.
                m_width = value;
            }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public int Height {
            get {
                return m_height;
            }
            set {
                // Height is how far the tip stands out from the body, and the same amount is taken
                // off the body.
                m_height = value;
            }
        }
        #endregion


    }}
