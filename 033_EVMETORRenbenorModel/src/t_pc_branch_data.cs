/*
 * Links a sheet to one branch through a decimal flow_no, a sheet_no and a branch_no, with an IsNew
 * flag and a shallow Clone. It inherits BaseEntity and is [Serializable]. All three values are
 * stored unchecked, and the strings start null.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 分店调价的分店数据
    /// </summary>
    [Serializable]
    public class t_pc_branch_data:BaseEntity,ICloneable
    {
        #region Model
        private decimal _flow_no;
        private string _sheet_no;
        private string _branch_no;
        public decimal flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        #endregion Model

        #region 序列化模型不能保存的属性
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        #endregion

        #region ICloneable 成员
        /// <summary>
        /// Returns an object that callers must cast back; IsNew is copied as well.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
