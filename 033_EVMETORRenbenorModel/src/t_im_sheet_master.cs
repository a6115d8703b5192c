/*
 * Models the header of an inventory sheet as private fields behind pass-through properties. It
 * holds the sheet number and related sheet numbers, the branch and the other branch with their
 * names, the counterparty, payment, approval and second-approval data, the operator and dates,
 * several flags and the sheet amount. Setters store whatever they receive, with no checks or
 * derived values. Only branch_name and d_branch_name (empty) and com_flag ("0") have defaults; the
 * other strings start null. Clone gives a shallow copy, IsNew included.
 */
using System;
using EVMETOR.Renbenor.Model;


namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// t_im_sheet_master:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class t_im_sheet_master : BaseEntity, ICloneable
    {
        /// <summary>
        /// Starts null; nothing in the class generates or checks the sheet number.
        /// </summary>
        private string _sheet_no;
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no
        {
            set
            {
                _sheet_no = value;
            }
            get
            {
                return _sheet_no;
            }
        }

        /// <summary>
        /// trans_no and db_no hold other sheet numbers as plain strings; nothing here links them to
        /// loaded objects or checks that those sheets exist.
        /// </summary>
        private string _trans_no;
        /// <summary>
        /// 有价卡单号
        /// </summary>
        public string trans_no
        {
            set
            {
                _trans_no = value;
            }
            get
            {
                return _trans_no;
            }
        }

        private string _db_no;
        /// <summary>
        /// 调拨单号
        /// </summary>
        public string db_no
        {
            set
            {
                _db_no = value;
            }
            get
            {
                return _db_no;
            }
        }

        /// <summary>
        /// branch_no and d_branch_no are codes stored apart from branch_name and d_branch_name, and
        /// nothing here keeps each code and its name in step.
        /// </summary>
        private string _branch_no;
        /// <summary>
        /// 机构
        /// </summary>
        public string branch_no
        {
            set
            {
                _branch_no = value;
            }
            get
            {
                return _branch_no;
            }
        }

        private string _d_branch_no;
        /// <summary>
        /// 对方机构
        /// </summary>
        public string d_branch_no
        {
            set
            {
                _d_branch_no = value;
            }
            get
            {
                return _d_branch_no;
            }
        }

        /// <summary>
        /// Starts empty rather than null, so it can be shown or concatenated at once; d_branch_name
        /// does the same.
        /// </summary>
        private string _branch_name = string.Empty;
        /// <summary>
        /// 机构名称
        /// </summary>
        public string branch_name
        {
            set
            {
                _branch_name = value;
            }
            get
            {
                return _branch_name;
            }
        }

        private string _d_branch_name = string.Empty;
        /// <summary>
        /// 对方机构名称
        /// </summary>
        public string d_branch_name
        {
            set
            {
                _d_branch_name = value;
            }
            get
            {
                return _d_branch_name;
            }
        }

        private string _voucher_no;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string voucher_no
        {
            set
            {
                _voucher_no = value;
            }
            get
            {
                return _voucher_no;
            }
        }

        private string _supcust_no;
        /// <summary>
        /// 供应商客户
        /// </summary>
        public string supcust_no
        {
            set
            {
                _supcust_no = value;
            }
            get
            {
                return _supcust_no;
            }
        }

        private string _coin_no;
        /// <summary>
        /// 结算单据
        /// </summary>
        public string coin_no
        {
            set
            {
                _coin_no = value;
            }
            get
            {
                return _coin_no;
            }
        }

        private string _pay_way;
        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_way
        {
            set
            {
                _pay_way = value;
            }
            get
            {
                return _pay_way;
            }
        }

        /// <summary>
        /// Nullable, so a sheet with no payment date reads null.
        /// </summary>
        private DateTime? _pay_date;
        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime? pay_date
        {
            set
            {
                _pay_date = value;
            }
            get
            {
                return _pay_date;
            }
        }

        /// <summary>
        /// A free string with no default; nothing here ties it to confirm_man or work_date, so a
        /// sheet can carry one without the others.
        /// </summary>
        private string _approve_flag;
        /// <summary>
        /// 是否审批
        /// </summary>
        public string approve_flag
        {
            set
            {
                _approve_flag = value;
            }
            get
            {
                return _approve_flag;
            }
        }

        /// <summary>
        /// oper_date and work_date are nullable and independent; the class does not require
        /// work_date to come after oper_date.
        /// </summary>
        private DateTime? _oper_date;
        /// <summary>
        /// 制单日期
        /// </summary>
        public DateTime? oper_date
        {
            set
            {
                _oper_date = value;
            }
            get
            {
                return _oper_date;
            }
        }

        private DateTime? _work_date;
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? work_date
        {
            set
            {
                _work_date = value;
            }
            get
            {
                return _work_date;
            }
        }

        private string _order_man;
        /// <summary>
        /// 业务员
        /// </summary>
        public string order_man
        {
            set
            {
                _order_man = value;
            }
            get
            {
                return _order_man;
            }
        }

        private string _oper_id;
        /// <summary>
        /// 制单人
        /// </summary>
        public string oper_id
        {
            set
            {
                _oper_id = value;
            }
            get
            {
                return _oper_id;
            }
        }

        private string _confirm_man;
        /// <summary>
        /// 审批人
        /// </summary>
        public string confirm_man
        {
            set
            {
                _confirm_man = value;
            }
            get
            {
                return _confirm_man;
            }
        }

        private string _trans_flag;
        /// <summary>
        /// 拨入拨出标记
        /// </summary>
        public string trans_flag
        {
            set
            {
                _trans_flag = value;
            }
            get
            {
                return _trans_flag;
            }
        }

        private string _acct_flag;
        /// <summary>
        /// 财务标记
        /// </summary>
        public string acct_flag
        {
            set
            {
                _acct_flag = value;
            }
            get
            {
                return _acct_flag;
            }
        }

        /// <summary>
        /// Non-nullable decimal, so an unset sheet reads 0; unlike Sheet_amt on t_ms_sheet_master,
        /// it cannot hold null.
        /// </summary>
        private decimal _sheet_amt;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal sheet_amt
        {
            set
            {
                _sheet_amt = value;
            }
            get
            {
                return _sheet_amt;
            }
        }

        private string _branch_flag;
        /// <summary>
        /// 分店类型
        /// </summary>
        public string branch_flag
        {
            set
            {
                _branch_flag = value;
            }
            get
            {
                return _branch_flag;
            }
        }

        /// <summary>
        /// Defaults to "0"; it is the only flag on this header given a starting value.
        /// </summary>
        private string _com_flag = "0";
        /// <summary>
        /// 送厨标致
        /// </summary>
        public string com_flag
        {
            set
            {
                _com_flag = value;
            }
            get
            {
                return _com_flag;
            }
        }

        private string _in_flag;
        /// <summary>
        /// 是否已入库
        /// </summary>
        public string in_flag
        {
            set
            {
                _in_flag = value;
            }
            get
            {
                return _in_flag;
            }
        }

        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set
            {
                _memo = value;
            }
            get
            {
                return _memo;
            }
        }

        /// <summary>
        /// Nullable, so a sheet never printed may read null instead of 0; code that counts prints
        /// must handle null before adding one.
        /// </summary>
        private int? _print_num;
        /// <summary>
        /// 打印次数
        /// </summary>
        public int? print_num
        {
            set
            {
                _print_num = value;
            }
            get
            {
                return _print_num;
            }
        }

        /// <summary>
        /// The second approval keeps its own flag, person and date, separate from approve_flag,
        /// confirm_man and work_date, and nothing here links the two sets.
        /// </summary>
        private string _other_appr_flag;
        /// <summary>
        /// 其他审核标记
        /// </summary>
        public string other_appr_flag
        {
            set
            {
                _other_appr_flag = value;
            }
            get
            {
                return _other_appr_flag;
            }
        }

        private string _other_appr_man;
        /// <summary>
        /// 其他审核人
        /// </summary>
        public string other_appr_man
        {
            set
            {
                _other_appr_man = value;
            }
            get
            {
                return _other_appr_man;
            }
        }

        private DateTime? _other_appr_date;
        /// <summary>
        /// 其他审核日期
        /// </summary>
        public DateTime? other_appr_date
        {
            set
            {
                _other_appr_date = value;
            }
            get
            {
                return _other_appr_date;
            }
        }
        /// <summary>
        /// Separate from com_flag and with no initializer, so it starts null while com_flag starts
        /// as "0".
        /// </summary>
        private string _com_flag1;
        /// <summary>
        /// 已生产标记
        /// </summary>
        public string com_flag1
        {
            set { _com_flag1 = value; }
            get { return _com_flag1; }
        }

        /// <summary>
        /// Starts false and is copied by Clone along with every other field.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// 新旧标志
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #region ICloneable 成员

        /// <summary>
        /// Returns a MemberwiseClone typed as object. Every field declared here is a string or a
        /// value type, so editing the copy leaves the source as it was.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
