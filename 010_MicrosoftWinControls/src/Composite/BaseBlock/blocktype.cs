/*
 * Two block kinds: Option (0), which is also the unset value, and Tree (1).
 */
namespace Microsoft.WinControls.Composite.BaseBlock
{
    public enum BlockType
    {
        Option,
        Tree
    }
}
