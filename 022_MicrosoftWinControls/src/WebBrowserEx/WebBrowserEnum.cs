/*
 * Declares a callback that takes source and action strings plus data and tag objects.
 */
namespace Microsoft.WinControls.WebBrowserEx
{
    public delegate void WebFormCallbackHandler(string _src, string _action, object _data, object _tag);
}
