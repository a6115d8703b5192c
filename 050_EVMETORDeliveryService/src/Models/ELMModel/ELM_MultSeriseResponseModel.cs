using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.ELMModel
{
    /// <summary>
    /// 饿百批量菜单下载 由点入栈  下载菜谱响应数据模型
    /// </summary>
    public class ELM_MultSeriseResponseModel
    {
        /// <summary>
        /// 菜单ID
        /// </summary>
        public string food_category_id { get; set; }

        /// <summary>
        /// 菜品ID
        /// </summary>
        public List<string> food_ids { get; set; }

    }
}
