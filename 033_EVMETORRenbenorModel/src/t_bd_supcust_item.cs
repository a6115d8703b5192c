/*
 * Holds one item-supplier row: the item and supplier codes, four prices, a use type, a rate and a
 * memo. It derives from BaseEntity and adds IsNew and a Clone.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
   public class t_bd_supcust_item : BaseEntity, ICloneable
    {
    
    #region Non-PrimaryKey

        /// <summary>
        /// 用户用 t_bd_item_info
        ///</summary>
        private string _item_no;
        public  string item_no
        {
            get { return this._item_no; }
            set { this._item_no = value; }
        }
        
        /// <summary>
        /// 供应商使用  t_bd_supcust_info
        ///</summary>
        private string _supcust_no;
        public  string supcust_no
        {
            get { return this._supcust_no; }
            set { this._supcust_no = value; }
        }
  
        /// <summary>
        /// 指定价
        ///</summary>
        private decimal _appointed_price ;
        /// <summary>
        /// The four price fields are non-nullable decimals starting at 0, so a price that was never
        /// set cannot be told apart from a price of zero.
        /// </summary>
        public  decimal appointed_price
        {
            get { return this._appointed_price; }
            set { _appointed_price = value; }
        }  
    
        /// <summary>
        /// 上扣点
        ///</summary>
        private decimal _top_price ;
        public  decimal top_price
        {
            get { return this._top_price; }
            set { _top_price = value; }
        }
        
        /// <summary>
        /// 下扣点
        ///</summary>
        private decimal _bottom_price ;
        public  decimal bottom_price
        {
            get { return this._bottom_price; }
            set { _bottom_price = value; }
        }

        /// <summary>
        /// 末次进价
        ///</summary>
        private decimal _last_price ;
        public  decimal last_price
        {
            get { return this._last_price; }
            set { _last_price = value; }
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
        /// 用途: 费用 ，毛利，扣点
        ///</summary>
        private string _use_way;
        /// <summary>
        /// Starts null here, while t_bd_supcust_cls starts its use_way at "0". Likewise rate below
        /// starts null here but at 1 there, so code handling both classes must allow for null.
        /// </summary>
        public  string use_way
        {
            get { return this._use_way; }
            set { this._use_way = value; }
        }
    

    
        /// <summary>
        /// 扣点比率
        ///</summary>
        private System.Nullable<decimal> _rate;
        public  System.Nullable<decimal> rate
        {
            get { return this._rate; }
            set { this._rate = value; }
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
        /// Every field is a string or value type, so the copy is independent of the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

    #endregion
    }
}
