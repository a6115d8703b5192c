/*
 * Carries one sale's totals and member details as plain settable properties. String member fields
 * start as empty strings, so unset values read as "" rather than null. vip_use_num starts at
 * 99999, other numbers start at 0 and vip_sale starts false, while vip_end_date and ralvibex_flag
 * start null.
 */
using System;

namespace EVMETOR.Renbenor.Device
{
    public class t_sys_printer_pay
    {
        /// <summary>
        /// The setters store any value, so null can still be assigned and is then read back as
        /// null.
        /// </summary>
        private string _vip_card_no = string.Empty;
        private string _vip_name = string.Empty;
        private int _vip_use_num = 99999;
        private string _vip_address = string.Empty;
        private string _vip_mobile = string.Empty;
        private string _vip_memo = string.Empty;

        #region Property

        public decimal total_amt { get; set; }
        public decimal total_qty { get; set; }
        public decimal dis_amt { get; set; }
        public decimal source_amt { get; set; }
        public int pos_sale_way { get; set; }
        public bool vip_sale { get; set; }
        public string vip_card_no
        {
            get { return _vip_card_no; }
            set { _vip_card_no = value; }
        }
        public string vip_name
        {
            get { return _vip_name; }
            set { _vip_name = value; }
        }
        public decimal vip_cur_point { get; set; }
        public decimal vip_remain_point { get; set; }
        /// <summary>
        /// Nullable, so an absent end date reads as null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? vip_end_date { get; set; }
        public int vip_use_num
        {
            get { return _vip_use_num; }
            set { _vip_use_num = value; }
        }
        public string vip_address
        {
            get { return _vip_address; }
            set { _vip_address = value; }
        }
        public string vip_mobile
        {
            get { return _vip_mobile; }
            set { _vip_mobile = value; }
        }
        public string vip_memo
        {
            get { return _vip_memo; }
            set { _vip_memo = value; }
        }
        public string ralvibex_flag { get; set; }

        #endregion
    }
}
