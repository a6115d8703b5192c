/*
 * Holds, for one department and material, a stock-unit quantity and a sales-unit quantity, with
 * the operation time and upload state. QtyStock and QtySale are stored side by side with no
 * conversion between them here, so whoever fills the model has to keep them consistent.
 */
using System;
namespace EVMETOR.Food.Middleware.Models.Stock
{
    /// <summary>
    /// 物料转换单位数据
    /// </summary>
    [Serializable]
    public class MaterialNumModel : BaseViewModel
    {
        #region Model
        private string _deptno;
        private string _materialno;
        private decimal _qtystock;
        private decimal _qtysale;
        private DateTime _operdate;
        private string _upflag;
        private DateTime? _updatetime;
        /// <summary>
        /// 部门编码
        /// </summary>
        public virtual string Deptno
        {
            set { _deptno = value; }
            get { return _deptno; }
        }
        /// <summary>
        /// 物料码
        /// </summary>
        public virtual string Materialno
        {
            set { _materialno = value; }
            get { return _materialno; }
        }
        /// <summary>
        /// 库存单位数量
        /// </summary>
        public virtual decimal QtyStock
        {
            set { _qtystock = value; }
            get { return _qtystock; }
        }
        /// <summary>
        /// 销售单位数量
        /// </summary>
        public virtual decimal QtySale
        {
            set { _qtysale = value; }
            get { return _qtysale; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime OperDate
        {
            // OperDate is non-nullable and reads DateTime.MinValue if never set, while UpDatetime
            // is nullable, so a record not yet uploaded can have no time.
            set { _operdate = value; }
            get { return _operdate; }
        }
        /// <summary>
        /// 上传标识（Y/N）
        /// </summary>
        public virtual string UpFlag
        {
            // UpFlag is stored as given, and values other than Y or N are not rejected.
            set { _upflag = value; }
            get { return _upflag; }
        }
        /// <summary>
        /// 上传时间
        /// </summary>
        public virtual DateTime? UpDatetime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        #endregion Model
    }
}
