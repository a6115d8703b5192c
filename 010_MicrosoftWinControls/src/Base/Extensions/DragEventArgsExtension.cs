/*
 * Reads values out of a drag payload: both methods pass the path innerData.data to
 * GetComplexProperty, treat the result as a Hashtable and take its first entry. GetSource then
 * reads data, and GetData reads data.Tag.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using System.Collections;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base.Extensions
{
    public static class DragEventArgsExtension
    {
        public static object GetSource(this DragEventArgs _args)
        {
            Hashtable innerData = _args.Data.GetComplexProperty("innerData.data") as Hashtable;
            return innerData.GetFirst().GetProperty("data");
        }
        public static object GetData(this DragEventArgs _args)
        {
            Hashtable innerData = _args.Data.GetComplexProperty("innerData.data") as Hashtable;
            return innerData.GetFirst().GetProperty("data.Tag");
        }
    }
}
