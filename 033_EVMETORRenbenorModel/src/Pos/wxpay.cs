/*
 * Models one payment log row and a reply envelope around it. wxpaylog carries the numbers, amount
 * and status of one payment. ReturnData wraps one wxpaylog together with an error number, an error
 * message and a version string. Both are plain holders whose setters store values unchanged.
 */
using System;
using System.Data.SqlClient;

namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// t_rm_wxpaylog:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class wxpaylog
    {
        /// <summary>
        /// The empty constructor leaves every field at its default: decimals are 0, strings are
        /// null, and the nullable amount and date are null.
        /// </summary>
        public wxpaylog()
        { }
        #region Model
        private decimal _flow_id;
        private decimal _com_no;
        private string _sc_flow_no;
        private string _dp_flow_no;
        private string _branch_no;
        /// <summary>
        /// tot_pay_amt and oper_date are nullable, so null marks "not recorded" apart from a real 0
        /// amount. Adding a null tot_pay_amt to a total with + yields null rather than leaving the
        /// total unchanged.
        /// </summary>
        private decimal? _tot_pay_amt;
        private string _pay_status;
        private string _oper_id;
        private DateTime? _oper_date;
        private string _com_flag;
        /// <summary>
        /// 流水号
        /// </summary>
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 商家编码或机构号(此处为机构号)
        /// </summary>
        public decimal com_no
        {
            set { _com_no = value; }
            get { return _com_no; }
        }
        /// <summary>
        /// 商场小票号
        /// </summary>
        public string sc_flow_no
        {
            set { _sc_flow_no = value; }
            get { return _sc_flow_no; }
        }
        /// <summary>
        /// 前台配单唯一单号(该次交易对应的第三方支付平台单号)
        /// </summary>
        public string dp_flow_no
        {
            set { _dp_flow_no = value; }
            get { return _dp_flow_no; }
        }
        /// <summary>
        /// 当前门店号(订单支付门店)
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal? tot_pay_amt
        {
            set { _tot_pay_amt = value; }
            get { return _tot_pay_amt; }
        }
        /// <summary>
        /// 支付状态(0：默认 1，支付中，2：已支付 3：已支付关闭，4：已退款)
        /// </summary>
        public string pay_status
        {
            // pay_status is a string, so the status codes in its summary are compared as text
            // ("2", not 2). Any other text is stored as given.
            set { _pay_status = value; }
            get { return _pay_status; }
        }
        /// <summary>
        /// 操作员(白天)
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 操作时间(最后一次操作日期)
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 是否需要完成(0是 1否)
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        #endregion Model

    }

    /// <summary>
    /// ErrorNo's field is an int with no initializer. A freshly built ReturnData therefore reads 0,
    /// the value its summary calls success, until an error number is assigned.
    /// </summary>
    public class ReturnData
    {

        #region 属性和变量
        /// <summary>
        /// 返回状态码，成功为0
        /// </summary>
        private int mErrorNo;
        /// <summary>
        /// 错误提示
        /// </summary>
        private string mErrorStr;
        /// <summary>
        /// 数据
        /// </summary>
        protected EVMETOR.Renbenor.Model.Pos.wxpaylog mT;
        /// <summary>
        /// 该接口的版本
        /// </summary>
        protected string mVersion;


        /// <summary>
        /// 返回状态码，成功为0
        /// </summary>
        public int ErrorNo
        {
            set { mErrorNo = value; }
            get { return mErrorNo; }
        }
        /// <summary>
        /// 错误提示
        /// </summary>
        public string ErrorInfo
        {
            set { mErrorStr = value; }
            get { return mErrorStr; }
        }
        /// <summary>
        /// 数据
        /// </summary>
        public EVMETOR.Renbenor.Model.Pos.wxpaylog Data
        {

            // Data stores the wxpaylog reference it receives, so later changes made through that
            // object also show through Data.
            set { mT = value; }
            get { return mT; }
        }

        /// <summary>
        /// 该接口的版本
        /// </summary>
        public string Version
        {

            // Version, like Data, is backed by a protected field. A derived class can set mVersion
            // or mT directly, and the property reflects the change.
            set { mVersion = value; }
            get { return mVersion; }
        }
        #endregion
    }
}
