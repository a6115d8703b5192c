/*
 * A table area record holding only an Id and a display name.
 */
using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 餐台区域
    /// </summary>
    public class TableArea
    {
        public Int64 Id { get; set; }

        public string Name { get; set; }
    }
}
