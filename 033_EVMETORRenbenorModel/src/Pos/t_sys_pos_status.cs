/*
 * Holds one point-of-sale terminal's status record as plain fields behind get/set properties, with
 * no validation, derived values or change tracking. The IsNew flag sits beside the data fields and
 * is managed only by callers; nothing in the class sets it, so a fresh instance starts with it
 * false. The class is marked Serializable and implements ICloneable through a shallow copy.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// t_sys_pos_status
    /// </summary>
    [Serializable]
    public class t_sys_pos_status : ICloneable
    {

        string _posid;
        string _posdesc;
        string _hostip;
        string _hostname;
        string _operdate;
        /// <summary>
        /// amount and orderqty start at zero on a new instance, while every string field starts
        /// null, not empty, so callers reading them must allow for null.
        /// </summary>
        decimal _amount;
        decimal _orderqty;
        /// <summary>
        /// lasttime is nullable, so a record with no recorded time holds null rather than
        /// DateTime.MinValue.
        /// </summary>
        DateTime? _lasttime;
        string _lastcashier;
        string _status;
        string _other;
        string _com_flag;

        /// <summary>
        /// Changed only through IsNew. MemberwiseClone copies it, so a clone of a record flagged
        /// new is also flagged new.
        /// </summary>
        bool _isNew;

        /// <summary>
        /// posid
        /// </summary>		
        public string posid
        {
            get { return _posid; }
            set { _posid = value; }
        }
        /// <summary>
        /// posdesc
        /// </summary>		
        public string posdesc
        {
            get { return _posdesc; }
            set { _posdesc = value; }
        }
        /// <summary>
        /// hostip
        /// </summary>		
        public string hostip
        {
            get { return _hostip; }
            set { _hostip = value; }
        }
        /// <summary>
        /// hostname
        /// </summary>		
        public string hostname
        {
            get { return _hostname; }
            set { _hostname = value; }
        }
        /// <summary>
        /// operdate
        /// </summary>		
        public string operdate
        {
            get { return _operdate; }
            set { _operdate = value; }
        }
        /// <summary>
        /// amount
        /// </summary>		
        public decimal amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        /// <summary>
        /// orderqty
        /// </summary>		
        public decimal orderqty
        {
            get { return _orderqty; }
            set { _orderqty = value; }
        }
        /// <summary>
        /// lasttime
        /// </summary>		
        public DateTime? lasttime
        {
            get { return _lasttime; }
            set { _lasttime = value; }
        }
        /// <summary>
        /// lastcashier
        /// </summary>		
        public string lastcashier
        {
            get { return _lastcashier; }
            set { _lastcashier = value; }
        }
        /// <summary>
        /// status
        /// </summary>		
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// other
        /// </summary>		
        public string other
        {
            get { return _other; }
            set { _other = value; }
        }
        /// <summary>
        /// com_flag
        /// </summary>		
        public string com_flag
        {
            get { return _com_flag; }
            set { _com_flag = value; }
        }


        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }


        #region ICloneable 成员

        /// <summary>
        /// The shallow copy from MemberwiseClone shares nothing mutable with the original, because
        /// every field is a string, decimal, nullable DateTime or bool. Editing the clone therefore
        /// leaves the source record unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
