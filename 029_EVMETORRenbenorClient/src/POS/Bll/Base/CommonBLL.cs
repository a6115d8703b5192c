/*
 * Provides one static pass-through that gets a document serial number by handing the sheet flag,
 * master table name and branch number straight to CommonDal.GetSheetNo, adding no logic of its
 * own.
 */
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.POS.Dal.SqlDal;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public static class CommonBll
    {
        /// <summary>
        /// 单据流水
        /// </summary>
        /// <param name="masterTableName"></param>
        /// <returns></returns>
        public static string GetSheetNo(string sheetFlag, string masterTableName,string branchNo)
        {
            return CommonDal.GetSheetNo(sheetFlag, masterTableName,branchNo);
        }

    }
}
