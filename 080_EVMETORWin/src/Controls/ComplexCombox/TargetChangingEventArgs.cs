/*
 * Pairs a handler delegate with arguments whose Target can be set only through the constructor,
 * while Cancel starts false and any handler may set it.
 */
namespace EVMETOR.Win.Controls.ComplexCombox
{
    public delegate void TargetChangingHandler(object sender, TargetChangingEventArgs args);

    /// <summary>
    /// 目标改变：新的目标（清除时为 null）；处理者置 Cancel 可拒绝该目标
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
