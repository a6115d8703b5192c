/*
 * Declares a void delegate with the usual sender and EventArgs signature.
 */
using System;

namespace EVMETOR.Win.Controls
{
    public delegate void EventClickHandler(object sender, EventArgs e);
}
