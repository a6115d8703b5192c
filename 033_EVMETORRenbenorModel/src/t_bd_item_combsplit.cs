/*
 * Holds one link between a combined barcode and a component barcode, with the quantity relating
 * them, a memo, a relation mode and an IsNew marker. relation_px starts as "0", which its summary
 * calls the separate-link mode, while the other fields start null, zero or false. Clone returns a
 * shallow MemberwiseClone.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// t_bd_item_combsplit:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public partial class t_bd_item_combsplit:BaseEntity,ICloneable
	{
         private  String   _comb_item_no;
         private  String   _item_no;
         /// <summary>
         /// item_qty defaults to 0 and is not checked, so a zero or negative ratio is stored as
         /// given.
         /// </summary>
         private  Decimal   _item_qty;
         private  String   _memo;
         private string _relation_px = "0";
        private bool _isNew;


		/// <summary>
		/// 主条码（组合条码）
		/// </summary>
		public String comb_item_no
		{
			set{ _comb_item_no=value;}
			get{return _comb_item_no;}
		}
		/// <summary>
		/// 子条码
		/// </summary>
		public String item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		/// <summary>
		/// 子条码与主条码的换算关系，使用不可逆
		/// </summary>
		public Decimal item_qty
		{
			set{ _item_qty=value;}
			get{return _item_qty;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public String memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		/// <summary>
		/// 主子条码的关联方式，0单独关联[POS新建条码也属于0类型]，1联动（旧版导入条码属于这种类型）
		/// </summary>
		public String relation_px
		{
			set{ _relation_px=value;}
			get{return _relation_px;}
		}

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }
        /// <summary>
        /// 复制对象方法
        /// </summary>
        /// <returns>对象副本</returns>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

	}
}
