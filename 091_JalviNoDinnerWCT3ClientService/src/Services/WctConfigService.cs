/*
 * Reads and writes the helper account settings and converts amounts and text to and from their
 * stored encrypted form. Amount conversion and the config calls each branch on flags of
 * ClientContext.Current: when IsFracnchisees is set, config reads, saves and clears go through
 * ConfigMgr instead of the wct_helper_cfg table. Every database call goes through the inherited
 * Conn with Dapper, either as plain SQL or as stored procedures with DynamicParameters. Some
 * methods log and rethrow errors, while others only log them.
 */
using Dapper;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using WebLibrary;

namespace JalviNo.Dinner.WCT3.ClientService.Services
{
    public class WctConfigService : BaseService, IWctConfigService
    {
        public decimal AmountDecrypt(string str)
        {
            // Null, empty and whitespace-only input such as "  " all yield 0 without calling
            // either decryptor.
            if (string.IsNullOrEmpty(str)) return 0;
            if (str.Trim() == "") return 0;
            // When Iscyms3 is set, LibRequest does the conversion, and each call creates and
            // disposes its own instance.
            if (ClientContext.Current.Iscyms3)
            {
                using (LibRequest cSprint_com = new LibRequest())
                {
                    return cSprint_com.of_amt_decrypt(str);
                }
            }
            else
            {
                try
                {
                    decimal dec = IssO2O.AmountDecrypt(str);
                    return dec;
                }
                catch (Exception)
                {
                    // A failed decrypt is logged with the input and returns 0, so callers see the
                    // same value for a bad string as for a zero amount.
                    ClientLogger.Error("AmountDecryptError:" + str, null);
                    return 0;
                }


            }
        }

        public string AmountEncrypt(decimal amt)
        {
            if (ClientContext.Current.Iscyms3)
            {
                using (LibRequest cSprint_com = new LibRequest())
                {
                    return cSprint_com.of_amt_encrypt(amt);
                }
            }
            // Reached only when Iscyms3 is false, so amounts are encrypted by the same scheme that
            // AmountDecrypt uses for the same flag.
            return IssO2O.AmountEncrypt(amt);
        }

        public string TextEncrypt(string text)
        {
            using (LibRequest cSprint_com = new LibRequest())
            {
                return cSprint_com.PriradexEncrypt(text);
            }
        }

        public WctConfig GetWCTConfig()
        {
            try
            {
                if (ClientContext.Current.IsFracnchisees)
                {
                    return ConfigMgr.GetWctConfig();
                }
                // FirstOrDefault returns null when the table has no rows, so callers must handle a
                // null config.
                WctConfig config = Conn.Query<WctConfig>("select * from wct_helper_cfg").FirstOrDefault();

                return config;

            }
            catch (SqlException)
            {
                // The first query throws a SqlException when the table is missing, so this creates
                // it only if sysobjects has no entry and then reruns the same query. On a new
                // table that query returns null.
                string sql = @"  if  not exists(select id from sysobjects where id = object_id('wct_helper_cfg'))
                                begin
                                   CREATE TABLE[dbo].[wct_helper_cfg](
                                    [ShopId][varchar](50) NOT NULL,
                                   [UserName] [varchar] (50) NULL,
	                                [PassWord] [varchar] (50) NULL,
	                                [PhoneNo] [varchar] (50) NULL,
                                    [RefreshToken] [varchar] (50) NULL,
                                    [Token] [varchar] (50) NULL,
                                  CONSTRAINT[PK_wct_helper_cfg] PRIMARY KEY CLUSTERED
                                (
                                    [ShopId] ASC
                                ) )
                                END";

                Conn.Execute(sql);
                WctConfig config = Conn.Query<WctConfig>("select * from wct_helper_cfg").FirstOrDefault();
                return config;
            }
        }

        public void SaveFranchiseesInfoToDB(string shopid, string franchiseesNo, string phoneno, string password)
        {
            try
            {
                DynamicParameters parameter = new DynamicParameters();
                parameter.Add("wctShopID", shopid);
                // The phone number is passed as both the user name and the phone number.
                parameter.Add("wctUserName", phoneno);
                parameter.Add("wctPassWord", password);
                parameter.Add("wctPhoneNo", phoneno);
                parameter.Add("franchiseesNo", franchiseesNo);
                // The log line puts asterisks where the password would appear.
                ClientLogger.Info($"pr_wct_bind_FranchiseesInfo '{shopid}','{phoneno}','***','{phoneno}','{franchiseesNo}'");
                Conn.Execute("pr_wct_bind_FranchiseesInfo", parameter, commandType: CommandType.StoredProcedure);
            }
            catch (Exception e)
            {
                ClientLogger.Error("pr_wct_bind_FranchiseesInfo", e);
                throw;
            }
        }



        public void SaveWctConfigToDB(WctConfig cfg)
        {
            if (ClientContext.Current.IsFracnchisees)
            {
                ConfigMgr.SaveWctConfig(cfg);
            }
            else
            {
                string sql = "delete from wct_helper_cfg";
                // With xact_abort on, a failing insert rolls back the delete too, so the table
                // ends with either the old rows or exactly one new row. RefreshToken and Token are
                // not in the insert, so they are null after each save.
                sql = "set xact_abort on; begin tran; " + sql + "; insert into wct_helper_cfg (ShopId,UserName,PassWord,PhoneNo) values (@ShopId,@UserName,@PassWord,@PhoneNo); commit tran; ";
                Conn.Execute(sql, new { cfg.ShopId, cfg.UserName, cfg.PassWord, cfg.PhoneNo });
            }
        }

        public void SaveHelperAccount(string account, string password, string shopId)
        {

            try
            {
                DynamicParameters parameter = new DynamicParameters();
                parameter.Add("account", account);
                // The password goes through DESEncrypt before it is sent to the procedure.
                parameter.Add("password", DESEncrypt.Encrypt(password));
                parameter.Add("shopid", shopId);
                int row = Conn.Execute("pr_wct_savehelperaccount", parameter, commandType: CommandType.StoredProcedure);
            }
            catch (Exception e)
            {
                ClientLogger.Error("pr_wct_savehelperaccount", e);
                throw;
            }
        }
        public void ClearHelperAccount()
        {
            try
            {
                if (ClientContext.Current.IsFracnchisees)
                {
                    ConfigMgr.ClearWctConfig();
                    return;
                }
                string sql = "delete from wct_helper_cfg";
                Conn.Execute(sql);
            }
            catch (Exception e)
            {
                // Errors here are only logged and not rethrown, so callers cannot tell whether the
                // clear succeeded.
                ClientLogger.Error("delete from wct_helper_cfg", e);
            }
        }

        public void SaveHelperMode(string mode)
        {
            try
            {
                DynamicParameters parameter = new DynamicParameters();
                parameter.Add("mode", mode);
                int row = Conn.Execute("pr_wct_savehelpermode", parameter, commandType: CommandType.StoredProcedure);
            }
            catch (Exception e)
            {
                // As in ClearHelperAccount, a failure is logged and swallowed.
                ClientLogger.Error("SaveHelperMode", e);
            }
        }


        public List<Franchisees> GetFranchisees()
        {
            try
            {
                IEnumerable<Franchisees> result = Conn.Query<Franchisees>("pr_wct_get_FranchiseesInfo", commandType: CommandType.StoredProcedure);
                return result.ToList();
            }
            catch (Exception e)
            {
                ClientLogger.Error("pr_wct_get_FranchiseesInfo", e);
            }
            // Reached only after an exception, so null means the call failed, while an empty list
            // means the procedure returned no rows.
            return null;
        }

    }
}
