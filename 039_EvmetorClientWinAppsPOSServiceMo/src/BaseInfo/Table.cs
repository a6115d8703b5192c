/*
 * A dining table record holding a name, a seat count and the Id of its table area.
 */
using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 餐台
    /// </summary>
    public class Table
    {
        public Int64 Id { get; set; }

        public string Name { get; set; }

        public Int64 AreaId { get; set; }

        public int Seats { get; set; }
    }
}
