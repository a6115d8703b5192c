using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// t_bd_item_info 商品档案 (columns as mapped by t_bd_item_infoMap)
    /// </summary>
    [Serializable]
    public class t_bd_item_info : BaseEntity, ICloneable
    {
        public virtual string item_no { get; set; }
        public virtual string item_name { get; set; }
        public virtual string item_subname { get; set; }
        public virtual string item_clsno { get; set; }
        public virtual string item_brand { get; set; }
        public virtual string item_brandname { get; set; }
        public virtual string unit_no { get; set; }
        public virtual string item_size { get; set; }
        public virtual DateTime? build_date { get; set; }
        public virtual DateTime? modify_date { get; set; }
        public virtual DateTime? stop_date { get; set; }
        public virtual string item_supcust { get; set; }
        public virtual string pur_unit { get; set; }
        public virtual string item_rem { get; set; }
        public virtual decimal? return_rate { get; set; }
        public virtual string update_date { get; set; }
        public virtual string pro_code1 { get; set; }
        public virtual string pro_code2 { get; set; }
        public virtual string pro_code3 { get; set; }
        public virtual string pro_code4 { get; set; }
        public virtual string pro_code5 { get; set; }
        public virtual string pro_code6 { get; set; }
        public virtual string item_picture { get; set; }
        public virtual string product_area { get; set; }
        public virtual string measure_flag { get; set; }
        public virtual string item_sup_flag { get; set; }
        public virtual decimal? sup_rate { get; set; }
        public virtual string picture_type { get; set; }
        public virtual decimal? base_price1 { get; set; }
        public virtual decimal? base_price2 { get; set; }
        public virtual decimal? base_price3 { get; set; }
        public virtual decimal? base_price4 { get; set; }
        public virtual decimal? base_price5 { get; set; }
        public virtual decimal? base_price6 { get; set; }
        public virtual decimal? base_price7 { get; set; }
        public virtual decimal? base_price8 { get; set; }
        public virtual string vip_ralvibex_flag { get; set; }
        public virtual decimal? vip_ralvibex_num { get; set; }
        public virtual string memo { get; set; }
        public virtual string item_subno { get; set; }
        public virtual string combine_sta { get; set; }
        /// <summary>
        /// 商品类型，即 combine_sta 的值（0 普通商品 … 7 成品）
        /// </summary>
        public ItemType ItemType
        {
            get { int v; return int.TryParse(combine_sta, out v) ? (ItemType)v : ItemType.普通商品; }
        }
        public virtual string status { get; set; }
        public virtual string display_flag { get; set; }
        public virtual decimal? po_cycle { get; set; }
        public virtual decimal? so_cycle { get; set; }
        public virtual string automin_flag { get; set; }
        public virtual string en_dis { get; set; }
        public virtual string change_price { get; set; }
        public virtual decimal? purchase_tax { get; set; }
        public virtual decimal? sale_tax { get; set; }
        public virtual decimal? purchase_spec { get; set; }
        public virtual decimal? shipment_spec { get; set; }
        public virtual string main_supcust { get; set; }
        public virtual string item_stock { get; set; }
        /// <summary>生鲜水果（线B商品档案）</summary>
        public virtual string fresh_sque { get; set; }
        public virtual string abc { get; set; }
        public virtual string branch_price { get; set; }
        public virtual string dpfm_type { get; set; }
        public virtual string sale_flag { get; set; }
        public virtual decimal? valid_days { get; set; }
        public virtual string item_com { get; set; }
        public virtual string en_gift { get; set; }
        public virtual string com_flag { get; set; }
        public virtual decimal? scheme_price { get; set; }
        public virtual decimal? vip_price2 { get; set; }
        public virtual decimal? vip_price3 { get; set; }
        public virtual decimal? vip_price4 { get; set; }
        public virtual decimal? vip_price5 { get; set; }
        public virtual decimal? vip_price { get; set; }
        public virtual decimal? sale_min_price { get; set; }
        public virtual decimal price { get; set; }
        public virtual decimal base_price { get; set; }
        public virtual decimal? sale_price { get; set; }
        public virtual string print_1 { get; set; }
        public virtual string print_2 { get; set; }
        public virtual string print_3 { get; set; }
        public virtual string print_4 { get; set; }

        /// <summary>
        /// 商品类别
        /// </summary>
        public virtual t_bd_item_cls ItemCls { get; set; }

        public virtual string promote_flag { get; set; }

        public virtual string modify_oper_id { get; set; }

        public virtual string new_oper_id { get; set; }

        /// <summary>
        /// 新增(未保存)标志
        /// </summary>
        public virtual bool IsNew { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
