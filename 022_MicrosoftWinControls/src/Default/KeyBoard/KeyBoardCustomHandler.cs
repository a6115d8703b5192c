using System;

namespace Microsoft.WinControls.Default.KeyBoard
{
    #region

    /// <summary>
    /// 键盘默认事件
    /// </summary>
    public delegate void KeyboardDefaultHandler(KeyBoardBase _keyboard, EventArgs e);

    /// <summary>
    /// 设置键盘外观委托
    /// </summary>
    public delegate void SetKeyBoardStyleHandler(KeyBoardIcon _keyBoardIcon, KeyBoardBase _keyBoard);

    /// <summary>
    /// 录入前处理事件
    /// </summary>
    /// <param name="_keyboard">当前键盘</param>
    /// <param name="_key">键</param>
    /// <param name="_keyCode">键码</param>
    public delegate bool BeforeBoardKeyPress(KeyBoardBase _keyboard, object _key, string _keyCode);

    #endregion
}
