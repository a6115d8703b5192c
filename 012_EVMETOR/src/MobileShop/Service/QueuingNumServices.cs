/*
 * Serves the mobile shop's remote queuing features by sending each request to one WebQueueProxy
 * and turning its SQLResult into an APIResult. A non-empty ErrMessage gives State false with that
 * message, and calls that return a bool also fail when Data is false. Query results are reshaped:
 * queue entries are sorted by operation time and projected into anonymous objects, and table-type
 * rows are mapped to TableTypeModel. A database helper created in the constructor backs the
 * private SQL that reads today's waiting numbers and marks numbers as alerted. The public queue
 * methods run their bodies through the base class's ExecuteCommand.
 */
using Microsoft.Common;
using MobileShop.Service;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using WebService.Common;
using EVMETOR.MobileShop.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;

namespace MobileShop.Service
{
    /// <summary>
    /// Holds one proxy and one database helper per instance, both set when the instance is built,
    /// so no method needs separate setup.
    /// </summary>
    public class QueuingNumServices : BaseMobileShopService, IQueuingNumServices
    {
        /// <summary>
        /// Created by DataProviderFactory in the constructor; within this class it runs the SQL in
        /// GetWaitNumTable and UpdateFoodNoAlertStatus.
        /// </summary>
        protected MobileShop.Common.IDatabaseHelper _dbHelper;
        /// <summary>
        /// Every remote call in this class goes through this single proxy instance.
        /// </summary>
        private WebQueueProxy m_webQueueProxy = new WebQueueProxy();

        public QueuingNumServices()
        {
            _dbHelper = MobileShop.Common.DataProviderFactory.CreateDataProvider();
        }

        #region 远程排队
        /// <summary>
        /// Returns one table type's queue as anonymous objects. Data is set to the empty list
        /// first, so it is a list and not null even when the call fails.
        /// </summary>
        public APIResult QuerQueuingList(string uuid, string tableType)
        {
            return ExecuteCommand(() =>
            {
                var result = new APIResult();

                if (string.IsNullOrEmpty(tableType))
                {
                    // A null or empty table type is sent to the proxy as "%" rather than as an
                    // empty value.
                    tableType = "%";
                }

                SQLResult<List<IpadQueueData>> list = m_webQueueProxy.QuerQueuingList(uuid, tableType);

                List<object> webdata = new List<object>();
                result.Data = webdata;
                // A non-empty ErrMessage ends the call with State false, the proxy's message as
                // Msg and the empty list as Data.
                if (!string.IsNullOrEmpty(list.ErrMessage))
                {
                    result.State = false;
                    result.Msg = list.ErrMessage;
                    return result;
                }
                // Sorts ascending by dt_operdate so the earliest number comes first; for example,
                // entries taken at 10:05 and 09:50 come out as 09:50, then 10:05.
                var resultdata = list.Data.OrderBy(x => x.dt_operdate).ToList();

                if (resultdata != null)
                {
                    // Logs how many entries came back before they are reshaped.
                    GLog.WriteLocalOperLog(resultdata.Count.ToString());
                    foreach (var item in resultdata)
                    {
                        // A null phone becomes an empty string, and a null int_call becomes its
                        // value type's default before ToString. flowId, pernon and operDate are
                        // also turned into strings.
                        var t = new
                        {
                            flowId = item.int_flowid.ToString(),
                            cellNo = item.int_number,
                            phone = item.vch_tel == null ? "" : item.vch_tel,
                            pernon = item.int_person.ToString(),
                            operDate = item.dt_operdate.ToString(),
                            queue = item.ch_queue,
                            isCall = item.int_call.GetValueOrDefault().ToString()
                        };
                        webdata.Add(t);
                    }

                    result.Data = webdata;
                }
                result.State = true;
                result.Msg = "";
                return result;
            });
        }

        /// <summary>
        /// Only ErrMessage decides failure here; on success Data is the string the proxy returned,
        /// with the fixed message 取号成功!.
        /// </summary>
        public APIResult TakeQueuing(string uuid, string phone, string memberNo,string presonNum)
        {
            return ExecuteCommand(() =>
            {
                SQLResult<string> resultData = m_webQueueProxy.TakeQueuing(uuid, phone, memberNo, presonNum);
                if (!string.IsNullOrEmpty(resultData.ErrMessage))
                {
                    return new APIResult { State = false, Msg = resultData.ErrMessage };
                }
                else
                { 
                    return new APIResult { State = true, Data = resultData.Data, Msg = "取号成功!" }; 
                }
            });
        }

