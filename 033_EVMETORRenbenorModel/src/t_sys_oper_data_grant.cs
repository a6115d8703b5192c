/*
 * Holds one data-permission row: an operator code, a granted code and a grant type. It derives
 * from BaseEntity, redeclares oper_id, and adds IsNew and a Clone.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
   public class t_sys_oper_data_grant : BaseEntity ,ICloneable
    {

    #region Non-PrimaryKey

        /// <summary>
        /// 操作员编码 T_BD_OPER_INFO
        ///</summary>
        private string _oper_id;
        /// <summary>
        /// Hides BaseEntity.oper_id with a separate field, so a BaseEntity reference reads a
        /// different value.
        /// </summary>
        public  string oper_id
        {
            get { return this._oper_id; }
            set { this._oper_id = value; }
        }



        /// <summary>
        /// 编码 （用户 t_bd_item_cls  ， 供应商t_bd_supcust_cls ， 部门编码  t_bd_department_info）
        ///</summary>
        private string _item_no;
        public  string item_no
        {
            get { return this._item_no; }
            set { this._item_no = value; }
        }



        /// <summary>
        /// 授权类型 1 物料 ，2 供应商 ，3 部门
        ///</summary>
        private string _grant_type;
        /// <summary>
        /// Stored as a string code with no default, so it is null until set.
        /// </summary>
        public  string grant_type
        {
            get { return this._grant_type; }
            set { this._grant_type = value; }
        }
      
        private bool _isNew = false;
        public bool IsNew
        {
            get
            {
                return _isNew;
            }
            set
            {
                _isNew = value;
            }
        }
        #region ICloneable 成员

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

    #endregion
    }
}
