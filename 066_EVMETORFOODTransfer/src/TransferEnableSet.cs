/*
 * Runs two housekeeping routines on sale.db in the application startup folder, each switched on by
 * an AppInfo setting. DeleteRenbenorData removes rows already marked uploaded (up_flag 'Y') that
 * are older than a configured number of days from three tables, sending all three deletes as one
 * batch. BacData keeps a folder of daily zip copies of the database: it deletes copies whose
 * file-name date is more than 30 days old, then creates today's copy if there is none. The two
 * methods share no state and may be called in either order, and both catch and discard exceptions,
 * so callers see no failure.
 */
using System;
using ZipHelper = EVMETOR.Middleware.Utils.ZipHelper;
using System.Collections.Generic;
using System.Text;

using System.IO;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Globalization;

using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;

namespace EVMETOR.FOOD.Transfer
{
    /// <summary>
    /// 上传下载相关处理
    /// </summary>
    public class TransferEnableSet
    {
        /// <summary>
        /// 删除销售库的流水的备份数据
        /// </summary>
        public void DeleteRenbenorData()
        {
            if (!AppInfo.TransferEnableBacDel.Equals("1") ||
                AppInfo.TransferEnableBacDelDays <= 0)
            {
                return;
            }

            string saleDBFile = Path.Combine(Application.StartupPath, "sale.db");
            string connectStr = string.Format("Data Source={0};Emulator=True;Encoding=UTF8;", saleDBFile);

            SqliteHelper db = new SqliteHelper();
            db.ConnectString = connectStr;

            int days = Convert.ToInt32(AppInfo.TransferEnableBacDelDays);
            // The cutoff is midnight at the start of the day, days ago. With days 7, at 15:00 on
            // the 10th, rows dated before 00:00 on the 3rd are deleted, so rows from the 3rd
            // itself are kept.
            DateTime date = DateTime.Now.AddDays(-days).Date;

            List<SqlLiteTranParm> tranList = new List<SqlLiteTranParm>();

            SqlLiteTranParm tran = new SqlLiteTranParm();
            tran.CommandText = "delete from t_rm_saleflow where up_flag = 'Y' and  oper_date < @operData";
            tran.SqlParam = new List<SQLiteParameter>();
            tran.SqlParam.Add(new SQLiteParameter("@operData", date));
            tranList.Add(tran);

            tran = new SqlLiteTranParm();
            tran.CommandText = "delete from t_rm_payflow where up_flag = 'Y' and  oper_date < @operData";
            tran.SqlParam = new List<SQLiteParameter>();
            tran.SqlParam.Add(new SQLiteParameter("@operData", date));
            tranList.Add(tran);

            tran = new SqlLiteTranParm();
            // This table's date column is ope_date, not oper_date, while the parameter name stays
            // @operData.
            tran.CommandText = "delete from t_rm_vip_acclist where up_flag = 'Y' and  ope_date < @operData";
            tran.SqlParam = new List<SQLiteParameter>();
            tran.SqlParam.Add(new SQLiteParameter("@operData", date));
            tranList.Add(tran);

            try
            {
                db.ExecBatchSql(tranList);
            }
            catch(Exception)
            {
            }
        }


        /// <summary>
        /// 备份销售数据库
        /// </summary>
        public void BacData()
        {
            if (!AppInfo.TransferEnableBackup.Equals("1"))
            {
                return;
            }

            string bacDir = Application.StartupPath + "\\RenbenorSaleData";

            if (!Directory.Exists(bacDir))
            {
                Directory.CreateDirectory(bacDir);
            }

            string[] fileNames = Directory.GetFiles(bacDir,"*.zip");
            if (fileNames != null && fileNames.Length > 0)
            {
                // One try covers the whole loop, so a failed delete stops it and any later old
                // files wait for the next call.
                try
                {
                    foreach (string filePath in fileNames)
                    {
                        // File names must be yyyyMMdd_sale.zip; a zip named any other way is
                        // skipped and left in place.
                        DateTime createTime;
                        if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(filePath).Replace("_sale",""),"yyyyMMdd", DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None, out createTime))
                        {
                            continue;
                        }
                        // The age check uses the current time, not today's date. At 10:00 on the
                        // 31st the cutoff is 10:00 on the 1st, so a file named for the 1st (parsed
                        // as midnight) is deleted. This 30-day limit is fixed and does not use
                        // TransferEnableBacDelDays.
                        if (createTime < DateTime.Now.AddDays(-30))
                        {
                            File.Delete(filePath);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // The name matches the yyyyMMdd_sale format parsed above, so today's file can be aged
            // out by a later call.
            string bacFileName = DateTime.Now.ToString("yyyyMMdd") + "_sale.zip";
            bacFileName = Path.Combine(bacDir, bacFileName);

            try
            {
                // Only one backup is made per day. Once today's zip exists, later calls return
                // early, so changes to sale.db later that day are not copied.
                if (File.Exists(bacFileName))
                {
                    return;
                }
                string saleDBFile = Path.Combine(Application.StartupPath, "sale.db");

                if (!File.Exists(saleDBFile))
                {
                    return;
                }

                ZipHelper zip = new ZipHelper();
                zip.ZipFile(saleDBFile, bacFileName,string.Empty);
            }
            catch (Exception)
            {
            }

        }

    }

}
