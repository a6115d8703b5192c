/*
 * Declares a void delegate that takes a sender and EventArgs, the same shape as EventHandler.
 */
using System;

namespace EVMETOR.Win.Controls
{
    public delegate void ValueChanged(object sender, EventArgs e);
}
