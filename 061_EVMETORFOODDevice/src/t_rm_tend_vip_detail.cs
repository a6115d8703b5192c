/*
 * Plain data holder for one detail row, where each public property reads and writes its own
 * private field with no checks. The three nullable quantity and amount fields start at 0, the two
 * rates at 1 and Sale_ID at an empty string. The other strings and real_operdate start at null,
 * and the plain decimals at 0. Clone copies every field into a new object.
 */
using System;
namespace EVMETOR.FOOD.Device
{
    ///<summary>
    /// 实体类t_rm_tend_vip_detail 。（属性说明自动提取数据库字段的描述信息）
    ///</summary> 
    public class t_rm_tend_vip_detail
    {



        #region Model
        /// <summary>
        /// Starting at 0 instead of null means a new row reads 0 until null is assigned explicitly.
        /// </summary>
        private System.Nullable<decimal> _limit_qty = 0;
        private System.Nullable<decimal> _real_qty = 0;
        private System.Nullable<decimal> _limit_amt = 0;
        private string _card_id;
        private string _card_no;
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }
        private string _item_no;
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        public System.Nullable<decimal> limit_qty
        {
            set { _limit_qty = value; }
            get { return _limit_qty; }
        }
        public System.Nullable<decimal> real_qty
        {
            set { _real_qty = value; }
            get { return _real_qty; }
        }
        private decimal _sale_price;
        public decimal sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        public System.Nullable<decimal> limit_amt
        {
            set { _limit_amt = value; }
            get { return _limit_amt; }
        }
        private string _comments;
        public string comments
        {
            set { _comments = value; }
            get { return _comments; }
        }

        private string _com_flag;
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        private System.Nullable<DateTime> _real_operdate;
        public System.Nullable<DateTime> real_operdate
        {
            set { _real_operdate = value; }
            get { return _real_operdate; }
        }

        /// <summary>
        /// new
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// IsNew starts false and changes only through its setter.
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }



        #endregion Model


        /// <summary>
        /// 复制相同属性的新对象
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies each field as is. Since the fields are immutable strings and
            // value types, later edits to either object do not show in the other. The result is
            // typed object, so callers cast it back.
            object o = this.MemberwiseClone();
            return o;
        }

        private string sale_id = string.Empty;
        public string Sale_ID
        {
            set { sale_id = value; }
            get { return sale_id; }
        }

        private decimal return_rate = 1;
        public decimal Return_Rate
        {
            set { return_rate = value; }
            get { return return_rate; }
        }

        private decimal sale_duty_rate = 1;
        public decimal Sale_Duty_Rate
        {
            set { sale_duty_rate = value; }
            get { return sale_duty_rate; }
        }
        /// <summary>
        /// use_qty and Use_Money are plain decimals, so unlike the limit fields they cannot be
        /// null.
        /// </summary>
        private decimal _use_qty;
        public decimal use_qty
        {
            get { return _use_qty; }
            set { _use_qty = value; }
        }

        private decimal _use_moeny;
        public decimal Use_Money
        {
            get { return _use_moeny; }
            set { _use_moeny = value; }
        }
    }

}
