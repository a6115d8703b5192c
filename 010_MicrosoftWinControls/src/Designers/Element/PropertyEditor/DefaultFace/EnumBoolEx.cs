/*
 * Yes/no choice whose members are pinned explicitly to 1 and 0.
 */
namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    public enum EnumBoolEx
    {
        是 = 1,
        否 = 0
    }
}
