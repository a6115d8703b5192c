/*
 * Holds the header of a single-item count: document type, sheet number, branch, shelf, counting
 * person, operator, date, approval flag, memo, an amount and a print count. It inherits
 * BaseEntity, is [Serializable] and offers a shallow Clone, but has no IsNew flag.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 单品盘点主表
    /// </summary>
    [Serializable]
    public class t_im_checkrecord_master : BaseEntity, ICloneable
    {
        #region Model
        /// <summary>
        /// None of the string fields has a starting value, so each is null until assigned.
        /// </summary>
        private string _trans_no;
        private string _sheet_no;
        private string _branch_no;
        private string _shelf_no;
        private string _check_id;
        private string _oper_id;
        /// <summary>
        /// oper_date is DateTime? and starts null. Setting it does not touch any other field.
        /// </summary>
        private DateTime? _oper_date;
        private string _approve_flag;
        private string _memo;
        /// <summary>
        /// num2 is a non-nullable decimal that starts at 0. It is only stored and is never derived
        /// from detail quantities.
        /// </summary>
        private decimal _num2;
        /// <summary>
        /// print_num is int? and starts null, so null and 0 are separate states.
        /// </summary>
        private int? _print_num;
        /// <summary>
        /// 单据类型
        /// </summary>
        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 机构编号
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 盘点货架
        /// </summary>
        public string shelf_no
        {
            set { _shelf_no = value; }
            get { return _shelf_no; }
        }
        /// <summary>
        /// 盘点人
        /// </summary>
        public string check_id
        {
            set { _check_id = value; }
            get { return _check_id; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 审核标志
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 盘点金额
        /// </summary>
        public decimal num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        /// <summary>
        /// 打印次数
        /// </summary>
        public int? print_num
        {
            set { _print_num = value; }
            get { return _print_num; }
        }
        #endregion Model

        #region ICloneable 成员
        /// <summary>
        /// Makes a shallow copy via MemberwiseClone. The fields here are strings and value types,
        /// so edits to the copy stay on the copy. The result is returned as object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

    }
}
