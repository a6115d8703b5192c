/*
 * Base for service classes: each instance copies shop ID, branch number and catalog from
 * ClientContext.Current when it is built, and Conn hands out one shared SqlConnection per logical
 * call context.
 */
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using System.Runtime.Remoting.Messaging;
using System.Data.SqlClient;

namespace JalviNo.Dinner.WCT3.ClientService.Services
{
    public class BaseService
    {
        public SqlConnection Conn
        {
            get
            {
                // Cached in CallContext under "SXConn", so every Conn read in the same call flow,
                // from any BaseService instance, gets the same object, which is created but not
                // opened here.
                var conn = CallContext.GetData("SXConn");
                if (conn == null)
                {
                    var sqlConn = new SqlConnection(ClientContext.Current.ConnectionString);
                    CallContext.SetData("SXConn", sqlConn);
                    return sqlConn;
                }
                else
                {
                    return (conn as SqlConnection);
                }
            }
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string ShopId { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }

        public string InitialCatalog { get; set; }
        public BaseService()
        {
            this.ShopId = ClientContext.Current.ShopId;
            this.BranchNo = ClientContext.Current.RealBranchNo;
            this.InitialCatalog = ClientContext.Current.InitialCatalog;
        }
    }
}
