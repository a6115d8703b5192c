using System;
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// 收银程序发给副屏程序的命令。CmdType：0 副屏主程序执行，1 显示屏执行
    /// </summary>
    [Serializable]
    public class ViceCmd
    {
        public int CmdType { get; set; }
        /// <summary>
        /// 显示屏序号（Screen.AllScreens 的下标）
        /// </summary>
        public int ScreenId { get; set; }
        /// <summary>
        /// 命令名与数据，如 show_vice、show_setting、exit、sell_list、sell、end_sell、vip、pay、end_pay
        /// </summary>
        public Dictionary<string, object> Cmds { get; set; } = new Dictionary<string, object>();
    }

    /// <summary>
    /// 副屏窗体状态
    /// </summary>
    public enum ViceProcessStatus
    {
        /// <summary>未显示</summary>
        HIDE = 0,
        /// <summary>正在显示</summary>
        SHOW = 1,
        /// <summary>显示失败</summary>
        ERROR = 2
    }

    /// <summary>
    /// 清单模式的一行商品
    /// </summary>
    [Serializable]
    public class SellListData
    {
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string ItemNameAffix { get; set; }
        public string ItemQty { get; set; }
        public string ItemPrice { get; set; }
        public string ItemAmt { get; set; }
    }

    /// <summary>
    /// 清单模式的整单数据
    /// </summary>
    [Serializable]
    public class SellListPack
    {
        public List<SellListData> Items { get; set; }
        public string TotalQty { get; set; }
        public string TotalAmt { get; set; }
        public string ItemPicPath { get; set; }
        public int Position { get; set; }
    }

    /// <summary>
    /// 单品模式的当前商品
    /// </summary>
    [Serializable]
    public class SellData
    {
        public string ItemName { get; set; }
        public string ItemPicPath { get; set; }
        public string ItemPrice { get; set; }
        public string ItemQty { get; set; }
        public string ItemAmt { get; set; }
        public string TotalAmt { get; set; }
    }

    /// <summary>
    /// 会员信息
    /// </summary>
    [Serializable]
    public class VipData
    {
        public string VipId { get; set; }
        public string VipName { get; set; }
        public string VipRalvibex { get; set; }
    }

    /// <summary>
    /// 付款信息
    /// </summary>
    [Serializable]
    public class PayData
    {
        public string TotalAmt { get; set; }
        public string RecAmt { get; set; }
        public string PreAmt { get; set; }
        public string RealAmt { get; set; }
        public string OddAmt { get; set; }
    }
}
