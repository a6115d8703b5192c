/*
 * Three return-value kinds: Field (0), the unset value, SourceData, and SourceList.
 */
namespace Microsoft.WinControls.Default.SelectControl
{
    public enum ReturnValueType
    {
        Field,
        SourceData,
        SourceList
    }
}
