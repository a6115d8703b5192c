/*
 * Adjustable (1) versus automatic (0) sizing, so an unset value means automatic.
 */
namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    public enum EnumBoolSize
    {
        /// <summary>
        /// 1
        /// </summary>
        可调整 = 1,
        /// <summary>
        /// 0
        /// </summary>
        自动 = 0
    }
}
