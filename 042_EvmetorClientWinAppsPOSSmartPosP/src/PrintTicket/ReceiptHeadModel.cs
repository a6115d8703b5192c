/*
 * Holds the header settings of a printed bill: a double-width switch, a title, a line count, three
 * custom note texts, a picture path and the picture's print size. Every member except the two
 * picture-size getters stores and returns its value unchanged. Those two getters replace a
 * missing, non-numeric or out-of-range value with "50" when read, and keep the replacement in the
 * field.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintTicket
{
    public class ReceiptHeadModel
    {
        private bool isbillheaddblwidth = false;
        private string billheadtitle;
        private int billheadline = 0;
        private string billheadcustomnotethis;
        private string billheadcustomnote;
        private string billheadcustomnoteex;
        private string billheadpicpath;
        private string m_billHeadPicWidth;
        private string m_billHeadPicHeight;

        public ReceiptHeadModel()
        {
        }

        public bool IsBillHeadDblWidth
        {
            get
            {
                return isbillheaddblwidth;
            }
            set
            {
                isbillheaddblwidth = value;
            }
        }
        public string BillHeadTitle
        {
            get
            {
                return billheadtitle;
            }
            set
            {
                billheadtitle = value;
            }
        }
        /// <summary>
        /// No bound is applied here, so zero or negative counts are returned just as they were set.
        /// </summary>
        public int BillHeadLine
        {
            get
            {
                return billheadline;
            }
            set
            {
                billheadline = value;
            }
        }
        /// <summary>
        /// Each of the three note texts has its own field; setting one never fills in or clears the
        /// others.
        /// </summary>
        public string BillHeadCustomNotethis
        {
            get
            {
                return billheadcustomnotethis;
            }
            set
            {
                billheadcustomnotethis = value;
            }
        }
        public string BillHeadCustomNote
        {
            get
            {
                return billheadcustomnote;
            }
            set
            {
                billheadcustomnote = value;
            }
        }
        public string BillHeadCustomNoteEx
        {
            get
            {
                return billheadcustomnoteex;
            }
            set
            {
                billheadcustomnoteex = value;
            }
        }
        public string BillHeadPicPath
        {
            get
            {
                return billheadpicpath;
            }
            set
            {
                billheadpicpath = value;
            }
        }


        /// <summary>
        /// 圖片打印寬度
        /// </summary>
        public string BillHeadPicWidth
        {
            // Checks the value on read and writes the outcome back. Null or whitespace gives "50";
            // text int.TryParse cannot read gives "50"; a number above 100 or at most 0 gives
            // "50"; anything else is returned as stored. Examples: "100" stays "100", "101"
            // becomes "50", "-5" becomes "50". Because the fallback is stored, later reads return
            // "50" even if nothing sets the value again.
            get
            {
                if (string.IsNullOrWhiteSpace(m_billHeadPicWidth))
                {
                    m_billHeadPicWidth = "50";
                    return m_billHeadPicWidth;
                }
                int picwidth;
                if (int.TryParse(m_billHeadPicWidth, out picwidth))
                {
                    if (picwidth > 100 || picwidth <= 0)
                    {
                        m_billHeadPicWidth = "50";
                    }
                }
                else
                {
                    m_billHeadPicWidth = "50";
                }
                return m_billHeadPicWidth;
            }
            // The setter takes any string, invalid ones included; they are corrected only on the
            // next read.
            set
            {
                m_billHeadPicWidth = value;
            }
        }
        /// <summary>
        /// 圖片打印高度
        /// </summary>
        public string BillHeadPicHeight
        {
            // Follows the same rules as the width getter, so "0", "x" or "250" all read back as
            // "50" and replace the stored height.
            get
            {
                if (string.IsNullOrWhiteSpace(m_billHeadPicHeight))
                {
                    m_billHeadPicHeight = "50";
                    return m_billHeadPicHeight;
                }
                int picheight;
                if (int.TryParse(m_billHeadPicHeight, out picheight))
                {
                    if (picheight > 100 || picheight <= 0)
                    {
                        m_billHeadPicHeight = "50";
                    }
                }
                else
                {
                    m_billHeadPicHeight = "50";
                }
                return m_billHeadPicHeight;
            }
            set
            {
                m_billHeadPicHeight = value;
            }
        }
    }
}
