/*
 * Records feature clicks in a local PostgreSQL table and later sends aggregated click counts to a
 * server. SaveProductClick inserts one row per click with upload flag 'N'. It does so only for
 * client types "1" or "2", when an operator is logged in, and when the func_id appears in the
 * cached range list. ProductUpload groups unsent rows up to a snapshot time into hit counts and
 * passes them to the service. It then flags those rows 'Y' and purges old ones. Both methods log
 * exceptions and swallow them.
 */
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.DataTransfer;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Models.Sys;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Middleware.Services;
using Npgsql;

namespace EVMETOR.Client.Common.Business
{
    public class ProductUploadService
    {
        public static List<UploadRangeModel> _dtUplpadRange = null;
        public static int SaveProductClick(String func_id ,String func_name)
        {
           

            if (ClientConfig.Current.ClientType != "1" && ClientConfig.Current.ClientType != "2") //非本地机
            {
                return 0 ;
            }

            if (Singleton<OperatorModel>.Instance == null)
            {
                return 0 ;
            }
            try
            {
                PGSqlHelper sqlHelper = new PGSqlHelper(EVMETOR.Middleware.GlobalConfig.Current.PGSQLConnectionStrings);

                // The range table is read only while the static cache is null. An empty list stays
                // cached and is never re-read, so every later click returns 0. A null result is
                // queried again on the next click.
                if (_dtUplpadRange == null) {
                    _dtUplpadRange = sqlHelper.ExecuteQueryAsListWithMapper<UploadRangeModel>("select * from t_sys_custfunc_range ", CommandType.Text)?.ToList<UploadRangeModel>() ;
                }
              
                if (_dtUplpadRange == null || _dtUplpadRange.Count == 0) {
                    return 0 ;
                }

                // The first entry with a matching func_id is used. An unknown func_id records
                // nothing and returns 0.
                UploadRangeModel range = _dtUplpadRange.Find(x => x.func_id == func_id) ;
                if (range == null) {
                    return 0 ;
                }

                // dt_update and dt_operdate both get this same local timestamp text. The upload's
                // dt_operdate cutoff and the purge's dt_update cutoff are therefore compared
                // against the click time.
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string delSql = " insert into t_sys_custfunc (dog_id,product_id,func_id ,func_name ,hit_count ,ch_upflag ,dt_update , vch_operid,dt_operdate ,vch_memo )" +
                                    $@"values (@dog_id,'isscyms3',@func_id,@func_name,1,'N','{now}',@vch_operid,'{now}','')";

                DbParameter[] parameters = new DbParameter[]
                {
                    new NpgsqlParameter("@dog_id", ClientConfig.Current.LockNo ?? string.Empty),
                    new NpgsqlParameter("@func_id", func_id ?? string.Empty),
                    new NpgsqlParameter("@func_name", func_name ?? string.Empty),
                    new NpgsqlParameter("@vch_operid", Singleton<OperatorModel>.Instance.VchOperID ?? string.Empty)
                };

                var lRet = sqlHelper.ExecuteNonQuery(delSql, CommandType.Text, parameters); 

                // Returns the helper's result cast to int. Skipped and failed calls also return 0,
                // so callers cannot tell these cases apart.
                return (int)lRet;
            }
            catch (Exception ex)
            {
                Logger.LogUploadproduct("生成Product数据异常：" + ex.ToString());
                return 0;
            }
        }
        public static void ProductUpload()
        {
            if (ClientConfig.Current.ClientType != "1" && ClientConfig.Current.ClientType != "2") //非本地机
            {
                return;
            }

          

            try
            {
                // cNow is taken once, so the select and the later update share one cutoff. Clicks
                // saved after it have a later dt_operdate and stay 'N' for the next run.
                DateTime cNow = DateTime.Now;
                PGSqlHelper sqlHelper = new PGSqlHelper(EVMETOR.Middleware.GlobalConfig.Current.PGSQLConnectionStrings);


                // count(1) per group turns single click rows into hit counts. For example, three
                // 'N' rows with the same dog, product and function become one record with
                // hit_count 3.
                IList<PUploadModel> data = sqlHelper.ExecuteQueryAsList<PUploadModel>(
                    $"\tselect dog_id,product_id,func_id,func_name,count(1) as hit_count from  t_sys_custfunc \r\n\twhere ch_upflag = 'N'  and dt_operdate<= '{cNow.ToString("yyyy-MM-dd HH:mm:ss")}'\r\n\tgroup by dog_id,product_id,func_id,func_name ", CommandType.Text);

                if (data == null || data.Count == 0)
                {
                    Logger.LogUploadproduct("未查询到需要上传的数据");
                    return;
                }


                var reportData = data.ToList<PUploadModel>();
              
                ICommonService service =   EVMETOR.Middleware.ServiceProxy.Create<ICommonService>(ClientConfig.Current.ServerAddress);

                var lRet =    service.UploadHitCount(reportData, ClientConfig.Current.BranchNo);
                 // 调用服务器接口

                Logger.LogUploadproduct("开始回写状态");

                // Marks rows with ch_upflag 'N' and dt_operdate up to cNow as sent,
                // and runs whatever UploadHitCount returned; an exception from the
                // upload skips this and leaves rows unsent for the next run.
                var rertRet = sqlHelper.ExecuteQueryAsSingle($"update t_sys_custfunc set ch_upflag = 'Y',dt_update = '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}' where ch_upflag = 'N' and dt_operdate<= '{cNow.ToString("yyyy-MM-dd HH:mm:ss")}' ", CommandType.Text);


                // Runs after the flag update, so rows just sent are kept until their dt_update is
                // over three days old. Rows with dog_id '00000000' are deleted by age even if
                // never uploaded.
                var del = sqlHelper.ExecuteNonQuery($"delete from t_sys_custfunc where (ch_upflag = 'Y' or dog_id = '00000000') and  dt_update <= '{DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss")}'  ", CommandType.Text);


                return;

             
            }
            catch (Exception ex)
            {
                Logger.LogUploadproduct("上传Product数据异常：" + ex.ToString());
                return;
            }
         
        }
    }
}
