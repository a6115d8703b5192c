/*
 * Gives each service a SQL Server connection plus shop, branch and catalog values, all read once
 * from the shared client context at construction.
 */
using System.Data.SqlClient;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

namespace JalviNo.Dinner.WCT3.KZClientService.Services
{
    public class BaseService
    {
        public SqlConnection Conn;
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string InitialCatalog { get; set; }
        public BaseService()
        {
            // The connection is created but not opened; ClientContext.instance must already be
            // set, and later context changes do not reach existing services.
            Conn = new SqlConnection(ClientContext.instance.ConnectionString);
            ShopId = ClientContext.instance.ShopId;
            BranchNo = ClientContext.instance.RealBranchNo;
            InitialCatalog = ClientContext.instance.InitialCatalog;
        }
    }
}
