using System;

namespace EVMETOR.Food.Middleware.Models.SMS
{
    /// <summary>
    /// 《短信群发任务表》Mess_flow_info	定义本系统所需要的字段和描述
    /// </summary>
    [Serializable]
    public class MessFlowInfoModel
    {
        /// <summary>
        /// 短信序号
        /// </summary>
        public decimal flow_id { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string cust_no { get; set; }

        /// <summary>
        /// 会员分组
        /// </summary>
        public string group_no { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date { get; set; }

        /// <summary>
        /// 发送日期
        /// </summary>
        public DateTime send_date { get; set; }

        /// <summary>
        /// 短信息内容
        /// </summary>
        public string mess { get; set; }

        /// <summary>
        /// 发送地区
        /// </summary>
        public string region { get; set; }

        /// <summary>
        /// 短信类型
        /// </summary>
        public string mess_id { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string cust_name { get; set; }

        /// <summary>
        /// 短信序号
        /// </summary>
        public int plan_id { get; set; }

        /// <summary>
        /// 短信接收状态
        /// </summary>
        public string inout_type { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 短信发送返回信息
        /// </summary>
        public string error { get; set; }
    }
}
