namespace EVMETOR.Win.Controls.ComplexCombox
{
    /// <summary>
    /// Handler for a target change in the combo box; the arguments carry the change details.
    /// </summary>
    public delegate void TargetChangingHandler(object sender, TargetChangingEventArgs args);
}
