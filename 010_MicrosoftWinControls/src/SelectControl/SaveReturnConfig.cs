using System;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 选择器保存返回值的配置（WinSelect.ReturnConfig）。
    /// </summary>
    [Serializable]
    public class SaveReturnConfig
    {
    }
}
