using System;
using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.ELMModel
{
    /// <summary>
    /// 饿百批量菜单下载 由点入栈  写入请求模型
    /// </summary>
    public class ELMMultSeriseRequestModel
    {
        /// <summary>
        /// 餐厅ID
        /// </summary>
        public string restaurant_id { get; set; }


        /// <summary>
        /// 菜单名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 菜单权重
        /// </summary>
        public int weight { get; set; }

        /// <summary>
        /// 菜品集
        /// </summary>
        public List<ELM_Food> foods { get; set; }

        /// <summary>
        /// 菜单可用时间模型
        /// </summary>
        public List<ELM_Attribute> display_attribute { get; set; }

    }

    /// <summary>
    /// 菜单可用时间模型
    /// </summary>
    public class ELM_Attribute
    {

        /// <summary>
        /// 菜单可用时间
        /// </summary>
        public List<ELM_Times> times { get; set; }
        /// <summary>
        /// 周期可用时间
        /// 0：为每天
        /// 1 - 7：周一到周日
        /// 填写数字，逗号分隔多个时间
        /// </summary>
        public string weekdays { get; set; }
        /// <summary>
        /// 菜单周期名称
        /// </summary>
        public string name { get; set; }
    }
    /// <summary>
    /// 可用时间模型
    /// </summary>
    public class ELM_Times
    {
        /// <summary>
        /// 周期可用结束时间
        /// </summary>
        public string end_time { get; set; }

        /// <summary>
        /// 周期可用开始时间
        /// </summary>
        public string start_time { get; set; }

    }

    /// <summary>
    /// Request body for creating a menu category; restaurant_id is an Int64 here, while the batch
    /// request model holds it as a string.
    /// </summary>
    public class ELM_Category
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public Int64 restaurant_id { get; set; }
        /// <summary>
        /// 菜单分类名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 菜单分类优先级 数值越小，分类排序位置越靠前
        /// </summary>
        public int weight { get; set; }
        /// <summary>
        /// 菜单分类的可用时间
        /// </summary>
        public List<ELM_Attribute> display_attribute { get; set; }


    }
}
