/*
 * Callback taking a keyboard icon and a keyboard, returning nothing.
 */
namespace Microsoft.WinControls.Default.KeyBoard
{
    public delegate void SetKeyBoardStyleHandler(KeyBoardIcon _keyBoardIcon, KeyBoardBase _keyBoard);
    }
