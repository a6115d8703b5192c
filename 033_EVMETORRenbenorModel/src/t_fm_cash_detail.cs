/*
 * Holds one fee line of a cash sheet: a flow number, the sheet number, a fee code, an optional
 * amount, a memo and a company flag. It derives from BaseEntity and adds IsNew and a Clone.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
   public class t_fm_cash_detail : BaseEntity ,ICloneable
    {
    
    #region Non-PrimaryKey
    
        /// <summary>
        /// 流水号（递增）
        ///</summary>
        private decimal _flow_id;
        public  decimal flow_id
        {
            get { return this._flow_id; }
            set { this._flow_id = value; }
        }
          
    
        /// <summary>
        /// 领款单号
        ///</summary>
        private string _sheet_no;
        public  string sheet_no
        {
            get { return this._sheet_no; }
            set { this._sheet_no = value; }
        }
          
    
        /// <summary>
        /// 费用代码
        ///</summary>
        private string _fee_code;
        public  string fee_code
        {
            get { return this._fee_code; }
            set { this._fee_code = value; }
        }
    
        /// <summary>
        /// 费用金额
        ///</summary>
        private System.Nullable<decimal> _fee_amount ;
        /// <summary>
        /// Nullable: null means no amount was entered, which differs from 0. LINQ Sum over decimal?
        /// values skips nulls, so a line with null adds nothing to a total.
        /// </summary>
        public  System.Nullable<decimal> fee_amount
        {
            get { return this._fee_amount; }
            set { this._fee_amount = value; }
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
        /// 分公司标志
        ///</summary>
        private string _com_flag = "0";
        /// <summary>
        /// Starts at "0" rather than null.
        /// </summary>
        public  string com_flag
        {
            get { return this._com_flag; }
            set { this._com_flag = value; }
        }

        private bool _isNew = false;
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

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
        #endregion
    }
}
