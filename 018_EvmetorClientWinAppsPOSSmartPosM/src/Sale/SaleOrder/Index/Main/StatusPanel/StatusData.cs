namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main.StatusPanel
{
    /// <summary>
    /// 订单状态页签：状态名（unReceive、received、finished...）、显示文本与未处理单数
    /// </summary>
    public class StatusData
    {
        /// <summary>状态名</summary>
        public string Name { get; set; }

        /// <summary>页签文本</summary>
        public string Text { get; set; }

        /// <summary>角标显示的单数</summary>
        public int TipCount { get; set; }

        /// <summary>上次刷新列表时的单数</summary>
        public int LastTipCount { get; set; }
    }
}
