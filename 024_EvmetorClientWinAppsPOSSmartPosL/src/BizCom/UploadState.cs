/*
 * Empty is -99, which keeps it apart from the default None at 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum UploadState {
        Empty=-99,
        None = 0,
        Uploaded = 1,
        confirm=5,
        NoUploaded=6,
    }
}
