/*
 * Declares the delegate that maps a group data object to a GroupConfig.
 */
namespace Microsoft.WinControls.Default.GroupSelect
{
    public delegate GroupConfig GetGroupSelectConfigHandler(object _groupData);
}
