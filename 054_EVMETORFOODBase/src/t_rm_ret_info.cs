/*
 * A serializable container for one return: whether it is by sheet, the source flow number, memo,
 * pay way and card number, plus sale, payment and pay-way tables. Properties are plain get and set
 * over private fields. The setters store the given DataTable reference, so the object and the
 * caller share the same table.
 */
using System;
using System.Data;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 销售明细表
    /// </summary>
   [Serializable]
    public class t_rm_ret_info
    {
       /// <summary>
       /// 是否单据退货
       /// </summary>
       public bool IsReturnBySheet
       {
           get { return _isReturnBySheet; }
           set { _isReturnBySheet = value; }
       }
       private bool _isReturnBySheet;
        /// <summary>
        /// 退货的原流水号
        /// </summary>
        public string ReturnSrcFlowNo
        {
            get
            {
                return _returnSrcFlowNo;
            }
            set
            {
                _returnSrcFlowNo = value;
            }
        }
        /// <summary>
        /// The string fields start empty rather than null, so they can be compared or concatenated
        /// without a null check.
        /// </summary>
        private string _returnSrcFlowNo = "";
        /// <summary>
        /// 退货备注
        /// </summary>
        public string ReturnMemo
        {
            get
            {
                return _returnMemo;
            }
            set
            {
                _returnMemo = value;
            }
        }
        private string _returnMemo = "";
        /// <summary>
        /// 退货的支付方式
        /// </summary>
        public string ReturnPayWay
        {
            get
            {
                return _returnPayWay;
            }
            set
            {
                _returnPayWay = value;
            }
        }
        /// <summary>
        /// The pay way defaults to RMB until set.
        /// </summary>
        private string _returnPayWay = "RMB";
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string ReturnSavCardNo
        {
            get
            {
                return _returnSavCardNo;
            }
            set
            {
                _returnSavCardNo = value;
            }
        }
        private string _returnSavCardNo = "";
        /// <summary>
        /// 销售清单
        /// </summary>
        public DataTable SaleDt
        {
            get
            {
                return _saleDt;
            }
            set
            {
                _saleDt = value;
            }
        }
        /// <summary>
        /// SaleDt and PayDt start as new tables with no columns, so a caller must add columns or
        /// assign a filled table before adding rows.
        /// </summary>
        private DataTable _saleDt = new DataTable();
        /// <summary>
        /// 支付清单
        /// </summary>
        public DataTable PayDt
        {
            get
            {
                return _payDt;
            }
            set
            {
                _payDt = value;
            }
        }
        private DataTable _payDt = new DataTable();
        /// <summary>
        /// 扣率类型的支付方式
        /// </summary>
        public DataTable PayWayDt
        {
            get
            {
                return _payWayDt;
            }
            set
            {
                _payWayDt = value;
            }
        }
        /// <summary>
        /// PayWayDt has no initializer and is null until assigned, unlike the two tables above.
        /// </summary>
        private DataTable _payWayDt;
    }
}
