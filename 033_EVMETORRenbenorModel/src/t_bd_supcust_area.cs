/*
 * Holds one supplier area category as private fields behind get/set properties, plus an IsNew flag
 * and a shallow Clone, with no validation.
 */
using System;


namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 供应商片区表，主键：supcust_clsno ；
    /// </summary>
    [Serializable]
    public class t_bd_supcust_area : BaseEntity, ICloneable
    {
        #region Model

        private string _supcust_clsno;
        private string _supcust_clsname;
        /// <summary>
        /// Starts null, so a new instance holds neither of the two values listed in the
        /// supcust_flag summary until a caller sets one.
        /// </summary>
        private string _supcust_flag;
        private string _supcust_cls_parent;
        /// <summary>
        /// Starts "1", which the supcust_display_flag summary lists as shown.
        /// </summary>
        private string _supcust_display_flag = "1";
        /// <summary>
        /// Nullable but starts at 0, so it reads 0 until a caller assigns null or another rate.
        /// </summary>
        private decimal? _supcust_comp_rate = 0;
        private bool _isNew;
        /// <summary>
        /// 片区分类编号
        /// </summary>
        public string supcust_clsno
        {
            set { _supcust_clsno = value; }
            get { return _supcust_clsno; }
        }
        /// <summary>
        /// 供应商片区名称
        /// </summary>
        public string supcust_clsname
        {
            set { _supcust_clsname = value; }
            get { return _supcust_clsname; }
        }
        /// <summary>
        /// 供应商类型标志:0-供应商 1-客户
        /// </summary>
        public string supcust_flag
        {
            set { _supcust_flag = value; }
            get { return _supcust_flag; }
        }
        /// <summary>
        /// 供应商类型标志
        /// </summary>
        public string supcust_cls_parent
        {
            set { _supcust_cls_parent = value; }
            get { return _supcust_cls_parent; }
        }
        /// <summary>
        /// 供应商片区名称显示标志:0-不显示 1-显示
        /// </summary>
        public string supcust_display_flag
        {
            set { _supcust_display_flag = value; }
            get { return _supcust_display_flag; }
        }
        /// <summary>
        /// 片区补差系数
        /// </summary>
        public decimal? supcust_comp_rate
        {
            set { _supcust_comp_rate = value; }
            get { return _supcust_comp_rate; }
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
        /// Makes a shallow copy through MemberwiseClone. Every field declared here is a string, a
        /// nullable decimal or a bool, so editing the copy leaves the original's values intact.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
