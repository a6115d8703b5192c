namespace EVMETOR.Win.Controls.ComplexCombox
{
    /// <summary>
    /// Handler for a target change in the combo box; the arguments carry the change details.
    /// </summary>
    public delegate void TargetChangingHandler(object sender, TargetChangingEventArgs args);

    /// <summary>
    /// The item about to become the combo box's target (null when it is cleared); setting Cancel
    /// keeps the old one.
    /// </summary>
    public class TargetChangingEventArgs : System.EventArgs
    {
        public TargetChangingEventArgs(object target)
        {
            Target = target;
        }

        public object Target { get; private set; }

        public bool Cancel { get; set; }
    }
}
