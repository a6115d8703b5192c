/*
 * Holds one message record: flow_id, msg_from, msg_branch, msg_oper, subject and detail, msg_type
 * and msg_flag, oper_id, oper_date and com_flag, plus the per-branch read and delete flags exposed
 * as ReadFlag_Branch and DelFlag_Branch. All strings start null, and oper_date, which is not
 * nullable, starts at default(DateTime). Clone is shallow and copies IsNew too.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
    public class t_sys_mailmsg_info : BaseEntity, ICloneable
    {
        private decimal _flow_id;
        private string _msg_from;
        private string _msg_branch;
        private string _msg_oper;
        private string _msg_subject;
        private string _msg_detail;
        private string _msg_type;
        private string _msg_flag;
        private string _oper_id;
        private string _delflag_branch;
        private string _readflag_branch;
        /// <summary>
        /// Unlike oper_date in the other entities here, this one is not nullable, so an unset time
        /// reads DateTime.MinValue rather than null and a missing time cannot be stored.
        /// </summary>
        private DateTime _oper_date;
        private string _com_flag;

        /// <summary>
        /// Non-nullable, so a message that has not been given an id reads 0.
        /// </summary>
        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        public string msg_from
        {
            get { return _msg_from; }
            set { _msg_from = value; }
        }
        public string msg_branch
        {
            get { return _msg_branch; }
            set { _msg_branch = value; }
        }
        public string msg_oper
        {
            get { return _msg_oper; }
            set { _msg_oper = value; }
        }
        public string msg_subject
        {
            get { return _msg_subject; }
            set { _msg_subject = value; }
        }
        public string msg_detail
        {
            get { return _msg_detail; }
            set { _msg_detail = value; }
        }
        public string msg_type
        {
            get { return _msg_type; }
            set { _msg_type = value; }
        }
        public string msg_flag
        {
            get { return _msg_flag; }
            set { _msg_flag = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        public string com_flag
        {
            get { return _com_flag; }
            set { _com_flag = value; }
        }

        #region Interface IDataEntity

        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #endregion Interface IDataEntity

        /// <summary>
        /// Named in Pascal case unlike the other properties, so code that maps by property name
        /// must use this exact spelling. Its field is declared with the others at the top.
        /// </summary>
        public string ReadFlag_Branch
        {
            get { return _readflag_branch; }
            set { _readflag_branch = value; }
        }

        public string DelFlag_Branch
        {
            get { return _delflag_branch; }
            set { _delflag_branch = value; }
        }

        public object Clone() { return MemberwiseClone(); }
    }
}
