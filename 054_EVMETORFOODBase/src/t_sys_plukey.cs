/*
 * Serializable data holder that links an item number and item name to a PLU key, with a memo. Each
 * property reads and writes its own private field with no checks, and all four values start as
 * null because the constructor sets nothing.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 键位PLU 勾稽关系
    /// </summary>
    [Serializable]
    public class t_sys_plukey
    {
        public t_sys_plukey()
        { }
        #region Model
        private string _item_no;
        private string _item_name;
        private string _plu_key;
        private string _memo;
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            set { _item_name = value; }
            get { return _item_name; }
        }
        /// <summary>
        /// 键位PLU
        /// </summary>
        public string plu_key
        {
            // The key is stored as given; nothing here checks its format or whether it is unique.
            set { _plu_key = value; }
            get { return _plu_key; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        #endregion Model

    }
}
