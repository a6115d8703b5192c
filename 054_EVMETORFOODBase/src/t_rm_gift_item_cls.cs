/*
 * Holds one serializable gift record that links a gift number, flow and branch to an item class
 * number, and each property only stores and returns its private field. The constructor initializes
 * nothing, so flow_id starts at 0 and the strings start as null.
 */
using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// t_rm_gift_item_cls:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_rm_gift_item_cls
    {
        public t_rm_gift_item_cls()
        { }
        #region Model

        private decimal _flow_id;
        private string _gift_no;
        private string _gift_flow;
        private string _gift_branch;
        private string _item_clsno;
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 赠送单号
        /// </summary>
        public string Gift_no
        {
            set { _gift_no = value; }
            get { return _gift_no; }
        }

        public string Gift_flow
        {
            set { _gift_flow = value; }
            get { return _gift_flow; }
        }
        public string Gift_branch
        {
            set { _gift_branch = value; }
            get { return _gift_branch; }
        }
        public string Item_clsno
        {
            set { _item_clsno = value; }
            get { return _item_clsno; }
        }
        #endregion Model

    }
}
