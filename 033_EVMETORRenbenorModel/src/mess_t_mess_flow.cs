/*
 * Holds one short-message record: the customer, group and mobile number it concerns, the message
 * text, the send and operator times, a region code, message and plan links, a direction flag,
 * error text and the branch. It derives from BaseEntity, so its Key is the object itself, and adds
 * an IsNew flag and a Clone. Every field is a settable value with no checks.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
   public class mess_t_mess_flow : BaseEntity ,ICloneable
    {
    
    #region Non-PrimaryKey
    
        /// <summary>
        /// 自动生成id
        ///</summary>
        private decimal _flow_id;
        /// <summary>
        /// Decimal and not nullable, so an unsaved record reads 0 until a value is assigned.
        /// </summary>
        public  decimal flow_id
        {
            get { return this._flow_id; }
            set { this._flow_id = value; }
        }
          
    
        /// <summary>
        /// 客户编号
        ///</summary>
        private string _cust_no;
        public  string cust_no
        {
            get { return this._cust_no; }
            set { this._cust_no = value; }
        }
          
    
        /// <summary>
        /// 组别编号
        ///</summary>
        private string _group_no;
        public  string group_no
        {
            get { return this._group_no; }
            set { this._group_no = value; }
        }
          
    
        /// <summary>
        /// 移动电话
        ///</summary>
        private string _mobile;
        public  string mobile
        {
            get { return this._mobile; }
            set { this._mobile = value; }
        }
          
    
        /// <summary>
        /// 操作员
        ///</summary>
        private string _oper_id;
        /// <summary>
        /// Redeclares BaseEntity.oper_id with its own field. Code that holds this object as a
        /// BaseEntity reads and writes the base field, which is a separate value from this one.
        /// </summary>
        public  string oper_id
        {
            get { return this._oper_id; }
            set { this._oper_id = value; }
        }
    
        /// <summary>
        /// 操作时间
        ///</summary>
        private System.Nullable<System.DateTime> _oper_date;
        /// <summary>
        /// Hides BaseEntity.oper_date the same way as oper_id above, so the two oper_date values
        /// can differ depending on the reference type used.
        /// </summary>
        public  System.Nullable<System.DateTime> oper_date
        {
            get { return this._oper_date; }
            set { this._oper_date = value; }
        }
    
        /// <summary>
        /// 发送时间
        ///</summary>
        private System.Nullable<System.DateTime> _send_date;
        /// <summary>
        /// Nullable: null until a send time is recorded.
        /// </summary>
        public  System.Nullable<System.DateTime> send_date
        {
            get { return this._send_date; }
            set { this._send_date = value; }
        }
          
    
        /// <summary>
        /// 短消息信息
        ///</summary>
        private string _mess;
        public  string mess
        {
            get { return this._mess; }
            set { this._mess = value; }
        }
          
    
        /// <summary>
        /// 审查境外，1境内，2境外，未识别
        ///</summary>
        private string _region;
        public  string region
        {
            get { return this._region; }
            set { this._region = value; }
        }
    
        /// <summary>
        /// 客户表关键字
        ///</summary>
        private System.Nullable<decimal> _mess_id ;
        /// <summary>
        /// Nullable decimal, so "no link" is null and stays distinct from 0.
        /// </summary>
        public  System.Nullable<decimal> mess_id
        {
            get { return this._mess_id; }
            set { this._mess_id = value; }
        }
          
    
        /// <summary>
        /// 备注
        ///</summary>
        private string _memo;
        public  string memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }
          
    
        /// <summary>
        /// 客户名
        ///</summary>
        private string _cust_name;
        public  string cust_name
        {
            get { return this._cust_name; }
            set { this._cust_name = value; }
        }
    
        /// <summary>
        /// @Plan_id
        ///</summary>
        private System.Nullable<decimal> _plan_id ;
        /// <summary>
        /// Nullable like mess_id; null means no plan is linked.
        /// </summary>
        public  System.Nullable<decimal> plan_id
        {
            get { return this._plan_id; }
            set { this._plan_id = value; }
        }
          
    
        /// <summary>
        /// 收发标志
        ///</summary>
        private string _inout_type;
        public  string inout_type
        {
            get { return this._inout_type; }
            set { this._inout_type = value; }
        }
          
    
        /// <summary>
        /// 错误信息
        ///</summary>
        private string _error;
        public  string error
        {
            get { return this._error; }
            set { this._error = value; }
        }
          
    
        /// <summary>
        /// 商店编码
        ///</summary>
        private string _branch_no;
        public  string branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }

        private bool _isNew = false;
        /// <summary>
        /// Starts false; nothing in this class sets it, so callers must mark newly created records
        /// themselves.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return _isNew;
            }
            set
            {
                _isNew = value;
            }
        }
        #region ICloneable 成员

        /// <summary>
        /// MemberwiseClone copies every field, including the hidden BaseEntity oper_id and
        /// oper_date. All other members are strings or value types, so the copy shares no mutable
        /// state with the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
        #endregion
    }
}
