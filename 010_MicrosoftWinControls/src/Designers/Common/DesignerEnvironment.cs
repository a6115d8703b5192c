namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 设计器环境：画纸的默认尺寸、边距与比例
    /// </summary>
    public static class DesignerEnvironment
    {
        /// <summary>
        /// Pixels per millimetre on the design surface.
        /// </summary>
        public const int PixelScale = 4;

        /// <summary>
        /// Margin around the paper, which is also the zero point of the rulers, in pixels.
        /// </summary>
        public const int PaperOfffset = 20;

        /// <summary>
        /// Default paper: 40 x 30 mm, in pixels.
        /// </summary>
        public const int PaperDefaultWidth = 40 * PixelScale;

        public const int PaperDefaultHeight = 30 * PixelScale;
    }
}
