/*
 * Holds the state of one return in a serializable object: whether it follows an original sheet,
 * the source flow number, memo, pay way, card numbers and DataTables of the sales and payments
 * involved. Every member is a private field behind a pass-through property with no checks.
 */
using System;
using System.Data;


namespace EVMETOR.Renbenor.Model.Pos
{
    [Serializable]
    public class t_rm_ret_info
    {
        private bool _isReturnBySheet = false;
        /// <summary>
        /// 按单退货
        /// </summary>
        public bool IsReturnBySheet
        {
            get { return _isReturnBySheet; }
            set { _isReturnBySheet = value; }
        }

        private string _returnSrcFlowNo = "";
        /// <summary>
        /// 退货原始单号
        /// </summary>
        public string ReturnSrcFlowNo
        {
            get { return _returnSrcFlowNo; }
            set { _returnSrcFlowNo = value; }
        }

        private string _returnMemo = "";
        /// <summary>
        /// 退货备注
        /// </summary>
        public string ReturnMemo
        {
            get { return _returnMemo; }
            set { _returnMemo = value; }
        }

        /// <summary>
        /// ReturnPayWay defaults to "RMB", and the other string fields start empty rather than
        /// null.
        /// </summary>
        private string _returnPayWay = "RMB";
        /// <summary>
        /// 退货付款方式
        /// </summary>
        public string ReturnPayWay
        {
            get { return _returnPayWay; }
            set { _returnPayWay = value; }
        }

        private string _returnSavCardNo = "";
        /// <summary>
        /// 退货开卡卡号
        /// </summary>
        public string ReturnSavCardNo
        {
            get { return _returnSavCardNo; }
            set { _returnSavCardNo = value; }
        }

        /// <summary>
        /// SaleDt and PayDt start as empty DataTables with no columns, so readers need no null
        /// check but must load or add columns before reading rows.
        /// </summary>
        private DataTable _saleDt=new DataTable ();
        /// <summary>
        /// 退货用销售表
        /// </summary>
        public System.Data.DataTable SaleDt
        {
            get { return _saleDt; }
            set { _saleDt = value; }
        }

        private DataTable _payDt=new DataTable ();
        /// <summary>
        /// 退货用付款表
        /// </summary>
        public System.Data.DataTable PayDt
        {
            get { return _payDt; }
            set { _payDt = value; }
        }


        private string _rdmNo = string.Empty;
        /// <summary>
        /// 退货用会员卡号
        /// </summary>
        public string RdmNo
        {
            get { return _rdmNo; }
            set { _rdmNo = value; }
        }

        /// <summary>
        /// Unlike SaleDt and PayDt, this table starts null and stays null until assigned.
        /// </summary>
        private DataTable _payWayDt;

        public DataTable PayWayDt
        {
            get { return _payWayDt; }
            set { _payWayDt = value; }
        }
    }
}
