namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// 天翼支付信息实体
    /// </summary>
    public class PayInfo
    {
       
        /// <summary>
        /// 授权ID
        /// </summary>
        public string softdog_id
        {
            get;
            set;
        }

        /// <summary>
        /// 合作伙伴标识
        /// </summary>
        public string partner
        {
            get;
            set;
        }

        /// <summary>
        /// 签名
        /// </summary>
        public string md5key
        {
            // This field holds a signing key, so keep it out of logs and any serialized output.
            get;
            set;
        }

        /// <summary>
        /// 外部订单号
        /// </summary>
        public string flow_no
        {
            get;
            set;
        }
        
        /// <summary>
        /// 金额：单位，分
        /// </summary>
        public decimal pay_amt
        {
            // The unit is fen, not yuan. For example, 12.34 yuan must be passed as 1234.
            get;
            set;
        }

        /// <summary>
        /// 产品或服务名称
        /// </summary>
        public string order_title
        {
            get;
            set;
        }
        
        /// <summary>
        /// 操作流水号
        /// </summary>
        public string bar_code
        {
            get;
            set;
        }

        /// <summary>
        /// 应用标识
        /// </summary>
        public string app_name
        {
            get;
            set;
        }
        
        /// <summary>
        /// 设备码
        /// </summary>
        public string out_request_no
        {
            get;
            set;
        }

        /// <summary>
        /// 版本号
        /// </summary>
        public string version
        {
            get;
            set;
        }

        /// <summary>
        /// 加密数据
        /// </summary>
        public string request_data
        {
            get;
            set;
        }
    }
}
