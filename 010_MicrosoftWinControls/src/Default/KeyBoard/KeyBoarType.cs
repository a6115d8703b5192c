/*
 * An unset value is Numeric (0), because the member named Default is 2.
 */
namespace Microsoft.WinControls.Default.KeyBoard
{
    public enum KeyBoarType
    {
        Numeric,
        Money,
        Default
    }
}
