/*
 * Contract for an item exposing a checked flag and a text caption.
 */
namespace Microsoft.WinControls.Default.CheckBoxList
{
    public interface ICheckBox
    {
        bool Checked { get; set; }

        string Text { get; set; }
    }
}
