using System;

namespace EVMETOR.Renbenor.Model 
{
    /// <summary>
    /// 商品类型
    /// </summary>
    [Serializable]
public enum ItemType{
        /// <summary>
        /// 普通商品
        /// </summary>
        普通商品 = 0,
    /// <summary>
    /// 捆绑商品
    /// </summary>
	捆绑商品 = 1,
    /// <summary>
    /// 制单拆分
    /// </summary>
	制单拆分 = 2,
    /// <summary>
    /// 制单组合
    /// </summary>
	制单组合 = 3,
    /// <summary>
    /// 原料
    /// </summary>
	原料 = 4,
    /// <summary>
    /// 包装辅料
    /// </summary>
	包装辅料 = 5,
    /// <summary>
    /// 半成品
    /// </summary>
	半成品 = 6,
    /// <summary>
    /// 成品
    /// </summary>
	成品 = 7,

    // 生产单据沿用的写法（领料、裱花、现烤单的提示文字给出对应的类型）
    /// <summary>半成品</summary>
    GoodsZ = 半成品,
    /// <summary>原辅料</summary>
    GoodsY = 原料,
    /// <summary>包装材料</summary>
    GoodsB = 包装辅料,
    /// <summary>成品</summary>
    GoodsC = 成品,
    // 裱花单（加工商品只能是半成品、成品）的写法
    SEMI = 半成品,
    NORMAL = 成品
}

    
}
