using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.ELMModel
{
    /// <summary>
    /// 饿了么响应结果
    /// </summary>
    public class ElemResponse<T>
    {
        /// <summary>
        /// 请求唯一标示
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 响应的请求结果列表
        /// </summary>
        public List<T> result { get; set; }
        /// <summary>
        ///  错误信息
        /// </summary>
        public ElemError error { get; set; }
    }
    /// <summary>
    /// Single-result envelope: result is one T, whereas ElemResponse holds a List&lt;T&gt;. Choose
    /// by the shape of the reply, because a JSON object cannot bind to a list, nor an array to a
    /// single object. error stays null unless the reply sets it. An absent result stays at the
    /// default of T, which is null for reference types.
    /// </summary>
    public class ElemOrdrResponse<T>
    {
        /// <summary>
        /// 请求唯一标示
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 响应的请求结果
        /// </summary>
        public T result { get; set; }
        /// <summary>
        ///  错误信息
        /// </summary>
        public ElemError error { get; set; }
    }
    /// <summary>
    /// 所有类目
    /// </summary>
    public class ElemCategory
    {
        /// <summary>
        /// 商家类目id
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 商家类目名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        ///商家类目描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 是否有效（1：有效, 2：无效）
        /// </summary>
        public int isValid { get; set; }
        /// <summary>
        /// 父类目id
        /// </summary>
        public long parentId	{ get; set; }
         
        /// <summary>
        ///子类目
        /// </summary>
        public List<ElemCategory> children { get; set; }
    }
    /// <summary>
    /// 菜品信息
    /// </summary>
    public class ElemDish
    {
        /// <summary>
        /// 菜品描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 菜品id
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        ///是否有效
        /// </summary>
        public int isValid { get; set; }
        /// <summary>
        /// 近期人气
        /// </summary>
        public int recentPopularity { get; set; }
        /// <summary>
        /// 菜品所在类目id
        /// </summary>
        public long categoryId { get; set; }
        /// <summary>
        /// 所属餐厅id
        /// </summary>
        public long shopId { get; set; }

        /// <summary>
        /// 所属餐厅名称
        /// </summary>
        public string shopName { get; set; }
        /// <summary>
        /// 菜品图片
        /// </summary>
        public string imageUrl { get; set; }
        /// <summary>
        /// 菜品标签
        /// </summary>
        public ElemDishLabel labels { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public List<ElemDishSpec> specs { get; set; }
        /// <summary>
        /// 销售时间段
        /// </summary>
        public ElemDishSellingTime sellingTime { get; set; }
        /// <summary>
        /// 菜品属性
        /// </summary>
        public List<ElemDishAttribute> attributes { get; set; }

        /// <summary>
        /// backCategoryId is a separate id from categoryId. Nothing here relates the two, so treat
        /// each as its own reference.
        /// </summary>
        public long backCategoryId { get; set; }
    }
    /// <summary>
    /// 菜品标签
    /// </summary>
    public class ElemDishLabel
    {
        /// <summary>
        /// 是否招牌（0：否，1：是）
        /// </summary>
        public int isFeatured { get; set; }
        /// <summary>
        /// 是否配菜（0：否，1：是）
        /// </summary>
        public int isGum { get; set; }

        /// <summary>
        ///是否新品（0：否，1：是）
        /// </summary>
        public int isNew	{ get; set; }
         
        /// <summary>
        /// 是否麻辣（0：否，1：是）
        /// </summary>
        public int isSpicy { get; set; }
         
    }
    /// <summary>
    /// 菜品规格
    /// </summary>
    public class ElemDishSpec
    {
        /// <summary>
        /// 规格编号id
        /// </summary>
        public long specId { get; set; }

        /// <summary>
        /// 规格名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 菜品价格
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public int stock { get; set; }
        /// <summary>
        /// 最大库存
        /// </summary>
        public int maxStock { get; set; }

        /// <summary>
        /// 打包费
        /// </summary>
        public decimal packingFee { get; set; }

        /// <summary>
        /// 是否有货（1：上架, 2：下架）
        /// </summary>
        public int onShelf { get; set; }

        /// <summary>
        /// 菜品外部编码
        /// </summary>
        public string extendCode { get; set; }

        /// <summary>
        /// 菜品条形码
        /// </summary>
        public string barCode { get; set; }

        /// <summary>
        /// 菜品重量
        /// </summary>
        public int weight { get; set; }

        /// <summary>
        /// 参加活动级别（0~4，不参与~参与五级活动）
        /// </summary>
        public int activityLevel { get; set; }

    }
}
