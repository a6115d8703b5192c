/*
 * Holds one detail row of a sheet as get/set properties over private fields, with no logic beyond
 * storage. flow_id, discount, sheet_amt and sheet_amt_native are non-nullable decimals that start
 * at 0 and can never be null. other_amt is nullable but starts at 0, and chr_selected starts as
 * "0". Clone returns a shallow MemberwiseClone copy that includes IsNew.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// t_fm_recpay_detail:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_fm_recpay_detail : BaseEntity, ICloneable
    {
        #region Model

        public t_fm_recpay_detail()
        { }

        /// <summary>
        /// Non-nullable, so an unset row reads 0 here rather than null; code that cannot tell an
        /// unassigned id from a real 0 has to rely on IsNew or on its own tracking.
        /// </summary>
        private decimal _flow_id;

        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }

        private string _sheet_no;

        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }

        private string _voucher_no;

        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }

        private decimal _discount;

        public decimal discount
        {
            set { _discount = value; }
            get { return _discount; }
        }

        private decimal _sheet_amt;

        public decimal sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }

        private string _coin_no;

        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }

        private decimal _sheet_amt_native;

        public decimal sheet_amt_native
        {
            set { _sheet_amt_native = value; }
            get { return _sheet_amt_native; }
        }

        private string _memo;

        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        /// <summary>
        /// Unlike the other amounts this one is nullable. A fresh row reads 0, but after a null
        /// assignment HasValue is false, so summing code should allow for both.
        /// </summary>
        private decimal? _other_amt = 0;//默认为0

        public decimal? other_amt
        {
            get { return _other_amt; }
            set { _other_amt = value; }
        }

        /// <summary>
        /// Starts as the string "0"; no check limits which strings may be stored.
        /// </summary>
        private string _chr_selected = "0"; //默认为0

        public string chr_selected
        {
            get { return _chr_selected; }
            set { _chr_selected = value; }
        }

        /// <summary>
        /// 判断是否是新增实体对象
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// False until a caller sets it; this class never changes it.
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
            // Because strings are immutable and decimals are values, every field declared here is
            // independent on the copy after reassignment.
            return this.MemberwiseClone();
        }
    }
}
