/*
 * Reads rows from the pr_wxsf_get_prod_ver stored procedure and returns them as one string in an
 * APIResult; on failure it returns State false with the exception message. The connection is
 * closed in finally, so it is closed after every call.
 */
using System;
using System.Text;
using Dapper;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JALVINO.BCP;

namespace JalviNo.Dinner.WCT3.KZClientService.Services
{
    public class ShopServicecs: BaseService, IShopConfigService, ISocketServiceBase
    {
      
        public APIResult ShopCheck()
        {
            try
            {
                var msg = "";
                var p = new DynamicParameters();
                var reader = Conn.ExecuteReader("pr_wxsf_get_prod_ver", p, null, null, System.Data.CommandType.StoredProcedure);
                while (reader.Read()) {
                    // Each row adds column 3, then "@", then column 2, with nothing between rows;
                    // for example, two rows give "d1@c1d2@c2".
                    msg += reader.GetString(3);
                    msg += "@";
                    msg += reader.GetString(2);
                }
                reader.Close();
                return new APIResult() { State = true, Data = msg };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_get_prod_ver", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
            finally { 
                 Conn.Close();
            }
        }
       
    }
}
