using Newtonsoft.Json;
using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.ELMModel
{
    /// <summary>
    /// 饿百菜单下载相应模型
    /// </summary>
    public class ELMSeriseResponseModel
    {
        /// <summary>
        /// 返回码，200代表成功
        /// </summary>
        public int code { get; set; }

        /// <summary>
        /// 菜单信息
        /// </summary>
        public ELMSeriseResponseDetailModel data { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 调试模式的唯一请求标识符
        /// </summary>
        public string request_id { get; set; }
    }

    /// <summary>
    /// Menu payload: the shop's food category list.
    /// </summary>
    public class ELMSeriseResponseDetailModel
    {

        /// <summary>
        /// 菜单信息
        /// </summary>
        public List<ELMSeriseModel> food_categories { get; set; }
    }

    /// <summary>
    /// One menu category; its id is a string, and weight is a decimal here but an int in the upload
    /// model.
    /// </summary>
    public class ELMSeriseModel
    {
        /// <summary>
        /// 菜单id
        /// </summary>
        public string food_category_id { get; set; }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 是否有效标记
        /// </summary>
        public int is_valid { get; set; }
        /// <summary>
        /// 权重
        /// </summary>
        public decimal weight { get; set; }
    }

    /// <summary>
    /// 查询菜单的接口返回数据模型
    /// </summary>
    public class ELMSeriseFoodModel
    {
        /// <summary>
        /// 返回码，200代表成功
        /// </summary>
        public int code { get; set; }

        /// <summary>
        /// 菜单信息
        /// </summary>
        public ELMFoodsDetailModel data { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 调试模式的唯一请求标识符
        /// </summary>
        public string request_id { get; set; }
    }

    /// <summary>
    /// Dishes returned when one menu is queried; they use the same dish model as the full menu
    /// reply.
    /// </summary>
    public class ELMFoodsDetailModel
    {
        /// <summary>
        /// May be null or empty when the menu has no dishes.
        /// </summary>
        public List<ELM_MenuFood> foods { get; set; }
    }
}
