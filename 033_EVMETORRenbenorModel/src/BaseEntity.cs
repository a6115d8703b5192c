using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// Common operator and time stamp. Several subclasses declare their own oper_id or oper_date,
    /// which hides these two and stores the values in separate fields.
    /// </summary>
    public abstract class BaseEntity : IEntity
    {
        /// <summary>
        /// The entity itself: which of its columns form the key is known to the table's
        /// data-access class.
        /// </summary>
        public virtual object Key
        {
            get { return this; }
        }

        /// <summary>
        /// 操作员
        ///</summary>
        private string _oper_id;
        public string oper_id
        {
            get { return this._oper_id; }
            set { this._oper_id = value; }
        }



        /// <summary>
        /// 操作时间
        ///</summary>
        private System.Nullable<System.DateTime> _oper_date;
        /// <summary>
        /// Nullable, so null means no operation time has been recorded.
        /// </summary>
        public System.Nullable<System.DateTime> oper_date
        {
            get { return this._oper_date; }
            set { this._oper_date = value; }
        }
    }
}
