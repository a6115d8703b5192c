/*
 * Holds one delivery record: the flow number, order voucher, supplier, branch, delivery person,
 * date and time, item, sub-number flag and number, day count, operator, company and delivery
 * flags, and the price and cost at that time. It also holds two confirmations, sales and finance,
 * each with an operator, a time and a flag. It derives from BaseEntity, redeclares oper_id and
 * oper_date, and adds IsNew and a Clone. Every field is set on its own; the class links no flag to
 * its operator or time and imposes no order between the two confirmations.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
   public class t_shd_delivery_flow : BaseEntity ,ICloneable
    {
    
    #region Non-PrimaryKey
    
        /// <summary>
        /// 流水号
        ///</summary>
        private decimal _flow_id;
        /// <summary>
        /// Decimal, not nullable, so it reads 0 until assigned.
        /// </summary>
        public  decimal flow_id
        {
            get { return this._flow_id; }
            set { this._flow_id = value; }
        }
          
    
        /// <summary>
        /// 订货号
        ///</summary>
        private string _voucher_no;
        public  string voucher_no
        {
            get { return this._voucher_no; }
            set { this._voucher_no = value; }
        }
          
    
        /// <summary>
        /// 供应商编码
        ///</summary>
        private string _supcust_no;
        public  string supcust_no
        {
            get { return this._supcust_no; }
            set { this._supcust_no = value; }
        }
          
    
        /// <summary>
        /// 商店编码
        ///</summary>
        private string _branch_no;
        public  string branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }
          
    
        /// <summary>
        /// 送货员编码
        ///</summary>
        private string _delivery_man;
        public  string delivery_man
        {
            get { return this._delivery_man; }
            set { this._delivery_man = value; }
        }
    
        /// <summary>
        /// 送货日期
        ///</summary>
        private System.Nullable<System.DateTime> _delivery_date;
        /// <summary>
        /// The date is a nullable DateTime but del_time is a separate string, so combining date and
        /// time is left to callers.
        /// </summary>
        public  System.Nullable<System.DateTime> delivery_date
        {
            get { return this._delivery_date; }
            set { this._delivery_date = value; }
        }
          
    
        /// <summary>
        /// 商品编码（用户 t_bd_item_info）
        ///</summary>
        private string _item_no;
        public  string item_no
        {
            get { return this._item_no; }
            set { this._item_no = value; }
        }
          
    
        /// <summary>
        /// 补充班次 1=补充送货 2=送货编码
        ///</summary>
        private string _del_subno_flag;
        /// <summary>
        /// A string code with no default, null until set.
        /// </summary>
        public  string del_subno_flag
        {
            get { return this._del_subno_flag; }
            set { this._del_subno_flag = value; }
        }
          
    
        /// <summary>
        /// 送货编号
        ///</summary>
        private string _del_subno;
        public  string del_subno
        {
            get { return this._del_subno; }
            set { this._del_subno = value; }
        }
    
        /// <summary>
        /// 送货天数
        ///</summary>
        private System.Nullable<decimal> _del_day_num;
        /// <summary>
        /// Nullable decimal, so the day count can be left empty or hold a fractional value.
        /// </summary>
        public  System.Nullable<decimal> del_day_num
        {
            get { return this._del_day_num; }
            set { this._del_day_num = value; }
        }
          
    
        /// <summary>
        /// 录入员编码（T_BD_OPER_INFO）
        ///</summary>
        private string _oper_id;
        /// <summary>
        /// Hides BaseEntity.oper_id: code that holds the object as a BaseEntity reads a separate
        /// value.
        /// </summary>
        public  string oper_id
        {
            get { return this._oper_id; }
            set { this._oper_id = value; }
        }
    
        /// <summary>
        /// 操作时间
        ///</summary>
        private System.Nullable<System.DateTime> _oper_date;
        /// <summary>
        /// Hides BaseEntity.oper_date in the same way as oper_id.
        /// </summary>
        public  System.Nullable<System.DateTime> oper_date
        {
            get { return this._oper_date; }
            set { this._oper_date = value; }
        }
          
    
        /// <summary>
        /// 分公司标志 0:总部 1分公司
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
          
    
        /// <summary>
        /// 送货标志 1=正常送货 2=退送货
        ///</summary>
        private string _delivery_flag;
        /// <summary>
        /// No default, so it is null until set; com_flag above does have one.
        /// </summary>
        public  string delivery_flag
        {
            get { return this._delivery_flag; }
            set { this._delivery_flag = value; }
        }
          
    
        /// <summary>
        /// 送货时间
        ///</summary>
        private string _del_time;
        public  string del_time
        {
            get { return this._del_time; }
            set { this._del_time = value; }
        }
    
        /// <summary>
        /// 当时未税价
        ///</summary>
        private System.Nullable<decimal> _valid_price;
        /// <summary>
        /// valid_price and cost_price are nullable snapshots: null when not recorded, kept apart
        /// from a real 0.
        /// </summary>
        public  System.Nullable<decimal> valid_price
        {
            get { return this._valid_price; }
            set { this._valid_price = value; }
        }
    
        /// <summary>
        /// 当时的成本价
        ///</summary>
        private System.Nullable<decimal> _cost_price;
        public  System.Nullable<decimal> cost_price
        {
            get { return this._cost_price; }
            set { this._cost_price = value; }
        }
          
    
        /// <summary>
        /// 销售确认人
        ///</summary>
        private string _sale_oper;
        /// <summary>
        /// sale_oper, sale_date and sale_flag are set independently; nothing here keeps them
        /// consistent.
        /// </summary>
        public  string sale_oper
        {
            get { return this._sale_oper; }
            set { this._sale_oper = value; }
        }
    
        /// <summary>
        /// 销售确认时间
        ///</summary>
        private System.Nullable<System.DateTime> _sale_date;
        public  System.Nullable<System.DateTime> sale_date
        {
            get { return this._sale_date; }
            set { this._sale_date = value; }
        }
          
    
        /// <summary>
        /// 财务确认人
        ///</summary>
        private string _tp_oper;
        /// <summary>
        /// The finance trio tp_oper, tp_date and tp_flag follows the same pattern as the sales
        /// trio, with no link to it.
        /// </summary>
        public  string tp_oper
        {
            get { return this._tp_oper; }
            set { this._tp_oper = value; }
        }
    
        /// <summary>
        /// 财务确认时间
        ///</summary>
        private System.Nullable<System.DateTime> _tp_date;
        public  System.Nullable<System.DateTime> tp_date
        {
            get { return this._tp_date; }
            set { this._tp_date = value; }
        }
          
    
        /// <summary>
        /// 销售管理部确认标志
        ///</summary>
        private string _sale_flag;
        public  string sale_flag
        {
            get { return this._sale_flag; }
            set { this._sale_flag = value; }
        }
          
    
        /// <summary>
        /// 财务部确认标志
        ///</summary>
        private string _tp_flag;
        public  string tp_flag
        {
            get { return this._tp_flag; }
            set { this._tp_flag = value; }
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
        /// Copies every field, including the hidden base ones. All members are strings or value
        /// types, so the copy shares no mutable state.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
        #endregion
    }
}
