/*
 * Callback receiving the keyboard that raised it and standard event arguments.
 */
using System;

namespace Microsoft.WinControls.Default.KeyBoard
{
    public delegate void KeyboardDefaultHandler(KeyBoardBase _keyboard, EventArgs e);
}
