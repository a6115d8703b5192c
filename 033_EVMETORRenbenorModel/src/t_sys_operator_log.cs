/*
 * Holds one operator log entry: flow_id, operation time, operator id, computer name, trans_no,
 * description, memo and branch number, each a property over a private field, with IsNew and a
 * shallow Clone. All fields start null except flow_id, which starts at 0, and IsNew, which starts
 * false.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
    public class t_sys_operator_log : BaseEntity, ICloneable
    {
        private decimal _flow_id;
        /// <summary>
        /// Nullable, so an entry built without a time reads null, and nothing here fills in the
        /// current time.
        /// </summary>
        private DateTime? _oper_date;
        private string _oper_id;
        private string _computer_name;
        private string _trans_no;
        private string _description;
        private string _memo;
        private string _branch_no;

        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public string computer_name
        {
            get { return _computer_name; }
            set { _computer_name = value; }
        }
        public string trans_no
        {
            get { return _trans_no; }
            set { _trans_no = value; }
        }
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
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
        /// The copy keeps flow_id and IsNew, so the two objects carry the same id until one of them
        /// is changed.
        /// </summary>
        public object Clone() { return MemberwiseClone(); }
    }
}
