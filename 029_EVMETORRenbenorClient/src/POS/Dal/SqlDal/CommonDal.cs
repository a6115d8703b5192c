/*
 * Issues sequential document numbers made of flag, branch, yyMMdd and a four-digit counter,
 * keeping the last issued counter for each flag and branch in t_sys_sheetno_flow. GetSheetNo reads
 * that counter row and decides whether today's counter continues, wraps, or restarts from the
 * highest number already stored in the document table. It then writes the new counter back. SqlStr
 * quotes every value spliced into the SQL text, and a shared lock object serializes calls within
 * one process.
 */
using System;

using System.Text;
using System.Data.SqlClient;

using EVMETOR.Renbenor.DAL;


namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    /// <summary>
    /// 公共类
    /// </summary>
    public static class CommonDal
    {
        private static Object LOCKTEMPSHEETNO = new Object();
        /// <summary>
        /// Held for the whole of GetSheetNo so that the read, increment and update of a counter row
        /// are not interleaved by another thread in this process.
        /// </summary>
        private static Object LOCKSHEETNO = new Object();
        private static Object LOCKSALESHEETNO = new Object();

        /// <summary>
        ///获取相应单据类型的单据编号
        /// </summary>
        /// <param name="sheetFlag">sheetFlag</param>
        /// <param name="masterTableName"></param>
        /// <param name="branchNo"></param>
        /// <returns>单据编号</returns>
        public static string GetSheetNo(string sheetFlag, string masterTableName, string branchNo)
        {
            lock (LOCKSHEETNO)
            {

                // Stays empty when sheetFlag is empty, so that case returns an empty string and
                // touches no table.
                string sheetNo = string.Empty;
                int sheetValue = 1;
                StringBuilder strSql = new StringBuilder();

                #region
                if (sheetFlag != "")
                {
                    strSql.Append(" SELECT ");
                    strSql.Append("sheet_value ");
                    strSql.Append(" FROM t_sys_sheetno_flow  ");
                    strSql.Append(" WHERE sheet_id =" + CommonDal.SqlStr(sheetFlag) + " ");
                    strSql.Append(" and branch_no=" + CommonDal.SqlStr(branchNo) + " ");

                    string sql = "";
                    // With no row yet for this flag and branch, a row storing 1 is created and
                    // counter 0001 is handed out, so the stored value matches the counter just
                    // issued.
                    if (DBHelper.GetSingle(strSql.ToString()) == null)
                    {
                        sql = "insert into t_sys_sheetno_flow(sheet_id,branch_no,sheet_value,temp_value,last_time)";
                        sql += "values(" + CommonDal.SqlStr(sheetFlag) + "," + CommonDal.SqlStr(branchNo) + ",'1','0',getdate())";

                        DBHelper.GetSingle(sql.ToString());
                        sheetNo = sheetFlag + branchNo + System.DateTime.Now.ToString("yyMMdd") + "0001";
                    }
                    else
                    {
                        string tempS = DBHelper.GetSingle(strSql.ToString()).ToString();
                        string dd = "";
                        DateTime tempDateTime = DateTime.Now;
                        string tempDate = tempDateTime.ToString("yyyy-MM-dd");
                        // Style 121 cut to char(10) gives yyyy-MM-dd, the same text shape as
                        // tempDate, so the two dates compare as plain strings.
                        string lastTime = DBHelper.GetSingle("SELECT convert(char(10),last_time,121) FROM t_sys_sheetno_flow  WHERE sheet_id =" + CommonDal.SqlStr(sheetFlag) + " and branch_no=" + CommonDal.SqlStr(branchNo) + "").ToString();
                        if (tempDate == lastTime)//两个日期是否相同
                        {
                            // On the same day the stored value plus one is issued. For example, a
                            // stored 5 gives suffix 0006 and stores 6, while a stored 0 is treated
                            // as 1 and gives 0002.
                            sheetValue = int.Parse(tempS);
                            if (sheetValue == 0)
                            {
                                sheetValue = 1;
                            }
                            if (sheetValue < 9999)
                            {
                                dd = "Update t_sys_sheetno_flow set sheet_value = " + (sheetValue + 1).ToString() + ",last_time=getdate() WHERE sheet_id =" + CommonDal.SqlStr(sheetFlag) + "and branch_no=" + CommonDal.SqlStr(branchNo) + "";
                                tempS = (sheetValue + 1).ToString();
                            }
                            else
                            {
                                // After 9999 the counter wraps back to 0001 instead of growing to
                                // five digits.
                                dd = "Update t_sys_sheetno_flow set sheet_value = 1,last_time=getdate() WHERE sheet_id =" + CommonDal.SqlStr(sheetFlag) + "and branch_no=" + CommonDal.SqlStr(branchNo) + "";
                                tempS = "1";
                            }
                            sheetNo = sheetFlag + branchNo + System.DateTime.Now.ToString("yyMMdd") + tempS.PadLeft(4, '0');
                        }
                        else
                        {
                            // On a new day numbering starts at 0001, unless that number is already
                            // present in the table holding the documents.
                            string tbName = masterTableName;
                            sheetNo = sheetFlag + branchNo + System.DateTime.Now.ToString("yyMMdd") + "0001";
                            string tempSheetNoColumnName = "sheet_no";//单据编号
                            // PS documents keep their number in plan_no, and PT numbers are read
                            // from flow_no of t_rm_saleflow instead of masterTableName.
                            if (sheetFlag == "PS")
                            {
                                //修改盘点栏位名称
                                tempSheetNoColumnName = "plan_no";//单据编号
                            }
                            else if (sheetFlag == "PT")
                            {
                                tbName = "t_rm_saleflow";
                                tempSheetNoColumnName = "flow_no";//单据编号
                            }
                            string sql1 = "select count(1) from " + tbName + " where " + tempSheetNoColumnName + "=" + CommonDal.SqlStr(sheetNo) + "";
                            if (DBHelper.Exists(sql1))
                            {
                                // Takes the highest number with today's prefix and continues after
                                // it. For example, a highest suffix of 0012 yields 0013, which is
                                // also stored as the counter. The string max works because
                                // suffixes share the same zero-padded width.
                                string tempSql1 = "select max(" + tempSheetNoColumnName + ") from " + tbName + " where " + tempSheetNoColumnName + " like'" + (sheetFlag + branchNo + System.DateTime.Now.ToString("yyMMdd")).Replace("'", "''") + "%'";
                                string maxsheetNo = DBHelper.GetSingle(tempSql1).ToString().Trim();
                                int maxsheetNoValue = int.Parse(maxsheetNo.Substring((sheetFlag + branchNo + System.DateTime.Now.ToString("yyMMdd")).Length)) + 1;
                                sheetNo = sheetFlag + branchNo + System.DateTime.Now.ToString("yyMMdd") + maxsheetNoValue.ToString().PadLeft(4, '0');
                                dd = "Update t_sys_sheetno_flow set sheet_value = '" + (maxsheetNoValue) + "',last_time=getdate() WHERE sheet_id =" + CommonDal.SqlStr(sheetFlag) + "and branch_no=" + CommonDal.SqlStr(branchNo) + "";
                            }
                            else
                            {
                                dd = "Update t_sys_sheetno_flow set sheet_value = 1,last_time=getdate() WHERE sheet_id =" + CommonDal.SqlStr(sheetFlag) + "and branch_no=" + CommonDal.SqlStr(branchNo) + "";
                            }
                        }
                        // Every path that reaches this line has set dd, so the counter row is
                        // written once per call, after the number has been chosen.
                        DBHelper.ExecuteSql(dd, new SqlParameter[0]);
                    }
                }
                #endregion
                return sheetNo;
            }
        }

        /// <summary>
        /// Wraps a value as a T-SQL string literal and doubles embedded quotes, so a'b becomes
        /// 'a''b'. A null value becomes the empty literal ''.
        /// </summary>
        private static string SqlStr(string str)
        {
            if (str == null)
            {
                return "''";
            }
            return "'" + str.Replace("'", "''") + "'";
        }
    }
}
