/*
 * Keeps the WCT3 helper account in the local PostgreSQL table wct_helper_cfg and passes amount
 * encryption through to ServerUtils. GetWCTConfig creates the table on its first read; the save
 * and clear methods assume the table already exists. Both save methods delete every row and then
 * insert one, so the table holds at most one account. Each database method opens its own helper
 * from GlobalConfig's connection string and runs inside a transaction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using EVMETOR;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;

namespace JalviNo.Dinner.WCT3.ClientService.Services
{
	public class WctConfigService : BaseService, JalviNo.Dinner.SocketMiddleware.Interface.IWctConfigService, JALVINO.BCP.ISocketServiceBase
    {
        /// <summary>
        /// 金额解密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public decimal AmountDecrypt(string str)
        {
            return EVMETOR.Core.Utils.ServerUtils.AmountDecrypt(str);
        }

        /// <summary>
        /// 金额加密
        /// </summary>
        /// <param name="amt"></param>
        /// <returns></returns>
        public string AmountEncrypt(decimal amt)
        {
            return EVMETOR.Core.Utils.ServerUtils.AmountEncrypt(amt);
        }

        /// <summary>
        /// 字符内容加密（当前直接返回原文）
        /// </summary>
        /// <param name="text">内容</param>
        /// <returns></returns>
        public string TextEncrypt(string text)
        {
            return text;
        }
        #region helper shopId
        /// <summary>
        /// 获取本地存储的配置信息
        /// </summary>
        /// <returns></returns>
        public WctConfig GetWCTConfig()
        {
            WctConfig cfg = null;
            using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
            {
                db.BeginTransaction();
                try
                {
                    // A pg_class lookup by relname finds the table in any schema, and a count of 0
                    // means this is the first run.
                    int count = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'wct_helper_cfg'");
                    if (count == 0)
                    {
                        // On first run the table is created and a new WctConfig is returned,
                        // because there are no rows to read yet.
                        db.Execute(@"CREATE TABLE  wct_helper_cfg(
                           shopid varchar (50)  NOT NULL,
                            username varchar (50)   NULL,
                            password varchar (50)  NULL,
                            phoneno varchar(50) NULL,
                            refreshtoken varchar (50) NULL,
                             token varchar (50) NULL,
                            constraint PK_wct_helper_cfg primary key (shopid))");
                        cfg = new WctConfig();
                    }
                    else
                    {
                        // FirstOrDefault gives null when the table exists but is empty. Callers
                        // can therefore receive a new object, a stored row or null.
                        cfg = (db.Query<WctConfig>(@"select * from wct_helper_cfg ") as IEnumerable<WctConfig>).FirstOrDefault();
                    }
                    db.CompleteTransaction();
                    return cfg;
                }
                catch (SqlException ex)
                {
                    // Only SqlException triggers the rollback and the empty config. Any other
                    // exception propagates out after the helper is disposed.
                    db.AbortTransaction();
                    Logger.WriteWCT3Log("获取配置信息异常", ex);
                    cfg = new WctConfig();
                    return cfg;
                }
            }
        }

        /// <summary>
        /// 将配置信息存储到数据库
        /// </summary>
        /// <param name="cfg"></param>
        public void SaveWctConfigToDB(WctConfig cfg)
        {
            using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
            {
                db.BeginTransaction();
                // Deleting and inserting inside one transaction replaces the stored account. The
                // insert does not write refreshtoken or token, so those columns become null.
                string sql = string.Format(@"delete from wct_helper_cfg ");
                db.Execute(sql);

                // @0 to @3 are positional parameters, bound in order to the arguments that follow
                // sql.
                sql = "insert into wct_helper_cfg (shopid,username,password,phoneno) values (@0,@1,@2,@3) ";
                db.Execute(sql, cfg.ShopId, cfg.UserName, cfg.PassWord, cfg.PhoneNo);
                db.CompleteTransaction();
            }
        }

        /// <summary>
        /// 清除助手账号信息
        /// </summary>
        public void ClearHelperAccount()
        {
            using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
            {
                db.BeginTransaction();
                string sql = string.Format(@"delete from wct_helper_cfg ");
                db.Execute(sql);
                
                db.CompleteTransaction();
            }
        }

        /// <summary>
        /// 保存助手运行模式
        /// </summary>
        /// <param name="mode">单店"0",多店"1"</param>
        public void SaveHelperMode(string mode)
        {
            
        }

        /// <summary>
        /// 保存/更新助手在餐厅的注册账号 （单店使用手机号注册）
        /// </summary>
        /// <param name="account">手机号</param>
        /// <param name="password">密码</param>
        /// <param name="shopId">餐厅Id</param>
        public void SaveHelperAccount(string account, string password, string shopId)
        {
            using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
            {
                db.BeginTransaction();
                string sql = string.Format(@"delete from wct_helper_cfg ");
                db.Execute(sql);

                sql = "insert into wct_helper_cfg (shopid,username,password,phoneno) values (@0,@1,@2,@3) ";
                // The account value fills both username and phoneno, because single-store
                // registration uses the phone number as the account.
                db.Execute(sql, shopId, account, password, account);
                db.CompleteTransaction();
            }
        }
        #endregion

        #region franchisees
        /// <summary>
        /// 保存门店信息到数据库
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="franchiseesNo"></param>
        /// <param name="phoneno"></param>
        /// <param name="password"></param>
        public void SaveFranchiseesInfoToDB(string shopid, string franchiseesNo,
                                   string phoneno, string password)
        {
        }

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <returns></returns>
        public List<Franchisees> GetFranchisees()
        {
            return null;
        }
        #endregion
    }        
}
