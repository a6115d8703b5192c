using System;

namespace Microsoft.WinControls.Default.SelectControl.Config
{
    /// <summary>
    /// 列表选择器的显示配置（ListConfig.PresentConfig）。
    /// </summary>
    [Serializable]
    public class ListPresentConfig
    {
    }
}
