/*
 * Return-item sync states 0 to 5; NonUpload, NoUpload, Notupload and UnUpload alias 未上传 (5), which
 * is separate from UnSync (4).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum ReturnItemDataStatus
    {
        Normal = 0,
        Checking = 1,
        Error = 2,
        AddInto = 3,
        UnSync = 4,
        未上传 = 5,
        NonUpload = 未上传,
        INIT = Normal,
        NoUpload = 未上传,
        Notupload = 未上传,
        UnUpload = 未上传,
    }
}
