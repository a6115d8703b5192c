using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.TableQueue
{
    /// <summary>
    /// 排号桌台类型
    /// </summary>
    [Serializable]
    public class TableQueueData
    {
    }
}
