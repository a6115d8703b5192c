using System.Data;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 触摸屏：the till's class and item pages, from the local item database.
    /// </summary>
    public class TouchScreenBll
    {
        /// <summary>
        /// 分页取大类（ClsBig）、小类（ClsSmall）或商品（Item...）
        /// </summary>
        public DataTable GetItemClsPage(string branchNo, string itemclsNo, int pageIndex, int pageSize, bool isOrderByName, string tableType, ref object totalCount)
        {
            return GConn.LocalDal.GetItemClsPage(branchNo, itemclsNo, pageIndex, pageSize, isOrderByName, tableType, ref totalCount);
        }
    }
}
