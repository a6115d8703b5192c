using EVMETOR.Food.Middleware.BranchMiddleware.Models.StoringWine;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    /// <summary>
    /// 存酒服务接口
    /// </summary>
    public interface IStoringWineService
    {
        /// <summary>
        /// 获取库位
        /// </summary>
        /// <returns></returns>
        List<WineLocalModel> GetAllWineLocal();

        /// <summary>
        /// 保存酒点信息
        /// </summary>
        /// <returns></returns>
        string SaveWineLocal(string no, string name, string doType);

        /// <summary>
        /// 查询存酒信息（当个单号）
        /// </summary>
        /// <param name="productNo"></param>
        /// <returns></returns>
        DataTable SerachProductDetail(string productNo);
        /// <summary>
        /// POS移动负责人端：查询存酒数据
        /// </summary>
        /// <param name="serchDate"></param>
        /// <param name="state"></param>
        /// <param name="paramFilter"></param>
        /// <returns></returns>
        DataTable MobileShopSerachProductDetail(string serchDate, string state, string paramFilter, string memberNo);
        /// <summary>
        /// 查询存酒主表信息
        /// </summary>
        /// <param name="productNo"></param>
        /// <returns></returns>
        DataTable SerachProductMasterByProductNo(string productNo);

        /// <summary>
        /// 保存存酒信息
        /// </summary>
        /// <param name="no"></param>
        /// <param name="wineDetialModelList"></param>
        /// <returns></returns>
        string SaveWineData(WineMasterModel wineMasterModel, List<WineDetialModel> wineDetialModelList, out string sheetNo);

        /// <summary>
        /// 删除存酒明细
        /// </summary>
        /// <param name="productNo"></param>
        /// <param name="detialNo"></param>
        /// <returns></returns>
        string DeleteDetial(string productNo, string detialNo);

        /// <summary>
        /// 保存存酒明细信息
        /// </summary>
        /// <param name="no"></param>
        /// <param name="wineDetialModelList"></param>
        /// <returns></returns>
        string SaveWineDetial(string productNo, List<WineDetialModel> wineDetialModelList);

        /// <summary>
        /// 查询存酒信息
        /// </summary>
        /// <param name="beginDate"></param>

        /// <param name="endDate"></param>
        /// <param name="serchBranchNo"></param>
        /// <returns></returns>
        DataTable SerachProductMaster(string beginDate, string endDate, string state, string paramFilter, string memberNo);
        /// <summary>
        /// 移动端查询存酒数据
        /// </summary>
        /// <param name="serchDate"></param>
        /// <param name="state"></param>
        /// <param name="paramFilter"></param>
        /// <returns></returns>
        DataTable MobileShopSerachProductMaster(string serchDate, string state, string paramFilter, string memberNo);

        /// <summary>
        /// 修改存酒的数量
        /// </summary>
        /// <param name="productNo"></param>
        /// <param name="wineDetialNo"></param>
        /// <param name="addNum"></param>
        /// <returns></returns>
        string UpdateWineDetialNum(string productNo, string wineDetialNo, string addNum);

        /// <summary>
        /// 取酒
        /// </summary>
        /// <param name="productNo"></param>
        /// <param name="wineDetialNo"></param>
        /// <param name="addNum"></param>
        /// <returns></returns>
        string GetWine(string productNo, string wineDetialNo, string getNum, string shijiAmount, string operId);

        /// <summary>
        /// 检查存酒过期
        /// </summary>
        void CheckOverdueSaveWine();

        /// <summary>
        /// 检查历史存酒过期
        /// </summary>
        void HistoryDoOverdueSaveWine();

        /// <summary>
        /// 检查新存酒用是否要推送
        /// </summary>
        /// <returns></returns>
        void SaveWinePushMessage();

        /// <summary>
        /// 撤销存酒
        /// </summary>
        /// <param name="productNo"></param>
        /// <returns></returns>
        string CancelWine(string productNo);
        /// <summary>
        /// 存酒参数
        /// </summary>
        void GetWineParam(out string numDay, out string checkPrint);
        /// <summary>
        /// 存酒参数
        /// </summary>
        string AddWineParam(string numDay, string checkPrint);
    }
}
