// Stand-in for EVMETOR.Host.exe, the branch host program (not in the source; 009 watches it, 099
// installs it). It sets the client type of its settings, then serves 070's IServiceEntry at the
// address the tills' ServiceProxy calls: {ServiceAddress}BranchAPI/InvokeService (JSON, the web API
// path) and {ServiceAddress}ServiceEntry.svc (WCF, basic HTTP binding), until the process ends.
// It also serves the handhelds' DCB order service (026) at {ServiceAddress}DCBOrderService/WebCall,
// where the base station's middleware (007) posts: the handhelds' services (071, product isshsk9)
// on the branch PostgreSQL, and the hooks they hand on to (the password check, the table-service
// mode of the setting SaleMode, opening a table and saving an order as the tills do).
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using System.Collections.Generic;
using EVMETOR.Assistant.DCBManager;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core.Utils;
using EVMETOR.DCBMiddlerWare;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.Business;
using EVMETOR.PGSQLServer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Host
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            GlobalConfig.Current.ClientType = ClientConfig.Current.ClientType = ConfigurationManager.AppSettings["ClientType"];
            ClientConfig.Current.SaleMode = ConfigurationManager.AppSettings["SaleMode"];
            StartDCBOrderService();
            using (Start(ConfigurationManager.AppSettings["ServiceAddress"]))
            {
                Console.WriteLine("EVMETOR.Host serving " + ConfigurationManager.AppSettings["ServiceAddress"]);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        /// <summary>
        /// Serves the service entry at the address (ending with "/") until the result is disposed.
        /// </summary>
        public static IDisposable Start(string address)
        {
            ConfigureModelMapping.Configure();
            return new BranchServer(address);
        }

        /// <summary>
        /// The handhelds' services for the base station's calls: product isshsk9 on the branch
        /// database, and the hooks those services call.
        /// </summary>
        public static void StartDCBOrderService()
        {
            MobileConfig.Current.SetupProduct = ProductCodes.isshsk9;
            EVMETOR.Mobile.Common.DataProviderFactory.FactoryMethod = () => new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            MobileHelper.EncryptString = p => SIEncrypt.PriradexEncrypt((string)p["Password"]);
            MobileHelper.GetPosMode = () => ClientConfig.Current.SaleMode == "Table";
            MobileHelper.OpenTable = OpenTable;
            MobileHelper.ConfirmOrder = ConfirmOrder;
        }

        /// <summary>
        /// A handheld opens a table: the bill is opened as the tills' table screen does, with the
        /// handheld's person count, memo and operator.
        /// </summary>
        private static bool OpenTable(JObject p)
        {
            JToken opening = p["OrderTempTableModel"];
            DiningTableModel table = ServiceProxy.Create<IDiningTableService>().GetTableByNo((string)opening["TableNo"]);
            DateTime now = DateTime.Now;
            table.CurrentPerson = (int)opening["Person"];
            table.Opertime = now;
            table.Kind = "1";
            table.State = "N";
            var model = new OrderTempTableModel { TableNo = table.Tableno, Person = table.CurrentPerson, Memo = (string)opening["Memo"], OperID = (string)opening["OperId"], DtOperdate = now, Workno = "", MarkId = "", Waiter = "", BanquetTypeNo = "" };
            string error = "";
            return ServiceProxy.Create<IOrderTempService>().OpenTableMoblileShop(model, false, ref table, ref error);
        }

        /// <summary>
        /// A handheld's order: its dishes join the bill open on the table, after the bill's own
        /// lines, saved as the mobile orders are (035 Wct3BusinessService.SaveTmpOrder).
        /// </summary>
        private static string ConfirmOrder(JObject p)
        {
            string billNo = (string)p["BillNo"], tableNo = (string)p["TableNo"], operId = (string)p["OperId"];
            using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                int intId = db.ExecuteScalar<int>("select coalesce(max(int_id), 0) from selrofen_u_tmp_orderdish where ch_billno = @0 and ch_tableno = @1", billNo, tableNo);
                DateTime now = DateTime.Now;
                var table = new OrderTempTableModel { Billno = billNo, TableNo = tableNo, State = "1", OperID = operId, DtOperdate = now };
                foreach (JToken dish in p["Dishes"])
                {
                    decimal price = (decimal)dish["Price"];
                    table.OrderDishes.Add(new OrderDishModel
                    {
                        ChBillno = billNo, ChTableno = tableNo, IntId = ++intId, IntOldid = intId, ChDishno = (string)dish["DishNo"], VchSpec = (string)dish["Spec"] ?? "",
                        NumNum = (decimal)dish["Num"], NumPrice = price, NumPriceOrg = price, NumPriceOrg1 = price, IntDiscount = 100, VchOperID = operId, DtOperdate = now,
                        VchComputer = "点菜宝:" + (string)p["MachineCode"], ChConsult = "0", ChSuitflag = "N", ChSpecialflag = "N", ChPresentflag = (string)dish["PresentFlag"] == "1" ? "Y" : "N",
                        ChHungflag = "N", ChSaveflag = "0", Memo = new List<OrderDishMemoModel>()
                    });
                }
                var order = new OrderTempMasterModel { Billno = billNo, State = "1", OperID = operId, OperDate = now, Business = "2", Busmode = "1", Upflag = "N" };
                order.Tables.Add(table);
                string error = "";
                db.BeginTransaction();
                if (!Wct3BusinessService.SaveTmpOrder(db, order, ref error))
                {
                    db.AbortTransaction();
                    return string.IsNullOrEmpty(error) ? "落单失败！" : error;
                }
                db.CompleteTransaction();
                return "";
            }
        }

        private sealed class BranchServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly ServiceHost host;

            public BranchServer(string address)
            {
                host = new ServiceHost(typeof(ServiceEntry));
                host.AddServiceEndpoint(typeof(IServiceEntry), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, HostNameComparisonMode = HostNameComparisonMode.Exact }, address + "ServiceEntry.svc");
                host.Open();
                listener.Prefixes.Add(address + "BranchAPI/");
                listener.Prefixes.Add(address + "DCBOrderService/");
                listener.Start();
                new Thread(Listen) { IsBackground = true }.Start();
            }

            private void Listen()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }

            // The web API posts the ServiceInvokeParameter as JSON and reads the reply body as it is.
            private static void Answer(HttpListenerContext context)
            {
                string reply;
                try
                {
                    string path = context.Request.Url.AbsolutePath;
                    bool dcb = path.EndsWith("/DCBOrderService/WebCall", StringComparison.OrdinalIgnoreCase);
                    // Only the service entry (and the DCB order call) is served; the branch API's
                    // other methods are not.
                    if (!dcb && !path.EndsWith("/BranchAPI/InvokeService", StringComparison.OrdinalIgnoreCase))
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        return;
                    }
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    reply = dcb ? new DCBOrderService().WebCall(JsonConvert.DeserializeObject<RequestModel>(body))
                        : new ServiceEntry().InvokeService(JsonConvert.DeserializeObject<ServiceInvokeParameter>(body));
                }
                catch (Exception ex)
                {
                    EVMETOR.Middleware.Logger.LogBSApiInfo("EVMETOR.Host InvokeService: " + ex);
                    context.Response.StatusCode = 500;
                    reply = ex.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }

            public void Dispose()
            {
                listener.Close();
                host.Close();
            }
        }
    }
}
