/*
 * Carries the filter values for reservation lookups as plain settable properties on top of
 * BaseQuery. Only two fields have non-default starting values: SubdateEqual starts as "=" and
 * IsAttachItems starts as "0". The remaining strings start as null and the numbers as zero. Single
 * and multiple forms of the same key are held separately: Deskid beside DeskIds, and BillNo beside
 * BillNos. Setting one never changes the other.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    public class DeskSubQuery : BaseQuery
    {
        public DeskSubQuery()
        { }

        #region member attribute

        private long m_id;
        public long id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private long m_deskid;
        public long Deskid
        {
            get { return m_deskid; }
            set { m_deskid = value; }
        }
        private string m_deskIds;
        public string DeskIds
        {
            get { return m_deskIds; }
            set { m_deskIds = value; }
        }

        private long m_branchid;
        public long Branchid
        {
            get { return m_branchid; }
            set { m_branchid = value; }
        }

        private TimeType m_timetype;
        public TimeType Timetype
        {
            get { return m_timetype; }
            set { m_timetype = value; }
        }
        private DeskSubState m_desksubstate;
        public DeskSubState Desksubstate
        {
            get { return m_desksubstate; }
            set { m_desksubstate = value; }
        }

        private string m_phone;
        public string Phone
        {
            get { return m_phone; }
            set { m_phone = value; }
        }
        private string m_name;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// The comparison for Subdate is stored as raw operator text, and nothing here checks what
        /// text is assigned.
        /// </summary>
        private string m_equal = "=";
        public string SubdateEqual
        {
            get { return m_equal; }
            set { m_equal = value; }
        }

        private string m_subdate;
        public string Subdate
        {
            get { return m_subdate; }
            set { m_subdate = value; }
        }


        private string m_billno;
        public string BillNo
        {
            get { return m_billno; }
            set { m_billno = value; }
        }

        private string m_Status;
        public string Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        /// <summary>
        /// This is a free-form string that is independent of BillNo, and it stays null until it is
        /// set.
        /// </summary>
        private string m_billnos;
        public string BillNos
        {
            get { return m_billnos; }
            set { m_billnos = value; }
        }

        /// <summary>
        /// The flag is text rather than a bool, and it defaults to "0".
        /// </summary>
        private string m_isAttachItems = "0";
        public string IsAttachItems
        {
            get { return m_isAttachItems; }
            set { m_isAttachItems = value; }
        }
        #endregion
    }
}
