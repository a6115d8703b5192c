/*
 * Handles bill requests from a terminal. Each method decodes a fixed-layout byte payload into a
 * TableManageTable, passes it to the bill service and returns the service result as JSON. Both
 * methods read the same 8-byte layout: a table number in bytes 0-3, then an operator id in bytes
 * 4-7. Each field is decoded with Encoding.Default and has its NUL padding removed.
 */
using EVMETOR.Core;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.ServiceModel;
using EVMETOR.Mobile.Common.Services;
using System;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    public class BillManage : BaseManage
    {
        /// <summary>
        /// Created on first access and kept in Singleton&lt;BillManage&gt;.Instance, so later
        /// callers share one object.
        /// </summary>
        public static BillManage Instance
        {
            get
            {
                if (Singleton<BillManage>.Instance == null)
                {
                    Singleton<BillManage>.Instance = new BillManage();
                }
                return Singleton<BillManage>.Instance;
            }
        }
        /// <summary>
        /// 查询点菜单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string BillQuery(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            IBillService billService = ServiceFactory.CreateService<IBillService>();
            string result = Encoding.Default.GetString(data);
            // Only a zero-length payload decodes to an empty string. A non-empty payload shorter
            // than 8 bytes passes this check, and the copy below then makes Array.ConstrainedCopy
            // throw.
            if (string.IsNullOrEmpty(result))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("查询失败！") });
            }

            var params_array = result.Split(",".ToCharArray());
            TableManageTable model = new TableManageTable();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            // Removing NUL padding turns a field sent as "12" followed by two zero bytes into
            // "12".
            model.TableNo = Encoding.Default.GetString(tabNo).Replace("\0","");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 4);
            // The operator id always starts at offset 4, right after the 4-byte table number,
            // whatever length the table text has.
            model.OperId =Encoding.Default.GetString(tabNo).Replace("\0", ""); ;

            return JsonHelper.ObjectToJsonString(billService.BillQuery(model));
        }
        /// <summary>
        /// 判断一折预打印
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string BillAdvancePrint(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            IBillService billService = ServiceFactory.CreateService<IBillService>();
            string result = Encoding.Default.GetString(data);
            if (string.IsNullOrEmpty(result))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("查询失败！") });
            }

            var params_array = result.Split(",".ToCharArray());
            TableManageTable model = new TableManageTable();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.TableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 4);
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", ""); ;

            // Parses the payload the same way as BillQuery; only the service method called
            // differs.
            return JsonHelper.ObjectToJsonString(billService.BillAdvancePrint(model));
        }
    }
}
