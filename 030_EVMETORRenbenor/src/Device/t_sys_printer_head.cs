/*
 * Serializable print-header record that carries branch, counter, cashier, salesperson, flow
 * number, print time and three extra text fields into receipt printing. Every string field starts
 * empty rather than null, and each property is a plain get and set over its field with no checks.
 */
using System;


namespace EVMETOR.Renbenor.Device
{
    /// <summary>
    /// t_printer_head:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    /// 
    [Serializable]

    //打印头
    public class t_sys_printer_head
    {
                
        
        /// <summary>
        /// Because these start empty, header text built from a fresh instance contains no null
        /// values. The setters do not guard against null, so assigning null brings nulls back.
        /// </summary>
        private string _branch_no=string.Empty;
        private string _branch_name=string.Empty;
        private string _store_no=string.Empty;
        private string _store_name=string.Empty;
        private string _cashier_no=string.Empty;
        private string _cashier_name=string.Empty;
        private string _sale_man=string.Empty;
        private string _sale_name=string.Empty;
        private string _flow_no=string.Empty;
        /// <summary>
        /// This is stamped with local DateTime.Now when the object is constructed, so it holds
        /// construction time, not print time, unless oper_date is set again.
        /// </summary>
        private DateTime _oper_date = DateTime.Now;
        private string _headFlagStr=string.Empty;
        private string _rdmNo=string.Empty;
        private string _rangingNo=string.Empty;

        /// <summary>
        /// 门店编码
        /// </summary>
       public string branch_no
        {
            set{ _branch_no=value;}
            get{return _branch_no;}
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name
        {
            set{ _branch_name=value;}
            get{return _branch_name;}
        }
        /// <summary>
        /// 柜号
        /// </summary>
        public string store_no
        {
            set{ _store_no=value;}
            get{return _store_no;}
        }
        /// <summary>
        /// 柜台名称
        /// </summary>
        public string store_name
        {
            set{ _store_name=value;}
            get{return _store_name;}
        }
        /// <summary>
        /// 收银员
        /// </summary>
        public string cashier_no
        {
            set{ _cashier_no=value;}
            get{return _cashier_no;}
        }
        /// <summary>
        /// 收银员名称
        /// </summary>
        public string cashier_name
        {
            set{ _cashier_name=value;}
            get{return _cashier_name;}
        }
        /// <summary>
        /// 导购员
        /// </summary>
        public string sale_man
        {
            set{ _sale_man=value;}
            get{return _sale_man;}
        }
        /// <summary>
        /// 导购员名称
        /// </summary>
        public string sale_name
        {
            set{ _sale_name=value;}
            get{return _sale_name;}
        }
        /// <summary>
        /// 流水号
        /// </summary>
        public string flow_no
        {
            set{ _flow_no=value;}
            get{return _flow_no;}
        }
        /// <summary>
        /// 打印日期
        /// </summary>
        public DateTime oper_date
        {
            set{ _oper_date=value;}
            get{return _oper_date;}
        }
        /// <summary>
        /// 打印头标识
        /// </summary>
        public string HeadFlagStr
        {
            // HeadFlagStr, RdmNo and RangingNo start empty like the other fields, and nothing here
            // links their values.
            set { _headFlagStr = value; }
            get { return _headFlagStr; }
        }
        /// <summary>
        /// 发卡随机码
        /// </summary>
        public string RdmNo
        {
            set { _rdmNo = value; }
            get { return _rdmNo; }
        }
        /// <summary>
        /// 保存随机码
        /// </summary>
        public string RangingNo
        {
            set { _rangingNo = value; }
            get { return _rangingNo; }
        }
    }
}
