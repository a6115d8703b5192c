/*
 * Header settings for a printed receipt: a double-width flag, a title, a line count, three custom
 * note strings and an image path, each a plain pass-through property.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PrintTicket
{
    using System.Runtime.CompilerServices;

    public class ReceiptHeadModel
    {
        /// <summary>
        /// Defaults to false; it is stored independently of the title text.
        /// </summary>
        private bool isbillheaddblwidth;
        private string billheadtitle;
        private int billheadline;
        /// <summary>
        /// BillHeadCustomNotethis, BillHeadCustomNote and BillHeadCustomNoteEx are three separate
        /// strings, each null until assigned, and none is derived from another.
        /// </summary>
        private string billheadcustomnotethis;
        private string billheadcustomnote;
        private string billheadcustomnoteex;
        private string billheadpicpath;

        public bool IsBillHeadDblWidth
        {
            get { return this.isbillheaddblwidth; }
            set { this.isbillheaddblwidth = value; }
        }

        public string BillHeadTitle
        {
            get { return this.billheadtitle; }
            set { this.billheadtitle = value; }
        }

        /// <summary>
        /// Defaults to 0, and nothing here ties it to how many header notes are filled.
        /// </summary>
        public int BillHeadLine
        {
            get { return this.billheadline; }
            set { this.billheadline = value; }
        }
        public string BillHeadCustomNotethis
        {
            get { return this.billheadcustomnotethis; }
            set { this.billheadcustomnotethis = value; }
        }

        public string BillHeadCustomNote
        {
            get { return this.billheadcustomnote; }
            set { this.billheadcustomnote = value; }
        }

        public string BillHeadCustomNoteEx
        {
            get { return this.billheadcustomnoteex; }
            set { this.billheadcustomnoteex = value; }
        }

        /// <summary>
        /// The path is stored as text with no existence check.
        /// </summary>
        public string BillHeadPicPath
        {
            get { return this.billheadpicpath; }
            set { this.billheadpicpath = value; }
        }
    }
}
