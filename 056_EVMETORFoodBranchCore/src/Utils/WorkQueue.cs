/*
 * Handler signature receiving the sender and a WorkQueue<T>.EnqueueEventArgs.
 */
namespace EVMETOR.Food.Branch.Core.Utils
{
    public delegate void UserWorkEventHandler<T>(object sender, WorkQueue<T>.EnqueueEventArgs e);
}
