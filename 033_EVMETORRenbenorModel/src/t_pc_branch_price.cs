/*
 * Holds one item's prices for one branch: the adjusted and previous price, sale and vip prices, a
 * promotion price, a price list, a sale flag and eight numbered base_price fields. It inherits
 * BaseEntity, is [Serializable], and adds an IsNew flag and a shallow Clone. The properties only
 * store values, and no price is derived from another.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 分店调价表
    /// </summary>
    [Serializable]
    public class t_pc_branch_price:BaseEntity,ICloneable
    {
        #region Model
        private string _branch_no;
        private string _item_no;
        /// <summary>
        /// price and base_price are separate decimals that both start at 0. Nothing compares them,
        /// so with base_price 10 and price 12 the class records both without computing the change
        /// of 2.
        /// </summary>
        private decimal _price;
        private decimal _base_price;
        private decimal _sale_price;
        /// <summary>
        /// vip_price through vip_price5 are five non-nullable decimals that start at 0, so an unset
        /// vip price cannot be told apart from a real 0.
        /// </summary>
        private decimal _vip_price;
        private string _com_flag;
        /// <summary>
        /// scheme_price is independent of sale_price; neither setter changes the other.
        /// </summary>
        private decimal _scheme_price;
        private decimal _vip_price2;
        private decimal _vip_price3;
        private decimal _vip_price4;
        private decimal _vip_price5;
        private string _price_list;
        /// <summary>
        /// sale_flag is the only string with a starting value, "0". branch_no, item_no, com_flag
        /// and price_list start null.
        /// </summary>
        private string _sale_flag = "0";
        /// <summary>
        /// base_price1 to base_price8 are nullable but each starts at 0, so they read null only
        /// after an explicit null assignment. Code reading them must still handle null.
        /// </summary>
        private decimal? _base_price1 = 0;
        private decimal? _base_price2 = 0;
        private decimal? _base_price3 = 0;
        private decimal? _base_price4 = 0;
        private decimal? _base_price5 = 0;
        private decimal? _base_price6 = 0;
        private decimal? _base_price7 = 0;
        private decimal? _base_price8 = 0;
        /// <summary>
        /// 分店编号
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 货号
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 调整后价格
        /// </summary>
        public decimal price
        {
            set { _price = value; }
            get { return _price; }
        }
        /// <summary>
        /// 调价前价格
        /// </summary>
        public decimal base_price
        {
            set { _base_price = value; }
            get { return _base_price; }
        }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        /// <summary>
        /// 会员价格
        /// </summary>
        public decimal vip_price
        {
            set { _vip_price = value; }
            get { return _vip_price; }
        }
        /// <summary>
        /// This property has no summary; it wraps _com_flag and is null until assigned.
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        /// <summary>
        /// 促销价(当前价格)
        /// </summary>
        public decimal scheme_price
        {
            set { _scheme_price = value; }
            get { return _scheme_price; }
        }
        public decimal vip_price2
        {
            set { _vip_price2 = value; }
            get { return _vip_price2; }
        }
        public decimal vip_price3
        {
            set { _vip_price3 = value; }
            get { return _vip_price3; }
        }
        public decimal vip_price4
        {
            set { _vip_price4 = value; }
            get { return _vip_price4; }
        }
        public decimal vip_price5
        {
            set { _vip_price5 = value; }
            get { return _vip_price5; }
        }
        /// <summary>
        /// 价格清单
        /// </summary>
        public string price_list
        {
            set { _price_list = value; }
            get { return _price_list; }
        }
        public string sale_flag
        {
            set { _sale_flag = value; }
            get { return _sale_flag; }
        }
        /// <summary>
        /// 批发价1
        /// </summary>
        public decimal? base_price1
        {
            set { _base_price1 = value; }
            get { return _base_price1; }
        }
        /// <summary>
        /// 批发价2
        /// </summary>
        public decimal? base_price2
        {
            set { _base_price2 = value; }
            get { return _base_price2; }
        }
        /// <summary>
        /// 批发价3
        /// </summary>
        public decimal? base_price3
        {
            set { _base_price3 = value; }
            get { return _base_price3; }
        }
        /// <summary>
        /// base_price4 to base_price8 carry no summary but behave like base_price1 to base_price3.
        /// </summary>
        public decimal? base_price4
        {
            set { _base_price4 = value; }
            get { return _base_price4; }
        }
        public decimal? base_price5
        {
            set { _base_price5 = value; }
            get { return _base_price5; }
        }
        public decimal? base_price6
        {
            set { _base_price6 = value; }
            get { return _base_price6; }
        }
        public decimal? base_price7
        {
            set { _base_price7 = value; }
            get { return _base_price7; }
        }
        public decimal? base_price8
        {
            set { _base_price8 = value; }
            get { return _base_price8; }
        }
        #endregion Model

        #region 序列化模型不能保存的属性
        /// <summary>
        /// _isNew starts false and, without [NonSerialized], is written along with the price
        /// fields.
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
        /// Makes a shallow copy of all fields, including the eight nullable prices, and returns it
        /// as object for callers to cast.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
