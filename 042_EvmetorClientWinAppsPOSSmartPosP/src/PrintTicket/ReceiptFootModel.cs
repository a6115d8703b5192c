/*
 * Holds the footer settings of a printed bill: a line count, two custom note texts, a picture path
 * and the picture's print width and height. Most members simply store and return values. The two
 * picture-size getters check the stored string on every read and write back "50" when it is
 * missing, unparsable or out of range. A caller therefore gets back either a string that
 * int.TryParse reads as 1 to 100, or "50".
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintTicket
{
    public class ReceiptFootModel
    {

        private int billfootline = 0;
        private string billfootcustomnote;
        private string billfootcustomnoteex;
        private string billfootpicpath;
        private string m_billFootPicWidth;
        private string m_billFootPicHeight;

        public ReceiptFootModel()
        {
        }

        public int BillFootLine
        {
            get
            {
                return billfootline;
            }
            set
            {
                billfootline = value;
            }
        }
        public string BillFootCustomNote
        {
            get
            {
                return billfootcustomnote;
            }
            set
            {
                billfootcustomnote = value;
            }
        }
        public string BillFootCustomNoteEx
        {
            get
            {
                return billfootcustomnoteex;
            }
            set
            {
                billfootcustomnoteex = value;
            }
        }
        public string BillFootPicPath
        {
            get
            {
                return billfootpicpath;
            }
            set
            {
                billfootpicpath = value;
            }
        }

        /// <summary>
        /// 圖片打印寬度
        /// </summary>
        public string BillFootPicWidth
        {
            // Checks the value on read and keeps the result in the field. Null, empty or
            // whitespace becomes "50"; text that int.TryParse rejects, such as "abc" or "12.5",
            // becomes "50"; a parsed value above 100 or at most 0 becomes "50". Examples: "80"
            // stays "80", "150" becomes "50", "0" becomes "50". TryParse accepts surrounding
            // spaces and a sign, so " 80 " is returned with its spaces.
            get
            {
                if (string.IsNullOrWhiteSpace(m_billFootPicWidth))
                {
                    m_billFootPicWidth = "50";
                    return m_billFootPicWidth;
                }
                int picwidth;
                if (int.TryParse(m_billFootPicWidth, out picwidth))
                {
                    if (picwidth > 100 || picwidth <= 0)
                    {
                        m_billFootPicWidth = "50";
                    }
                }
                else
                {
                    m_billFootPicWidth = "50";
                }
                return m_billFootPicWidth;
            }
            set
            {
                // Stores any string without checking; an invalid value is replaced only when the
                // getter next runs.
                m_billFootPicWidth = value;
            }
        }
        /// <summary>
        /// 圖片打印高度
        /// </summary>
        public string BillFootPicHeight
        {
            // Uses the same rules as the width getter: a blank, unparsable, zero, negative or
            // over-100 height reads back as "50" and is stored that way.
            get
            {
                if (string.IsNullOrWhiteSpace(m_billFootPicHeight))
                {
                    m_billFootPicHeight = "50";
                    return m_billFootPicHeight;
                }
                int picheight;
                if (int.TryParse(m_billFootPicHeight, out picheight))
                {
                    if (picheight > 100 || picheight <= 0)
                    {
                        m_billFootPicHeight = "50";
                    }
                }
                else
                {
                    m_billFootPicHeight = "50";
                }
                return m_billFootPicHeight;
            }
            set
            {
                m_billFootPicHeight = value;
            }
        }
    }
}
