using System.Windows.Forms;

namespace Microsoft.WinControls.Default.GroupSelect
{
    /// <summary>
    /// 获取选择
    /// </summary>
    /// <param name="_groupData">数据</param>
    public delegate GroupConfig GetGroupSelectConfigHandler(object _groupData);

}
