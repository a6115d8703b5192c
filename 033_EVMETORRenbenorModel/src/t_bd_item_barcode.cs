/*
 * Links one item number to one barcode, with a nullable modification date, an IsNew flag and a
 * shallow Clone; there is no validation.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 商品条码表
    /// </summary>
    [Serializable]
    public class t_bd_item_barcode : BaseEntity, ICloneable
    {
        #region Model

        private string _item_no;
        private string _item_barcode;
        /// <summary>
        /// Null until set; no code here stamps it when the other fields change.
        /// </summary>
        private DateTime? _modify_date;
        private bool _isNew;
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }

        }
        /// <summary>
        /// 商品条码
        /// </summary>
        public string item_barcode
        {
            set { _item_barcode = value; }
            get { return _item_barcode; }
        }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime? modify_date
        {
            set { _modify_date = value; }
            get { return _modify_date; }
        }

        /// <summary>
        /// 是否为新
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }

        #endregion Model

        /// <summary>
        /// MemberwiseClone copies all fields, including IsNew and those of BaseEntity; the returned
        /// object must be cast back.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
