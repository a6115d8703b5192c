/*
 * Fifteen keyboard color styles numbered 0 to 14. None is 0, so an unset field means None.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.KeyBoard
{
    public enum KeyBoardStyle
    {
        None,
        White,
        White01,
        Blue,
        DeepBlue,
        Silver,
        Gray,
        Black,
        LightRed ,
        LightRed01,
        LightRed02,
        Yellow,
        Orange,
        Orange02,
        Green

    }
}
