using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    /// <summary>
    /// 微餐厅桌台挂单：表WctTablePendingOrder一行
    /// </summary>
    [Serializable]
    public class WctTablePendingOrder : BaseData
    {
        public long Id { get; set; }

        public long DeskId { get; set; }

        public string DeskName { get; set; }

        public string BillNo { get; set; }

        public string Guid { get; set; }

        public string evmetor_uuid { get; set; }

        public string DishDetailJson { get; set; }

        public string MemosJson { get; set; }

        public string MemberJson { get; set; }

        public string mlist { get; set; }

        public int PersonNum { get; set; }

        public string PhoneNo { get; set; }

        public string uid { get; set; }

        public string openid { get; set; }

        public string empno { get; set; }

        public string PushTime { get; set; }

        public short HandleStatus { get; set; }

        public short HandleCount { get; set; }

        public bool IsFinished { get; set; }

        public string Memo { get; set; }
    }
}
