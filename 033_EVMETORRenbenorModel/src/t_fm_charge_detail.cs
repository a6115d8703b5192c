/*
 * Records one pricing charge line of a sheet: a sequence number, the sheet number, the charge
 * type, an amount and a remark, plus an IsNew flag and a shallow Clone.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 单据计价方式表
    /// </summary>
    [Serializable]
    public class t_fm_charge_detail : BaseEntity, ICloneable
    {
        #region Model

        /// <summary>
        /// A non-nullable decimal, so an unset sequence number is 0.
        /// </summary>
        private decimal _flow_id;
        private string _sheet_no;
        private string _charge_no;
        /// <summary>
        /// Nullable, so a missing amount stays null rather than 0; callers that sum amounts must
        /// handle null.
        /// </summary>
        private decimal? _sub_amt;
        private string _remark;

        /// <summary>
        /// Starts false; nothing in this class changes it.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// 序号
        /// </summary>
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 计价类型
        /// </summary>
        public string charge_no
        {
            set { _charge_no = value; }
            get { return _charge_no; }
        }
        /// <summary>
        /// 计价金额
        /// </summary>
        public decimal? sub_amt
        {
            set { _sub_amt = value; }
            get { return _sub_amt; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            set { _remark = value; }
            get { return _remark; }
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
        /// MemberwiseClone copies every field, IsNew included, and returns object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }


    }
}