        /// <summary>
        /// Fails when the proxy returns false or sets any error message; a false result with no
        /// message gives State false with the proxy's null or empty ErrMessage as Msg.
        /// </summary>
        public APIResult CallQueuing(string uuid, string tableType, string cellNo)
        {
            return ExecuteCommand(() =>
            {
                SQLResult<bool> resultData = m_webQueueProxy.CallQueuing(uuid, tableType, cellNo);
                if (!resultData.Data || !string.IsNullOrEmpty(resultData.ErrMessage))
                {
                    return new APIResult { State = false, Msg = resultData.ErrMessage };
                }
                else
                {
                    return new APIResult { State = true, Msg = "叫号成功!" };
                }
            });
        }

        /// <summary>
        /// Opens a table for a queued number using the same rule as CallQueuing: success needs Data
        /// true and no ErrMessage. The party size and operator are passed through unchanged.
        /// </summary>
        public APIResult OpernTableToQueuing(string uuid, string cellNo, string tableNo, int presonNum, string operId)
        {
            return ExecuteCommand(() =>
            {
                SQLResult<bool> resultData = m_webQueueProxy.OpernTableToQueuing(uuid, cellNo, tableNo,presonNum,operId);
                if (!resultData.Data || !string.IsNullOrEmpty(resultData.ErrMessage))
                {
                    return new APIResult { State = false, Msg = resultData.ErrMessage };
                }
                else
                {
                    return new APIResult { State = true, Msg = "开台成功!" };
                }
            });


        }

        /// <summary>
        /// Same rule as CallQueuing, passing only the uuid and the queued number.
        /// </summary>
        public APIResult PassQueuing(string uuid, string cellNo)
        {
            return ExecuteCommand(() =>
            {
                SQLResult<bool> resultData = m_webQueueProxy.PassQueuing(uuid, cellNo);
                if (!resultData.Data || !string.IsNullOrEmpty(resultData.ErrMessage))
                {
                    return new APIResult { State = false, Msg = resultData.ErrMessage };
                }
                else
                {
                    return new APIResult { State = true, Msg = "开台成功!" };
                }
            });
        }

   

        /// <summary>
        /// Reads today's rows for one table type with ch_state '0' and HasAlert '0', oldest first.
        /// The lower time bound is DateTime.Now formatted as yyyy-MM-dd followed by 00:00:00, so it
        /// is midnight of the local current day.
        /// </summary>
        private DataTable GetWaitNumTable(string typeTable)
        {
            // Single quotes in the type are doubled so the value stays inside its SQL literal, and
            // a null type becomes an empty string.
            string sql = string.Format(@"select * From t_bt_wct_queuing_num where dt_operdate>='{0} 00:00:00' and ch_state='0' and HasAlert = '0' and ch_tableType='{1}' order by dt_operdate asc", DateTime.Now.ToString("yyyy-MM-dd"), (typeTable ?? "").Replace("'", "''"));
            return _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
        }

        /// <summary>
        /// Maps each row of the proxy's DataTable to a model, and ch_typeno fills both TableTypeNo
        /// and GoodsNoTitle. queuNum, int_person1 and int_person2 are parsed with Convert.ToInt32,
        /// so a non-numeric or DBNull value (whose ToString is empty) throws. This method has no
        /// ExecuteCommand around it.
        /// </summary>
        public List<TableTypeModel> GetTableType()
        {
            List<TableTypeModel> lstModel = new List<TableTypeModel>();
            var reseultt = m_webQueueProxy.GetTableType();

            foreach (DataRow item in reseultt.Data.Rows)
            {
                lstModel.Add(new TableTypeModel()
                {
                    TableTypeName = item["vch_name"].ToString(),
                    TableTypeNo = item["ch_typeno"].ToString(),
                    TableTypeQueuingCount = Convert.ToInt32(item["queuNum"].ToString()),
                    GoodsNoTitle = item["ch_typeno"].ToString(),
                    MinPreson = Convert.ToInt32(item["int_person1"].ToString()),
                    MaxPreson = Convert.ToInt32(item["int_person2"].ToString())
                });
            }
            return lstModel;
        }

