/*
 * Holds one mail message: sender, branch, operator, subject, body and a timestamp, as plain
 * get/set properties. All strings start as empty strings, so a fresh instance returns no null
 * until a caller assigns one.
 */
namespace EVMETOR.FOOD.Base
{
    using System;

    /// <summary>
    /// Not marked serializable and has no Clone method, unlike several other models here.
    /// </summary>
    public class t_sys_mailmsg_info
    {
        private string _msg_from = "";
        private string _msg_branch = "";
        private string _msg_oper = "";
        private string _msg_subject = "";
        private string _msg_detail = "";
        /// <summary>
        /// Taken from DateTime.Now when the object is constructed, in local time. A caller that
        /// never sets oper_date gets the creation moment, not DateTime.MinValue.
        /// </summary>
        private DateTime _oper_date = DateTime.Now;

        public string msg_from
        {
            get
            {
                return this._msg_from;
            }
            set
            {
                this._msg_from = value;
            }
        }

        public string msg_branch
        {
            get
            {
                return this._msg_branch;
            }
            set
            {
                this._msg_branch = value;
            }
        }

        public string msg_oper
        {
            get
            {
                return this._msg_oper;
            }
            set
            {
                this._msg_oper = value;
            }
        }

        public string msg_subject
        {
            get
            {
                return this._msg_subject;
            }
            set
            {
                this._msg_subject = value;
            }
        }

        public string msg_detail
        {
            get
            {
                return this._msg_detail;
            }
            set
            {
                this._msg_detail = value;
            }
        }

        public DateTime oper_date
        {
            get
            {
                return this._oper_date;
            }
            set
            {
                this._oper_date = value;
            }
        }
    }
}
