namespace EVMETOR.ExControls
{
    /// <summary>
    /// 控件状态
    /// </summary>
	internal enum ControlState
	{
		Normal,
		Hover,
		Pressed,
		Focused
	}
}