        /// <summary>
        /// 更新提醒状态为 已提醒
        /// </summary>
        /// <param name="dicList">单前品收现号列表</param>
        /// <returns></returns>
        public bool UpdateFoodNoAlertStatus(List<Dictionary<string, string>> dicList)
        {
            // Any exception, including one from ExecuteNonQuery, is caught and reported as false.
            try
            {
                #region 业务逻辑
                // Each SQL text is a dictionary key with a null parameter array. Two items with
                // the same type, number and mobile produce the same key, so Dictionary.Add throws
                // and the catch returns false.
                Dictionary<string, DbParameter[]> dic = new Dictionary<string, DbParameter[]>();

                string sql = "";
                string mobile = "";
                string danQianGoodsNo = "";
                string tableType = "";
                //当前已返厨未提醒的所有取菜号(写入数据库)
                foreach (var item in dicList)
                {
                    // A missing key leaves its out variable null, which the Replace step turns
                    // into an empty string, so the WHERE clause then compares that column with ''.
                    item.TryGetValue("danQianGoodsNo", out danQianGoodsNo);
                    item.TryGetValue("Mobile", out mobile);
                    item.TryGetValue("tableType", out tableType);

                    sql = string.Format(@" update t_bt_wct_queuing_num 
                                                  set HasAlert='1'
                                                where ch_tableType='{0}' and ch_getfoodno='{1}' and ch_mobile='{2}'  ", (tableType ?? "").Replace("'", "''"), (danQianGoodsNo ?? "").Replace("'", "''"), (mobile ?? "").Replace("'", "''"));
                    dic.Add(sql, null);
                }

                // An empty input list sends nothing to the database and returns true.
                if ((dic != null && dic.Count > 0))
                {
                    // All statements are handed to ExecuteNonQuery in one call, and its bool
                    // becomes the result.
                    return _dbHelper.ExecuteNonQuery(dic);
                }

                return true;
                #endregion
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs in a background task that reads today's waiting rows for the type. It pushes the
        /// collected list as JSON through NORVANIXHelper.WctPushPaiHaoInfo only when that list is
        /// non-empty, and marks the entries alerted only when the push returns "Y". Exceptions
        /// inside the task are caught and dropped.
        /// </summary>
        private void WebCell(string tableType, string cellNo)
        {
            Task task = new Task(() =>
            {
                try
                {
                    DataTable dtNeedCellList = GetWaitNumTable(tableType);
                    if (dtNeedCellList != null && dtNeedCellList.Rows.Count > 0)
                    {
                        List<Dictionary<string, string>> lstORder = new List<Dictionary<string, string>>();
                        foreach (var item in dtNeedCellList.Rows)
                        {
                            DataRow dr = (DataRow)item;
                        }
                        //调用方法发消息提醒            
                        if (lstORder != null && lstORder.Count > 0 && NORVANIXHelper.WctPushPaiHaoInfo(JsonConvert.SerializeObject(lstORder)).Equals("Y"))
                        {
                            //更新数据库已提醒状态
                            UpdateFoodNoAlertStatus(lstORder);
                        }
                    }
                }
                catch (Exception)
                {

                }
            });
            // The task is started and not awaited, so the caller returns before the query or push
            // finishes and never sees their outcome.
            task.Start();
        }

        /// <summary>
        /// Prints a queue number remotely. Only ErrMessage decides failure, and on success the
        /// proxy's object result is returned as Data.
        /// </summary>
        public APIResult PrintNo(string quequeno)
        {
            return ExecuteCommand(() =>
            {
                SQLResult<object> printResult = m_webQueueProxy.PrintNo(quequeno);
                if (!string.IsNullOrEmpty(printResult.ErrMessage))
                {
                    return new APIResult { State = false, Msg = printResult.ErrMessage };
                }
                else
                {
                    return new APIResult { State = true, Data = printResult.Data };
                }

            });
        }

        /// <summary>
        /// Returns true only when SettingConfig.bin exists in the application startup folder and
        /// its text, read with Encoding.Default, is non-empty. The text itself is not kept, and any
        /// exception is logged and gives false.
        /// </summary>
        private bool InitConfig()
        {
            try
            {
                string configFilePath = System.Windows.Forms.Application.StartupPath + @"\SettingConfig.bin";
                if (File.Exists(configFilePath))
                {
                    string str = string.Empty;
                    using (StreamReader reader = new StreamReader(configFilePath, Encoding.Default))
                    {
                        str = reader.ReadToEnd().ToString();
                        reader.Close();
                    }
                    if (string.IsNullOrEmpty(str))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                GLog.WriteLocalOperLog("初始化参数设置：" + e.ToString());
                return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Plain data holder filled by GetTableType; that method does not set TableTypePreson.
    /// </summary>
    public class TableTypeModel
    {
        public string TableTypeName { get; set; }
        public string TableTypeNo { get; set; }
        public string TableTypePreson { get; set; }

        /// <summary>
        /// Minimum and maximum party size, parsed from the int_person1 and int_person2 columns.
        /// </summary>
        public int MinPreson { get; set; }
        public int MaxPreson { get; set; }
        public int TableTypeQueuingCount { get; set; }
        public string GoodsNoTitle { get; set; }

    }
}
