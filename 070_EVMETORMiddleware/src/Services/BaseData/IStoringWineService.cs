using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.StoringWine;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// Contract for stored wine: storage places, wine sheets and their details, taking wine out,
    /// expiry handling and parameters. Most write calls return a string result instead of a bool.
    /// </summary>
    public interface IStoringWineService
    {
        /// <summary>
        /// 获取所有存酒场所
        /// </summary>
        /// <returns></returns>
        List<WineLocalModel> GetAllWineLocal();

        /// <summary>
        /// 保存或者修改酒类场所
        /// </summary>
        /// <param name="no">场所编号</param>
        /// <param name="name">场所名称</param>
        /// <param name="doType">操作方式</param>
        string SaveWineLocal(string no, string name, string doType);

        /// <summary>
        /// 查找单号详细信息
        /// </summary>
        /// <param name="productNo">单号</param>
        DataTable SerachProductDetail(string productNo);

        /// <summary>
        /// 查找单号详细信息(手机平台调用)
        /// </summary>
        /// <param name="serchDate">搜寻日期</param>
        /// <param name="state">状态</param>
        /// <param name="paramFilter">搜寻参数</param>
        /// <param name="memberNo">会员编号</param>
        DataTable MobileShopSerachProductDetail(string serchDate, string state, string paramFilter,string memberNo);

        /// <summary>
        /// 根据单号查询主表信息
        /// </summary>
        /// <param name="productNo"></param>
        /// <returns></returns>
        DataTable SerachProductMasterByProductNo(string productNo);

        /// <summary>
        /// 保存存酒信息
        /// </summary>
        /// <param name="wineMasterModel"></param>
        /// <param name="wineDetialModelList"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        string SaveWineData(WineMasterModel wineMasterModel, List<WineDetialModel> wineDetialModelList, out string sheetNo);

        /// <summary>
        /// 删除存酒单
        /// </summary>
        /// <param name="productNo"></param>
        /// <param name="detialNo"></param>
        /// <returns></returns>
        string DeleteDetial(string productNo, string detialNo);

        /// <summary>
        /// 新增存酒单
        /// </summary>
        /// <param name="productNo"></param>
        /// <param name="wineDetialModelList"></param>
        /// <returns></returns>
        string SaveWineDetial(string productNo, List<WineDetialModel> wineDetialModelList);

        /// <summary>
        /// 查找单号主信息
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        DataTable SerachProductMaster(string beginDate, string endDate, string state, string paramFilter, string memberNo);

        #region 手机店铺端存酒功能

        /// <summary>
        /// 查找单号主信息
        /// </summary>
        /// <param name="serchDate">搜寻日期</param>
        /// <param name="state">状态</param>
        /// <param name="paramFilter">搜寻参数</param>
        /// <param name="memberNo">会员编号</param>
        DataTable MobileShopSerachProductMaster(string serchDate, string state, string paramFilter, string memberNo);

        #endregion

        /// <summary>
        /// 更改存酒明细资料的寄存数量
        /// </summary>
        /// <param name="productNo"></param>
        /// <param name="wineDetialNo"></param>
        /// <param name="addNum"></param>
        string UpdateWineDetialNum(string productNo, string wineDetialNo, string addNum);

        /// <summary>
        /// 取酒
        /// </summary>
        /// <param name="productNo"></param>
        /// <param name="wineDetialNo"></param>
        /// <param name="getNum"></param>
        string GetWine(string productNo, string wineDetialNo, string getNum, string shijiAmount,string operId);

        /// <summary>
        /// 检查过期的存酒
        /// </summary>
        void CheckOverdueSaveWine();

        /// <summary>
        /// 处理今天过期的存酒
        /// </summary>
        void HistoryDoOverdueSaveWine();

        /// <summary>
        /// 存酒推送信息
        /// </summary>
        void SaveWinePushMessage();

        /// <summary>
        /// 作废这张存酒单
        /// </summary>
        string CancelWine(string productNo);

        /// <summary>
        /// Both settings come back as strings through out parameters, so callers convert them
        /// themselves.
        /// </summary>
        void GetWineParam(out string numDay, out string checkPrint);

        /// <summary>
        /// Writes the same two settings that GetWineParam reads, both passed as strings.
        /// </summary>
        string AddWineParam(string numDay, string checkPrint);
    }
}
