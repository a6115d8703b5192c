using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 离线订单信息模型
    /// </summary>
    public class OfflineOrderModel
    {
        /// <summary>
        /// 机构编码
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        public string pay_time { get; set; }

        /// <summary>
        /// 支付信息
        /// </summary>
        public OtherPayMode pay_info { get; set; }

        /// <summary>
        /// 订单信息
        /// </summary>
        public RequestBase<ScanCodeOrderMasterModel> order_info { get; set; }

    }


    /// <summary>
    /// 转换后的离线订单信息模型
    /// </summary>
    public class ConvertOfflineOrderModel
    {
        /// <summary>
        /// 机构编码
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        public string pay_time { get; set; }

        /// <summary>
        /// 支付信息
        /// </summary>
        public OtherPayMode pay_info { get; set; }


        /// <summary>
        /// Order lines in the local dish form, after conversion from the received order.
        /// </summary>
        public List<selrofen_u_tmp_orderdish> dish_list { get; set; }


        /// <summary>
        /// Notes and add-ons for those lines, matched to them by billno, tableno and id.
        /// </summary>
        public List<selrofen_u_orderdish_memo> dishmemo_list { get; set; }

    }

    /// <summary>
    /// 上传离线订单的结果模型
    /// </summary>
    public class UploadOfflineOderResultModel
    {
        /// <summary>
        /// 支付时间
        /// </summary>
        public string pay_time { get; set; }

        /// <summary>
        /// 上传结果
        /// </summary>
        public string upload_result { get; set; }

        /// <summary>
        /// 提示消息
        /// </summary>
        public string msg { get; set; }

    }
}
