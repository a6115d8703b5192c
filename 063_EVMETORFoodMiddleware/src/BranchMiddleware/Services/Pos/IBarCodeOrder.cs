using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for table QR code ordering: build table URLs, upload dishes ordered through the
    /// mini program, and read the branch settlement way.
    /// </summary>
    public interface IBarCodeOrder
    {
        /// <summary>
        /// 传入桌台编号，生成验证单Url,生成二维码需要
        /// </summary>
        /// <param name="list">餐桌编号集合</param>
        /// <param name="error">错误信息</param>
        /// <returns>返回二维码Url：餐桌编号，餐桌名称，餐桌对应的Url</returns>
        List<TableBarCodeModel> GetTableBarCodeURL(string branchno, List<string> list, ref string error);
        /// <summary>
        /// 小程序上传点菜信息到云
        /// </summary>
        /// <param name="listDish">点菜信息</param>
        /// <param name="tableno">桌台编号</param>
        /// <param name="strError">错误信息</param>
        /// <returns></returns>
        bool UpLoadTableOrderDish(List<BarCodeOrderPayModel> listDish, string tableno, string branchNo, ref string strError);
        /// <summary>
        /// 根据门店号、配置项：结算方式（MP后台参数设置/04 小程序点单布局设置）
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        string GetSettlementWay(string branchno,ref string error);
    }
}
