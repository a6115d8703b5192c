/*
 * Holds one sheet header as get/set properties over private fields, with no validation or derived
 * values. A fresh instance has sheet_amt and print_num at 0 and approve_flag and com_flag at "0".
 * ori_qty, remain_qty, sale_price, the dates and the remaining strings start null. Clone returns a
 * shallow MemberwiseClone copy that includes IsNew.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// t_rm_tend_vip_conver_master:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_rm_tend_vip_conver_master : BaseEntity, ICloneable
    {
        #region Model

        public t_rm_tend_vip_conver_master()
        { }

        private string _sheet_no;

        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }

        /// <summary>
        /// card_id and card_no are separate fields; nothing here keeps them consistent with each
        /// other.
        /// </summary>
        private string _card_id;

        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }

        private string _card_no;

        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }

        private DateTime? _oper_date;

        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }

        private DateTime? _work_date;

        public DateTime? work_date
        {
            set { _work_date = value; }
            get { return _work_date; }
        }

        private string _oper_id;

        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }

        private string _confirm_man;

        public string confirm_man
        {
            set { _confirm_man = value; }
            get { return _confirm_man; }
        }

        private string _ori_item_no;

        public string ori_item_no
        {
            set { _ori_item_no = value; }
            get { return _ori_item_no; }
        }

        /// <summary>
        /// ori_qty, remain_qty and sale_price have no initializer and start as null, so a product
        /// such as ori_qty * sale_price on a fresh header is null, not 0.
        /// </summary>
        private decimal? _ori_qty;

        public decimal? ori_qty
        {
            set { _ori_qty = value; }
            get { return _ori_qty; }
        }

        private decimal? _remain_qty;

        public decimal? remain_qty
        {
            set { _remain_qty = value; }
            get { return _remain_qty; }
        }

        private decimal? _sale_price;

        public decimal? sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }

        /// <summary>
        /// Starts at 0 and is not computed from ori_qty, remain_qty or sale_price; it holds only
        /// what a caller assigns.
        /// </summary>
        private decimal? _sheet_amt = 0;//默认0

        public decimal? sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }

        /// <summary>
        /// Starts as "0", like com_flag just below.
        /// </summary>
        private string _approve_flag = "0";//默认为0

        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }

        private string _com_flag = "0";//默认为0

        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }

        private string _comments;

        public string comments
        {
            set { _comments = value; }
            get { return _comments; }
        }

        private string _branch_no;

        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

        private string _sale_man_id;

        public string sale_man_id
        {
            set { _sale_man_id = value; }
            get { return _sale_man_id; }
        }

        /// <summary>
        /// Starting at 0 rather than null means print_num + 1 gives 1 on a fresh header; in the
        /// other headers with a null print_num, the same sum would be null.
        /// </summary>
        private int? _print_num = 0;//默认为0

        public int? print_num
        {
            set { _print_num = value; }
            get { return _print_num; }
        }

        private string _pay_way;

        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }

        /// <summary>
        /// Has no initializer, so it starts as null.
        /// </summary>
        private string _trans_no;

        /// <summary>
        /// 业务交易
        /// </summary>
        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }

        /// <summary>
        /// 判断是否是新增实体对象
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// False on construction; only callers set it.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #endregion Model

        /// <summary>
        /// Clone
        /// </summary>
        public object Clone()
        {
            // The copy keeps every field value; strings are immutable and the rest are value
            // types, so reassigning on the copy does not touch the original.
            return this.MemberwiseClone();
        }
    }
}
