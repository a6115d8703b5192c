/*
 * Declares a void delegate that takes a sender and a plain EventArgs instance.
 */
using System;

namespace EVMETOR.Win.Controls.ComplexCombox
{
    public delegate void QueryDataHandler(object sender, EventArgs args);
}
