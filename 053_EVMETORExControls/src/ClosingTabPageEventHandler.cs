/*
 * Declares a handler type for closing a tab page that returns a bool result.
 */
using System;

namespace EVMETOR.ExControls
{
    public delegate bool ClosingTabPageEventHandler(object sender, EventArgs e);
}
