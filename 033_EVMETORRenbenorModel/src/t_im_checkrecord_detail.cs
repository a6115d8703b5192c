/*
 * Holds one line of a single-item count: sheet_no, item_no and three quantities, with a shallow
 * Clone. It inherits BaseEntity and is [Serializable], but unlike the similar types in this model
 * it has no IsNew flag.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 单品盘点明细
    /// </summary>
    [Serializable]
    public class t_im_checkrecord_detail : BaseEntity, ICloneable
    {
        #region Model
        private decimal _flow_id;
        private string _sheet_no;
        private string _item_no;
        /// <summary>
        /// c_qty, f_qty and m_qty all start at 0 and are stored separately.
        /// </summary>
        private decimal _c_qty;
        private decimal _f_qty;
        private decimal _m_qty;
        /// <summary>
        /// 流水号
        /// </summary>
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 系统数量
        /// </summary>
        public decimal c_qty
        {
            set { _c_qty = value; }
            get { return _c_qty; }
        }
        /// <summary>
        /// 实盘数量
        /// </summary>
        public decimal f_qty
        {
            set { _f_qty = value; }
            get { return _f_qty; }
        }
        /// <summary>
        /// 盘点差异数量=실수량-장부수량
        /// </summary>
        public decimal m_qty
        {
            // Setting c_qty or f_qty never updates m_qty. With c_qty 10 and f_qty 8, m_qty stays 0
            // until a caller stores -2, the value the summary's formula gives.
            set { _m_qty = value; }
            get { return _m_qty; }
        }
        #endregion Model

        #region ICloneable 成员
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

    }
}
