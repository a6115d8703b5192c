/*
 * Wraps MakeOutPrintDao for kitchen printer settings, creating a new dao in each method and
 * returning its SQLResult unchanged. InitData, GetAllPrintList and Save scope their work to the
 * logged-in operator's TenantId and BranchId from SysEnvironment. Save performs an upsert: it
 * looks for an existing row with the same device name in that tenant and branch, then updates it
 * or inserts a new one.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MakeOut.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Setting;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.Setting
{
    public class MakeOutPrintProxy
    {
        public SQLResult<bool> InitData()
        {
            return new MakeOutPrintDao().InitData(SysEnvironment.LoginData.OperatorData.TenantId,SysEnvironment.LoginData.OperatorData.BranchId);
        }

        /// <summary>
        /// The query filters only on tenant and branch, so it returns every printer setting of the
        /// current branch.
        /// </summary>
        public SQLResult<List<PrinterSettingData>> GetAllPrintList()
        {
            MakeOutPrintDao dao = new MakeOutPrintDao();
            PrinterSettingQuery query = new PrinterSettingQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            return dao.Select(query);
        }

        /// <summary>
        /// The caller's query is passed through as is, with no tenant or branch added here.
        /// </summary>
        public SQLResult<List<PrinterSettingData>> select(PrinterSettingQuery _query)
        {
            MakeOutPrintDao dao = new MakeOutPrintDao();
            return dao.Select(_query);
        }

        public SQLResult<PrinterSettingData> Save(PrinterSettingData _printData)
        {
            SQLResult<PrinterSettingData> result = new SQLResult<PrinterSettingData>();
            MakeOutPrintDao dao = new MakeOutPrintDao();
            // The lookup matches on tenant, branch and the incoming dev_name, which makes dev_name
            // the upsert key within a branch.
            var selectResult = dao.Select(new PrinterSettingQuery() {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId= SysEnvironment.LoginData.OperatorData.BranchId,
                dev_name= _printData.dev_name
            });
            // A lookup error stops the save: the returned result carries only the error message
            // and leaves Data at its default.
            if (!string.IsNullOrWhiteSpace(selectResult.ErrMessage))
            {
                result.ErrMessage = selectResult.ErrMessage;
                return result;
            }
            else if (selectResult.Data != null && selectResult.Data.Count > 0)
            {
                return dao.Update(_printData);
            }
            else
            {
                return dao.Insert(_printData);
            }
        }

        //添加后厨打印机信息
        public SQLResult<List<PrinterSettingData>> Insert(List<PrinterSettingData> _printDatas)
        {
            // Unlike Save, this bulk insert does not check for existing rows with the same device
            // name first.
            return new MakeOutPrintDao().Insert(_printDatas);
        }

        public SQLResult<PrinterSettingData> Update(PrinterSettingData _printData)
        {
            return new MakeOutPrintDao().Update(_printData);
        }

        /// <summary>
        /// Like Update and Insert, this passes the given object to the dao without adding tenant or
        /// branch values here.
        /// </summary>
        public SQLResult<PrinterSettingData> Delete(PrinterSettingData _printData)
        {
            return new MakeOutPrintDao().Delete(_printData);
        }

        
    }
}
