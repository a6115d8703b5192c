using System;

namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// 键盘敲击
    /// </summary>
    public delegate bool BeforeBoardKeyPress(KeyBoardBase _keyboard, Object _key,string _keyCode);
}
