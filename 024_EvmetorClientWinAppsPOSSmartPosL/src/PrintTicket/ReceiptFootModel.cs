/*
 * Footer settings for a printed receipt: a line count, two custom note strings and an image path,
 * each stored as given with no checks.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PrintTicket
{
    using System.Runtime.CompilerServices;

    public class ReceiptFootModel
    {
        /// <summary>
        /// Defaults to 0; nothing here limits it to the number of notes that are actually set.
        /// </summary>
        private int billfootline;
        private string billfootcustomnote;
        private string billfootcustomnoteex;
        private string billfootpicpath;

        public int BillFootLine
        {
            get { return this.billfootline; }
            set { this.billfootline = value; }
        }

        public string BillFootCustomNote
        {
            get { return this.billfootcustomnote; }
            set { this.billfootcustomnote = value; }
        }

        public string BillFootCustomNoteEx
        {
            get { return this.billfootcustomnoteex; }
            set { this.billfootcustomnoteex = value; }
        }

        /// <summary>
        /// The path is kept as text; nothing here checks that the file exists or can be read.
        /// </summary>
        public string BillFootPicPath
        {
            get { return this.billfootpicpath; }
            set { this.billfootpicpath = value; }
        }
    }
}
