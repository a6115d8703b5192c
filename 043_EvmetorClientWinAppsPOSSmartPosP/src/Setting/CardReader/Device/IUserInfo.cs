/*
 * A device receives a callback that shows a message and returns the user's DialogResult.
 */
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device
{
    public interface IUserInfo
    {
        void SetUserInfos(SetUserInfo CurrentInfo);
    }

    public delegate DialogResult SetUserInfo(string MsgInfo);
}
