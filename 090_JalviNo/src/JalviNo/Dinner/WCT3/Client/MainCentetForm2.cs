namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 总部模式主窗体: the helper's main window for head office (helper mode "1", branch "center").
    /// MainForm already lays itself out for that mode, so the head-office window is that form.
    /// </summary>
    public class MainCentetForm2 : MainForm
    {
    }
}
