/*
 * Carries order review data for push messages: PushCommentOrder identifies the bill by bill
 * number, card number, take number and bill date, and holds a list of PushCommentItem entries,
 * each giving an item's Id and name, whether it is a package, and the comment text.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Push
{
    public class PushCommentOrder
    {
        private string m_billNo;
        private string m_cardNo;
        private string m_takeNo;
        private string m_billDate;
        /// <summary>
        /// Starts as an empty list so items can be added straight away; the Items setter can still
        /// replace it, including with null.
        /// </summary>
        private List<PushCommentItem> m_items = new List<PushCommentItem>();

        public string BillNo
        {
            get { return m_billNo; }
            set { m_billNo = value; }
        }

        public string CardNo
        {
            get { return m_cardNo; }
            set { m_cardNo = value; }
        }

        public string TakeNo
        {
            get { return m_takeNo; }
            set { m_takeNo = value; }
        }

        public string BillDate
        {
            get { return m_billDate; }
            set { m_billDate = value; }
        }

        public List<PushCommentItem> Items
        {
            get { return m_items; }
            set { m_items = value; }
        }
    }

    public class PushCommentItem
    {
        private long m_itemId;
        private string m_itemName;
        /// <summary>
        /// A bool here, while the synced bill data stores its package flag as an int.
        /// </summary>
        private bool m_isPackage;
        private string m_content;

        public  long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        public string ItemName
        {
            get { return m_itemName; }
            set { m_itemName = value; }
        }

        public bool IsPackage
        {
            get { return m_isPackage; }
            set { m_isPackage = value; }
        }

        public string Content
        {
            get { return m_content; }
            set { m_content = value; }
        }
    }
}
