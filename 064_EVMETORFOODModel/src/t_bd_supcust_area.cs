/*
 * Holds one category record with its code, name, flag, parent code, display flag and difference
 * rate, plus an IsNew marker and a shallow Clone. supcust_display_flag starts at "1" and
 * supcust_comp_rate at 0; the other strings start null. Setters store values unchanged.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
    [Serializable]
    public class t_bd_supcust_area : BaseEntity, ICloneable
    {
        /// <summary>
        /// 供应商分类
        /// </summary>
        private string _supcust_clsno;
        /// <summary>
        /// 供应商分类
        /// </summary>
        public string supcust_clsno
        {
            set { _supcust_clsno = value; }
            get { return _supcust_clsno; }
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        private string _supcust_clsname;
        /// <summary>
        /// 分类名称
        /// </summary>
        public string supcust_clsname
        {
            set { _supcust_clsname = value; }
            get { return _supcust_clsname; }
        }
        /// <summary>
        /// 往来标志
        /// </summary>
        private string _supcust_flag;
        /// <summary>
        /// 往来标志
        /// </summary>
        public string supcust_flag
        {
            set { _supcust_flag = value; }
            get { return _supcust_flag; }
        }
        /// <summary>
        /// 上级分类
        /// </summary>
        private string _supcust_cls_parent;
        /// <summary>
        /// 上级分类
        /// </summary>
        public string supcust_cls_parent
        {
            // Links to the parent only by its code string; nothing here checks that the code
            // exists or that a category is not its own parent.
            set { _supcust_cls_parent = value; }
            get { return _supcust_cls_parent; }
        }
        /// <summary>
        /// 展开标志
        /// </summary>
        private string _supcust_display_flag = "1";
        /// <summary>
        /// 展开标志
        /// </summary>
        public string supcust_display_flag
        {
            // A new instance reads "1"; setting null or another string replaces it unchecked.
            set { _supcust_display_flag = value; }
            get { return _supcust_display_flag; }
        }
        /// <summary>
        /// 差异比率
        /// </summary>
        private decimal? _supcust_comp_rate = 0;
        /// <summary>
        /// 差异比率
        /// </summary>
        public decimal? supcust_comp_rate
        {
            // Starts at 0, not null, yet can be set to null since the type is nullable.
            set { _supcust_comp_rate = value; }
            get { return _supcust_comp_rate; }
        }
        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #region 克隆

        public object Clone()
        {
            // MemberwiseClone carries every field over, _isNew included, so the copy has the same
            // IsNew value.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
