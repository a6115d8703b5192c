/*
 * Holds the header of a stock-count sheet: sheet and count numbers, branch, range, operator,
 * dates, approval flag, amount and print count. It inherits BaseEntity, is [Serializable], and
 * adds an IsNew flag and a shallow Clone. Nothing here refers to line objects or totals them.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 盘点主表
    /// </summary>
    [Serializable]
    public class t_im_check_master:BaseEntity,ICloneable
    {
        #region Model
        private string _sheet_no;
        private string _check_no;
        private string _trans_no;
        private string _branch_no;
        private string _oper_range;
        private string _dup_process;
        private string _oper_id;
        /// <summary>
        /// oper_date and work_date are nullable and start null. The setters accept them in any
        /// order relative to each other.
        /// </summary>
        private DateTime? _oper_date;
        private string _confirm_man;
        private DateTime? _work_date;
        /// <summary>
        /// approve_flag, like most string fields here, starts null and accepts any value.
        /// </summary>
        private string _approve_flag;
        private string _check_cls;
        private string _meno;
        /// <summary>
        /// com_flag is the only field given a starting value, "0"; every other string starts null.
        /// </summary>
        private string _com_flag = "0";
        /// <summary>
        /// sheet_amt is a plain stored decimal. It is never computed here, so it reads 0 until a
        /// caller assigns it.
        /// </summary>
        private decimal _sheet_amt;
        private string _branch_flag;
        /// <summary>
        /// print_num is int? and starts null rather than 0, so null and 0 are distinct states for
        /// readers.
        /// </summary>
        private int? _print_num;
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 盘点编号
        /// </summary>
        public string check_no
        {
            set { _check_no = value; }
            get { return _check_no; }
        }
        /// <summary>
        /// 进销存单据类型
        /// </summary>
        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }
        /// <summary>
        /// 机构
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 盘点范围
        /// </summary>
        public string oper_range
        {
            set { _oper_range = value; }
            get { return _oper_range; }
        }
        /// <summary>
        /// 数据已存在时如何处
        /// </summary>
        public string dup_process
        {
            set { _dup_process = value; }
            get { return _dup_process; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 录入日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 确认人
        /// </summary>
        public string confirm_man
        {
            set { _confirm_man = value; }
            get { return _confirm_man; }
        }
        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime? work_date
        {
            set { _work_date = value; }
            get { return _work_date; }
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
        /// 盘点类型
        /// </summary>
        public string check_cls
        {
            set { _check_cls = value; }
            get { return _check_cls; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string meno
        {
            set { _meno = value; }
            get { return _meno; }
        }
        /// <summary>
        /// This property has no summary; it wraps _com_flag and returns "0" until reassigned.
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        /// <summary>
        /// 盘点金额
        /// </summary>
        public decimal sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }
        /// <summary>
        /// 操作门店权限控制
        /// </summary>
        public string branch_flag
        {
            set { _branch_flag = value; }
            get { return _branch_flag; }
        }
        /// <summary>
        /// 盘点单打印次数
        /// </summary>
        public int? print_num
        {
            set { _print_num = value; }
            get { return _print_num; }
        }
        #endregion Model

        #region 序列化模型不能保存的属性
        /// <summary>
        /// _isNew starts false and, since it lacks [NonSerialized], is serialized along with the
        /// other fields.
        /// </summary>
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        #endregion

        #region ICloneable 成员
        /// <summary>
        /// MemberwiseClone gives a shallow copy. The fields declared here are strings, decimals,
        /// nullables and a bool, so the copy's values can be changed without affecting the source.
        /// Callers must cast the object result.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

    }
}
