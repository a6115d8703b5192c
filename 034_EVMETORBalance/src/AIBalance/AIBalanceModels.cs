using System.Collections.Generic;

namespace EVMETOR.Balance.AIBalance
{
    /// <summary>
    /// An item as the AI scales see it: the till's item number, name, price and price type
    /// (0 by weight, 1 by piece, 2 raw material by piece), and the weight when it is marked.
    /// </summary>
    public class ItemInfo
    {
        public string itemNo { get; set; }

        public string name { get; set; }

        public string price { get; set; }

        public string price_type { get; set; }

        public decimal weight { get; set; }
    }

    /// <summary>
    /// What a recognition found: the picture's id (handed back when the cashier marks the right
    /// item) and the items recognised, best first.
    /// </summary>
    public class RecorgnizeItems
    {
        private List<ItemInfo> m_itemlist = new List<ItemInfo>();

        public string uid { get; set; }

        public List<ItemInfo> itemlist
        {
            get { return m_itemlist; }
            set { m_itemlist = value; }
        }
    }

    /// <summary>
    /// A command sent to the scale's recognition module, as JSON: its method and parameters, or
    /// the common parameters of a cloud request.
    /// </summary>
    public class CommandInfo
    {
        public string method { get; set; }

        public Parameters parameters { get; set; }

        public string deviceId { get; set; }

        public long timestamp { get; set; }

        public string versionCode { get; set; }

        public int sytemType { get; set; }
    }

    /// <summary>
    /// The parameters of a command: the store the device is bound to, or a rectangle of the
    /// camera picture (calibration area, sub-area).
    /// </summary>
    public class Parameters
    {
        public string clientID { get; set; }

        public int left { get; set; }

        public int top { get; set; }

        public int width { get; set; }

        public int height { get; set; }
    }
}
