using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 扫码点单服务变化
    /// </summary>
    public interface IBarCodeOrder
    {
        /// <summary>
        /// 获取餐台二维码
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<TableBarCodeModel> GetTableBarCodeURL(string branchno, List<string> list, ref string error);

        /// <summary>
        /// 上传点餐菜品
        /// </summary>
        /// <param name="listDish">点餐的菜</param>
        /// <param name="tableno">餐台编号</param>
        /// <param name="branchNo">分店编号</param>
        /// <returns></returns>
        bool UpLoadTableOrderDish(List<BarCodeOrderPayModel> listDish, string tableno, string branchNo, ref string strError);
        /// <summary>
        /// 获取结算方式
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        string GetSettlementWay(string branchno, ref string error);
    }
}
