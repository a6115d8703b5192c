/*
 * Handles table-management requests. Each parsing method decodes a fixed-layout byte payload from
 * a terminal into a table model or a table number, calls IDinnerTableService and returns the reply
 * as JSON. Text fields are Encoding.Default bytes at fixed offsets with their NUL padding removed.
 * A zero-length payload gets a Code 0 error reply, and a payload shorter than the method's layout
 * makes Array.ConstrainedCopy throw. Booking and bill-copy requests are answered by NoFunction
 * without calling the service. GetTables returns table info from a service call that takes no
 * arguments.
 */
using EVMETOR.Core;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.Services;
using System;
using EVMETOR.Mobile.Common.ServiceModel;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    public class DinnerTableManage : BaseManage
    {
        /// <summary>
        /// Created on first access and kept in Singleton&lt;DinnerTableManage&gt;.Instance, so all
        /// handlers share one object.
        /// </summary>
        public static DinnerTableManage Instance
        {
            get
            {
                if (Singleton<DinnerTableManage>.Instance == null)
                {
                    Singleton<DinnerTableManage>.Instance = new DinnerTableManage();
                }
                return Singleton<DinnerTableManage>.Instance;
            }
        }
        /// <summary>
        /// 开台
        /// </summary>
        /// <returns></returns>
        public string OpenTable(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDinnerTableService dinnerTableService = ServiceFactory.CreateService<IDinnerTableService>();

            // The OpenTable payload is 26 bytes: table number 0-3, person count 4-5, waiter 6-9,
            // memo 10-21 and operator id 22-25.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("开台数据不完成！") });
            }

            TableManageOpenTable model = new TableManageOpenTable();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.TableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[2];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 2);
            // The person count stays text here, while ModifyOpenedTable converts the same 2-byte
            // field to an int.
            model.PersonCount = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 6, tabNo, 0, 4);
            model.Waiter = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[12];
            Array.ConstrainedCopy(data, 10, tabNo, 0, 12);
            // The memo is a fixed 12-byte field starting at offset 10. Encoded text longer than 12
            // bytes cannot be sent, and shorter text is NUL-padded, with the padding stripped
            // here.
            model.Memo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 22, tabNo, 0, 4);
            // The operator id comes last, at offset 22, after 4 + 2 + 4 + 12 bytes of earlier
            // fields.
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(dinnerTableService.OpenTable(model));
        }
        /// <summary>
        /// 预定开台
        /// </summary>
        /// <returns></returns>
        public string BookOpenTable(byte[] data)
        {
            // Booking-based opening is not served. The reply names the feature through NoFunction,
            // and the payload is never read.
            return NoFunction("预定开台");
        }
        /// <summary>
        /// 修改开台信息
        /// </summary>
        /// <returns></returns>
        public string ModifyOpenedTable(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDinnerTableService dinnerTableService = ServiceFactory.CreateService<IDinnerTableService>();
            result = Encoding.Default.GetString(data);
            // Uses the same 26-byte layout as OpenTable. Only a zero-length payload reaches this
            // error reply.
            if (string.IsNullOrEmpty(result))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("修改开台信息失败！") });
            }

            var params_array = result.Split(",".ToCharArray());
            TableManageModifyOpenedTable model = new TableManageModifyOpenedTable();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.TableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[2];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 2);
            // Unlike OpenTable, the count is converted with TryConvert<int> after its NUL padding
            // is stripped, because this model field is numeric.
            model.PersonCount = Encoding.Default.GetString(tabNo).Replace("\0", "").TryConvert<int>();

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 6, tabNo, 0, 4);
            // This reads the same 4-byte slot at offset 6 that OpenTable stores as Waiter.
            model.WaiterOrWorkNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[12];
            Array.ConstrainedCopy(data, 10, tabNo, 0, 12);
            model.Memo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 22, tabNo, 0, 4);
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(dinnerTableService.ModifyOpenedTable(model));
        }
        /// <summary>
        /// 转台
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string ChangeTable(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;

            IDinnerTableService tableService = ServiceFactory.CreateService<IDinnerTableService>();

            // The ChangeTable payload is 12 bytes: original table 0-3, new table 4-7 and operator
            // id 8-11.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("转台失败！") });
            }

            TableManageChangeTable model = new TableManageChangeTable();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.OriginalTableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 4);
            // The new table number follows straight after the original one, so both are read as
            // 4-byte fields.
            model.NewTableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 8, tabNo, 0, 4);
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(tableService.ChangeTable(model));
        }
        /// <summary>
        /// 并台
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string MergeTable(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDinnerTableService tableService = ServiceFactory.CreateService<IDinnerTableService>();

            result = Encoding.Default.GetString(data);
            // MergeTable has the same 12-byte shape as ChangeTable: main table, sub table, then
            // operator id.
            if (string.IsNullOrEmpty(result))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("并台失败！") });
            }

            var params_array = result.Split(",".ToCharArray());
            TableManageMergeTable model = new TableManageMergeTable();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.MainTableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 4);
            // The sub table is read from offset 4. The service receives both numbers, and this
            // handler does not compare them.
            model.SubTableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 8, tabNo, 0, 4);
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(tableService.MergeTable(model));
        }

        /// <summary>
        /// 撤台
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string CancelOpenedTable(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDinnerTableService tableService = ServiceFactory.CreateService<IDinnerTableService>();

            result = Encoding.Default.GetString(data);
            // CancelOpenedTable reads an 8-byte layout: table number, then operator id.
            if (string.IsNullOrEmpty(result))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("撤台失败！") });
            }

            var params_array = result.Split(",".ToCharArray());
            TableManageTable model = new TableManageTable();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.TableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 4);
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(tableService.CancelOpenedTable(model));
        }
        /// <summary>
        /// Reads the 8-byte table-plus-operator layout into a TableManageTable, the same model that
        /// CancelOpenedTable and the bill handlers use.
        /// </summary>
        public string SearchFreeTableByTable(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDinnerTableService tableService = ServiceFactory.CreateService<IDinnerTableService>();

            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("查询失败！") });
            }

            TableManageTable model = new TableManageTable();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.TableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 4);
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(tableService.SearchFreeTableByTable(model));
        }

        /// <summary>
        /// Booking lookup by table is not served. NoFunction answers with the feature name, and the
        /// payload is not read.
        /// </summary>
        public string SearchBookingByTable(byte[] data)
        {
            return NoFunction("通过桌号查预定");
        }

        /// <summary>
        /// Reads only the first 4 bytes as a table number and passes a plain string rather than a
        /// model; any bytes after offset 3 are ignored.
        /// </summary>
        public string SearchFreeTables(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDinnerTableService tableService = ServiceFactory.CreateService<IDinnerTableService>();

            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("查询失败！") });
            }
            //取得桌台号

            byte[] table = new byte[4];
            Array.ConstrainedCopy(data, 0, table, 0, 4);
            string tableNo = Encoding.Default.GetString(table).Replace("\0", "");

            // The NUL-stripped table number goes to the service directly, so a field of "5"
            // followed by three zero bytes is sent as "5".
            return JsonHelper.ObjectToJsonString(tableService.SearchFreeTables(tableNo));
        }

        /// <summary>
        /// Booked-table listing is not served. NoFunction answers with the feature name, and the
        /// payload is not read.
        /// </summary>
        public string SearchBookingTables(byte[] data)
        {
            return NoFunction("查询预定桌");
        }

        /// <summary>
        /// The payload is 6 bytes: a 2-byte table type number, then the operator id at offset 2.
        /// </summary>
        public string SearchFreeTablesByType(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDinnerTableService tableService = ServiceFactory.CreateService<IDinnerTableService>();

            result = Encoding.Default.GetString(data);
            if (string.IsNullOrEmpty(result))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("查询失败！") });
            }

            var params_array = result.Split(",".ToCharArray());
            TableManageType model = new TableManageType();

            byte[] table = new byte[2];
            Array.ConstrainedCopy(data, 0, table, 0, 2);
            // The table type field is only 2 bytes wide, so the type number is limited to two
            // bytes of encoded text.
            model.TableTypeNo = Encoding.Default.GetString(table).Replace("\0", "");

            table = new byte[4];
            Array.ConstrainedCopy(data, 2, table, 0, 4);
            model.OperId = Encoding.Default.GetString(table).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(tableService.SearchFreeTablesByType(model));
        }

        /// <summary>
        /// Bill copy is not served. NoFunction answers with the feature name, and the payload is
        /// not read.
        /// </summary>
        public string TableBillCopy(byte[] data)
        {
            return NoFunction("账单复制");
        }

        /// <summary>
        /// 获取桌台数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetTables(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDinnerTableService tableService = ServiceFactory.CreateService<IDinnerTableService>();

            result = Encoding.Default.GetString(data);

            // GetTableInfos takes no arguments, so the reply does not depend on the payload's
            // content, and this method does not check for an empty payload.
            return JsonHelper.ObjectToJsonString(tableService.GetTableInfos());
        }
    }
}
