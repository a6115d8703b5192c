using System;

using Newtonsoft.Json;

using JalviNo.Dinner.SocketMiddleware;


namespace JalviNo.Dinner.SocketMiddleware.Model
{
    /// <summary>
    /// 中间订单点单表
    /// </summary>
    public class BeforemMidOrderDishDetail
    {
        /// <summary>
        /// 门店号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// N正常菜品Y为套菜包含菜品
        /// </summary>
        public string suitflag { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string item_spec { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string item_unit { get; set; }

        /// <summary>
        /// 菜品编号GUID
        /// </summary>
        public string itemid { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public string itemno { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string openid { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? operdate { get; set; }

        /// <summary>
        /// 操作标识
        /// </summary>
        public string orderno { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal? ordernum { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal? saleprice { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal? saleprice_org { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        public string shopid { get; set; }

        /// <summary>
        /// 特价菜标志
        /// </summary>
        public string special { get; set; }

        /// <summary>
        /// 套菜编码(关联到dc_dish中的dishno字段）
        /// </summary>
        public string suitno { get; set; }

        /// <summary>
        /// 菜类型 非点击菜其他过滤标志
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 菜品备注
        /// </summary>
        public string vch_dish_memo { get; set; }

        /// <summary>
        /// 套菜加价
        /// </summary>
        public decimal? add_suit { get; set; }

        /// <summary>
        /// 餐位
        /// </summary>
        public string tableno { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string memberno { get; set; }

        /// <summary>
        /// 是否参与赠菜 是否参赠菜Y参N不
        /// </summary>
        public string ch_presentflag { get; set; }

        /// <summary>
        /// 加价
        /// </summary>
        public decimal num_price_add { get; set; }

        /// <summary>
        /// 行为备注
        /// </summary>
        public string behaviors { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal num_disamt { get; set; }

    }
}
