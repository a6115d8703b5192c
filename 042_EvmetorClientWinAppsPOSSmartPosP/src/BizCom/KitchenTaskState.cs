/*
 * Kitchen task states from -1 (Del) to 5 (None); None is 5, while 0 is Normal.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum KitchenTaskState
    {
        Del = -1,
        Normal = 0,
        Abnormal = 1,
        ReAbnormal = 2,
        New = 3,
        PrintError = 4,
        None = 5,
    }
}
