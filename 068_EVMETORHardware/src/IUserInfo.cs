/*
 * Lets a caller supply a callback that shows a message and returns a DialogResult.
 */
using System.Windows.Forms;

namespace EVMETOR.Hardware
{
    public delegate DialogResult SetUserInfo(string MsgInfo);

    public interface IUserInfo
    {
        void SetUserInfos(SetUserInfo CurrentInfo);
    }
}
