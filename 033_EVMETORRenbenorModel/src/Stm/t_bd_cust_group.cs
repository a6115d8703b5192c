/*
 * Holds one merchant contact record as private fields behind get/set properties, plus a Clone
 * method. The class inherits from BaseEntity and adds no logic of its own. Every string field
 * starts as an empty string, so a new instance never returns null for a string property unless a
 * caller assigns null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Renbenor.Model.Stm
{
    /// <summary>
    /// 供应商厅端表
    /// </summary>
    public class t_bd_cust_group:BaseEntity, ICloneable
    {
        #region Model

        private string _supcust_no = string.Empty;
        private string _emp_id = string.Empty;
        private string _emp_name = string.Empty;
        /// <summary>
        /// The only nullable field: an unknown birth date stays null rather than becoming
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _born_date;
        private string _memo = string.Empty;
        /// <summary>
        /// Bth_flag also starts empty, so an unset flag reads "" and not a value such as "0".
        /// </summary>
        private string _bth_flag = string.Empty;
        private string _address = string.Empty;
        private string _memo2 = string.Empty;
        private string _tel = string.Empty;

        /// <summary>
        /// 商家编号
        /// </summary>
        public string Supcust_no
        {
            set { _supcust_no = value; }
            get { return _supcust_no; }
        }

        /// <summary>
        /// 联系人员编号
        /// </summary>
        public string Emp_id
        {
            set { _emp_id = value; }
            get { return _emp_id; }
        }

        /// <summary>
        /// 联系人员姓名
        /// </summary>
        public string Emp_name
        {
            set { _emp_name = value; }
            get { return _emp_name; }
        }

        /// <summary>
        /// 出生日期
        /// </summary>
        public DateTime? Born_date
        {
            set { _born_date = value; }
            get { return _born_date; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 生日标志
        /// </summary>
        public string Bth_flag
        {
            set { _bth_flag = value; }
            get { return _bth_flag; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 备用2
        /// </summary>
        public string Memo2
        {
            set { _memo2 = value; }
            get { return _memo2; }
        }
        /// <summary>
        /// 客家电话
        /// </summary>
        public string Tel
        {
            set { _tel = value; }
            get { return _tel; }
        }

        #endregion Model

        /// <summary>
        /// MemberwiseClone makes a shallow copy of every field, including those inherited from
        /// BaseEntity. The strings and the nullable date declared here are immutable, so the copy's
        /// values can change without touching the original. The result is typed object and must be
        /// cast back.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

    }
}
