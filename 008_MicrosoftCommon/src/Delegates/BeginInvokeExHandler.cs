/*
 * Declares a void callback that takes four untyped arguments.
 */
namespace Microsoft.Common.Delegates
{
    public delegate void BeginInvokeHandler(object _p1, object _p2, object _p3, object _p4);
}
