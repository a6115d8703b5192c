/*
 * Holds one rate row linking an item code and a supplier code, with a use type, a rate and a memo.
 * It derives from BaseEntity and adds IsNew and a Clone.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
   public class t_bd_supcust_cls : BaseEntity, ICloneable
    {
    
    #region Non-PrimaryKey

        /// <summary>
        /// 用户使用 t_bd_item_cls
        ///</summary>
        private string _item_no;
        public  string item_no
        {
            get { return this._item_no; }
            set { this._item_no = value; }
        }
          
    
        /// <summary>
        /// 供应商使用  t_bd_supcust_cls
        ///</summary>
        private string _supcust_no;
        public  string supcust_no
        {
            get { return this._supcust_no; }
            set { this._supcust_no = value; }
        }
    
        /// <summary>
        /// 用途: 费用 ，毛利，扣点
        ///</summary>
        private string _use_way = "0";
        /// <summary>
        /// Starts at "0" rather than null.
        /// </summary>
        public  string use_way
        {
            get { return this._use_way; }
            set { this._use_way = value; }
        }
          
    

    
        /// <summary>
        /// 扣点比率
        ///</summary>
        private System.Nullable<decimal> _rate = 1;
        /// <summary>
        /// Nullable, but starts at 1, so only an explicit null assignment leaves it empty.
        /// </summary>
        public  System.Nullable<decimal> rate
        {
            get { return this._rate; }
            set { this._rate = value; }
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

        /// <summary>
        /// All fields are strings or value types, so the MemberwiseClone copy can be changed
        /// without affecting the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    #endregion
    }
}
