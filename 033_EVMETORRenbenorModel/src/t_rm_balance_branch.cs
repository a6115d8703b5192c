/*
 * Holds one record of barcode-scale data for a store, with scale number, item, weights, packing
 * values, eight spare strings, an IsNew flag and a shallow Clone. Most values, including weight
 * and upload date, are strings, so callers must parse and check them. Only tare and packweight are
 * numeric, as nullable decimals.
 */
using System;


namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 条码秤上下传数据流水表，复合主键：partno ，id ，item_no ；
    /// </summary>
    [Serializable]
    public class t_rm_balance_branch : BaseEntity, ICloneable
    {
        #region Model

        /// <summary>
        /// Every string field starts null, including the three named as the composite key in the
        /// class summary.
        /// </summary>
        private string _flow;
        private string _branch_no;
        private string _partno;
        private string _id;
        private string _item_no;
        /// <summary>
        /// A string rather than a number, so "1.250" and "1.25" are different values here even
        /// though they are the same weight.
        /// </summary>
        private string _weighing;
        /// <summary>
        /// The upload date is kept as text, so sorting or comparing it follows string order. That
        /// matches date order only if every value uses the same fixed-width format.
        /// </summary>
        private string _usedate;
        /// <summary>
        /// Codes are two-character strings as listed in the bartype summary. Comparisons are exact
        /// text, so "0" does not match "00".
        /// </summary>
        private string _bartype;
        private string _unit;
        /// <summary>
        /// Nullable, so an unknown tare is null and not 0; arithmetic with it yields null unless
        /// the caller substitutes a value.
        /// </summary>
        private decimal? _tare;
        private string _packtype;
        /// <summary>
        /// Also nullable; in C#, packweight - tare gives null when either one is null.
        /// </summary>
        private decimal? _packweight;
        /// <summary>
        /// A string, unlike packweight, so it is not numeric here.
        /// </summary>
        private string _packerror;
        private string _account;
        /// <summary>
        /// other1 to other8 are spare strings with no meaning assigned in this class.
        /// </summary>
        private string _other1;
        private string _other2;
        private string _other3;
        private string _other4;
        private string _other5;
        private string _other6;
        private string _other7;
        private string _other8;

        /// <summary>
        /// Starts false; nothing here sets it.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// 唯一编号
        /// </summary>
        public string flow
        {
            set { _flow = value; }
            get { return _flow; }
        }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 电子秤编号
        /// </summary>
        public string partno
        {
            set { _partno = value; }
            get { return _partno; }
        }
        /// <summary>
        /// ID唯一id值确定唯一商品
        /// </summary>
        public string id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 重量
        /// </summary>
        public string weighing
        {
            set { _weighing = value; }
            get { return _weighing; }
        }
        /// <summary>
        /// 上传日期
        /// </summary>
        public string usedate
        {
            set { _usedate = value; }
            get { return _usedate; }
        }
        /// <summary>
        /// 条码类型：00-重量码，20-单品码30-折扣码
        /// </summary>
        public string bartype
        {
            set { _bartype = value; }
            get { return _bartype; }
        }
        /// <summary>
        /// 计价单位
        /// </summary>
        public string unit
        {
            set { _unit = value; }
            get { return _unit; }
        }
        /// <summary>
        /// 皮重
        /// </summary>
        public decimal? tare
        {
            set { _tare = value; }
            get { return _tare; }
        }
        /// <summary>
        /// 包装类型
        /// </summary>
        public string packtype
        {
            set { _packtype = value; }
            get { return _packtype; }
        }
        /// <summary>
        /// 包装重量
        /// </summary>
        public decimal? packweight
        {
            set { _packweight = value; }
            get { return _packweight; }
        }
        /// <summary>
        /// 包装误差
        /// </summary>
        public string packerror
        {
            set { _packerror = value; }
            get { return _packerror; }
        }
        /// <summary>
        /// 核算方式
        /// </summary>
        public string account
        {
            set { _account = value; }
            get { return _account; }
        }
        /// <summary>
        /// 备用字段一
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        /// <summary>
        /// 备用字段二
        /// </summary>
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        /// <summary>
        /// 备用字段三
        /// </summary>
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        /// <summary>
        /// 备用字段四
        /// </summary>
        public string other4
        {
            set { _other4 = value; }
            get { return _other4; }
        }
        /// <summary>
        /// 备用字段五
        /// </summary>
        public string other5
        {
            set { _other5 = value; }
            get { return _other5; }
        }
        /// <summary>
        /// 备用字段六
        /// </summary>
        public string other6
        {
            set { _other6 = value; }
            get { return _other6; }
        }
        /// <summary>
        /// 备用字段七
        /// </summary>
        public string other7
        {
            set { _other7 = value; }
            get { return _other7; }
        }
        /// <summary>
        /// 备用字段八
        /// </summary>
        public string other8
        {
            set { _other8 = value; }
            get { return _other8; }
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
        /// MemberwiseClone copies every field, IsNew included. All fields here are strings,
        /// nullable decimals or a bool, so the copy's values can change without affecting the
        /// original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
