using System.Collections.Generic;
using System.ServiceModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JALVINO.BCP;

namespace JalviNo.Dinner.KZSocketMiddleware.Interface
{
    /// <summary>
    /// 提供生鲜和客制化间接口
    /// </summary>
    [ServiceContract(Name = "UploadDataService", Namespace = "http://www.posvendor.example/")]
    [ServiceCategory("UploadDataService", Description = "客户端订单服务", Alias = "UploadDataService")]
    public interface IUploadDataService : ISocketServiceBase
    {
        #region 上传数据

        /// <summary>
        /// 上传门店信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传门店信息", Description = "上传门店信息")]
        BranchInfo GetBranchInfo();

        /// <summary>
        /// 上传菜品
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传菜品", Description = "上传菜品")]
        List<ItemInfo> GetItemInfo();

        /// <summary>
        /// 获取所有菜品
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("获取所有菜品", Description = "获取所有菜品")]
        List<ItemInfo> GetItemInfo_ALl();

        /// <summary>
        /// 上传菜品口味做法餐厨要求数据 
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传菜品口味做法餐厨要求数据 ", Description = "上传菜品口味做法餐厨要求数据 ")]
        List<ItemOperationMethod> GetItemOperationMethod();

        /// <summary>
        /// 上传菜品促销信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传菜品促销信息", Description = "上传菜品促销信息")]
        List<ItemPromotionDetail> GetItemPromotionDetail();

        /// <summary>
        /// 上传菜品促销信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传菜品促销信息", Description = "上传菜品促销信息")]

        List<ItemPromotionMaster> GetItemPromotionMaster();

        /// <summary>
        /// 上传可做特价的菜品
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传可做特价的菜品", Description = "上传可做特价的菜品")]

        List<ItemSpecialPrice> GetItemSpecialPrice();

        /// <summary>
        /// 上传套菜详细和数量选择实例
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传套菜详细和数量选择实例", Description = "上传套菜详细和数量选择实例")]
        List<ItemInfo> GetItemSuit();

        /// <summary>
        /// 上传菜品类型信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传菜品类型信息", Description = "上传菜品类型信息")]

        List<ItemType> GetItemType();

        /// <summary>
        /// 上传菜品类型信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传菜品类型信息", Description = "上传菜品类型信息")]

        List<ItemWarn> GetItemWarn();

        /// <summary>
        /// 上传hqconfig中的折扣配置信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传hqconfig中的折扣配置信息", Description = "上传hqconfig中的折扣配置信息")]

        List<Promotion> GetPromotion();

        /// <summary>
        /// 上传存在用带折扣的营业模式
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传折扣和营业模式之间的关系", Description = "上传折扣和营业模式之间的关系")]

        List<PromotionOmType> GetPromotionOmType();

        /// <summary>
        /// 上传系统支持的优惠项目 
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传系统支持的优惠项目", Description = "上传系统支持的优惠项目")]

        List<PromotionPro> GetPromotionPro();

        /// <summary>
        /// 上传桌台信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("上传桌台信息", Description = "上传桌台信息")]

        List<TableInfo> GetTableInfo();

        /// <summary>
        /// 桌台类型
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("桌台类型", Description = "桌台类型")]
        List<TableType> GetTableType();

        /// <summary>
        /// 茶位费
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("茶位费", Description = "茶位费")]
        List<WaterFeeModel> GetWaterFee();

        /// <summary>
        /// 获取餐次信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("获取餐次信息", Description = "获取餐次信息")]
        List<BusTypeModel> GetBusType();

        /// <summary>
        /// 售罄沽清状态
        /// </summary>
        [OperationContract]
        [OperationDescription("售罄沽清状态", Description = "售罄沽清状态")]
        void SetItemWarnState(int flowId);

        /// <summary>
        /// 判断是否可以进行数据上传
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("判断是否可以进行数据上传", Description = "判断是否可以进行数据上传")]

        bool CheckIsCanUploadData();


        /// <summary>
        /// 更新上传数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDescription("更新上传数据", Description = "更新上传数据")]
        void UpdateUploadDataState();
        #endregion
    }
}
