using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Model;
using System.Collections.Generic;

namespace JalviNo.Dinner.SocketMiddleware.Interface
{
    /// <summary>
    /// Reads shop master data for upload. The Get methods return the models directly, not wrapped
    /// in an APIResult.
    /// </summary>
    public interface IUploadDataService : ISocketServiceBase
    {
        #region 获取基础信息
        /// <summary>
        /// 餐饮门店资料
        /// </summary>
        /// <returns></returns>
        BranchInfo GetBranchInfo();  
        /// <summary>
        /// 获取全部菜品数据
        /// </summary>
        /// <returns></returns>
        List<ItemInfo> GetItemInfo_ALl();
        /// <summary>
        /// 获取菜品资料
        /// </summary>
        /// <returns></returns>
        List<ItemInfo> GetItemInfo();
        /// <summary>
        /// 估清菜品
        /// </summary>
        /// <returns></returns>
        List<ItemWarn> GetItemWarn();
        /// <summary>
        /// 获取菜品操作方式
        /// </summary>
        /// <returns></returns>
        List<ItemOperationMethod> GetItemOperationMethod();
        /// <summary>
        /// 获取菜品促销明细
        /// </summary>
        /// <returns></returns>
        List<ItemPromotionDetail> GetItemPromotionDetail();
        /// <summary>
        /// 获取菜品促销信息
        /// </summary>
        /// <returns></returns>
        List<ItemPromotionMaster> GetItemPromotionMaster();
        /// <summary>
        /// 本期特价菜明细
        /// </summary>
        /// <returns></returns>
        List<ItemSpecialPrice> GetItemSpecialPrice();
        /// <summary>
        /// 获取菜品套餐明细
        /// </summary>
        /// <returns></returns>
        List<ItemInfo> GetItemSuit();
        /// <summary>
        /// 获取菜品分类
        /// </summary>
        /// <returns></returns>
        List<ItemType> GetItemType();
        /// <summary>
        /// 获取全部促销
        /// </summary>
        /// <returns></returns>
        List<Promotion> GetPromotion();
        /// <summary>
        /// 获取全部换菜信息
        /// </summary>
        /// <returns></returns>
        List<PromotionOmType> GetPromotionOmType();
        /// <summary>
        /// 获取全部代金卷定义
        /// </summary>
        /// <returns></returns>
        List<PromotionPro> GetPromotionPro();
        /// <summary>
        /// 获取桌台资料
        /// </summary>
        /// <returns></returns>
        List<TableInfo> GetTableInfo();
        /// <summary>
        /// 获取桌类型
        /// </summary>
        /// <returns></returns>
        List<TableType> GetTableType();
        /// <summary>
        /// 小程序商品规格
        /// </summary>
        /// <returns></returns>
        List<WxSimProductAttrModel> GetWxSimProductAttr();
        /// <summary>
        /// 小程序商品分类库
        /// </summary>
        /// <returns></returns>
        List<WxSimProductCategoryModel> GetWxSimProductCategory();
        /// <summary>
        /// 小程序商品库
        /// </summary>
        /// <returns></returns>
        List<WxSimProductSpuModel> GetWxSimProductSpu();
        /// <summary>
        /// 把估清信息传到WEB
        /// </summary>
        /// <param name="flowId"></param>
        void SetItemWarnState(int flowId);
        /// <summary>
        /// 生效特价菜
        /// </summary>
        void DishPriceFlowEffect();
        /// <summary>
        /// 是否有特价
        /// </summary>
        /// <returns></returns>
        bool GetHavePriceEffect();
        /// <summary>
        /// 特价到点清除
        /// </summary>
        void ExecHavePriceEffect();
        /// <summary>
        /// 获取所有信息并上传
        /// </summary>
        /// <returns></returns>
        APIResult UploadJFSCData();
        /// <summary>
        /// 获取所在门店基础数据信息
        /// </summary>
        /// <returns></returns>
        APIResult UploadBranchData();

        /// <summary>
        /// 菜品销售数据查询接口
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="vch_begin"></param>
        /// <param name="vch_end"></param>
        /// <param name="sign"></param>
        /// <param name="type"></param>
        /// <returns></returns>

        APIResult SaleDishQuery(string branchno, string vch_begin, string vch_end, string sign, string type);
        #endregion
    }
}
