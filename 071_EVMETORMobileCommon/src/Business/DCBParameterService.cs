/*
 * Serves the dish series, type, unit and project lookup lists, and reads and writes the 'DCB' rows
 * of selrofen_sys_parameter. Each method builds one SQL string and runs it through the
 * IDatabaseHelper created in the constructor, and query results are mapped onto the models by the
 * "as" column aliases. SaveParameter turns each item into an upsert statement and runs the whole
 * set in a single ExecuteNonQuery call.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Mobile.Common.ServiceModel;
using EVMETOR.Mobile.Common.Services;
using EVMETOR.Core.Data;
using System.Data.Common;
using EVMETOR.Core;
using Newtonsoft.Json;
using EVMETOR.Mobile.Common;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Mobile.Common.Business
{
    [ProductFlag(ProductCodes.isshsk9)]
    /// <summary>
    /// 回转锅参数管理服务类
    /// </summary>
    public class DCBParameterService : ServiceBase, IDCBParameterService
    {
        private IDatabaseHelper _dbHelper;

        public DCBParameterService()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        #region 菜品处理相关
        public IList<DCBDishSeries> GetDishSeries()
        {
            string strSQL = "select ch_seriesno as SeriesNo,vch_seriesname as SeriesName from  selrofen_bt_dish_series;";
            return _dbHelper.ExecuteQueryAsList<DCBDishSeries>(strSQL);
        }

        public IList<DCBDishType> GetDishTypes()
        {
            string strSQL = "select ch_typeno as TypeNo,vch_typename as TypeName,ch_seriesno as SeriesNo from selrofen_bt_dish_type;";
            return _dbHelper.ExecuteQueryAsList<DCBDishType>(strSQL);
        }

        public IList<DCBDishUnit> GetDishUnits()
        {
            string strSQL = "select ch_unitno as UnitNo,vch_unitname as UnitName from selrofen_bt_dish_unit;";
            return _dbHelper.ExecuteQueryAsList<DCBDishUnit>(strSQL);
        }

        public IList<DCBCPProject> GetProjects()
        {
            string strSQL = "select int_id as ProjectId,vch_name as ProjectName from  selrofen_cp_project;";
            return _dbHelper.ExecuteQueryAsList<DCBCPProject>(strSQL);
        }
        #endregion

        #region 参数维护
        public IList<DCBParameter> GetAllDCBParameters()
        {
            // Only rows whose vch_type is 'DCB' are returned, so a parameter saved with a
            // different VchType does not appear here.
            string strSQL = "select vch_parameter as VchParameter,vch_value as VchValue,vch_explain as VchExplain from  selrofen_sys_parameter where vch_type = 'DCB';";
            return _dbHelper.ExecuteQueryAsList<DCBParameter>(strSQL);
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public bool SaveParameter(IList<DCBParameter> parameters)
        {
            Dictionary<string, DbParameter[]> dicSQL = new Dictionary<string, DbParameter[]>();
            foreach (DCBParameter parameter in parameters)
            {
                // Every item needs a non-null VchParameter, since Equals is called on it directly.
                if (parameter.VchParameter.Equals("system_password"))
                {
                    JObject jsonpwd = new JObject();
                    // The plain value is wrapped in a JSON object under "Password", and the
                    // encrypted result replaces VchValue on the list item, so the encrypted text
                    // is what gets stored.
                    jsonpwd.Add("Password", JToken.FromObject(parameter.VchValue));
                    parameter.VchValue = MobileHelper.EncryptString(jsonpwd);
                }

                // ON CONFLICT needs a unique key on vch_parameter: an existing name has its value,
                // explanation and type overwritten, and a new name is inserted. The SQL text is
                // the dictionary key, so two identical items make Add throw.
                dicSQL.Add(string.Format(@"INSERT INTO selrofen_sys_parameter(vch_parameter,vch_value,vch_explain,vch_type) VALUES('{0}','{1}','{2}','{3}')
                            ON conflict(vch_parameter)  DO UPDATE SET vch_value = '{1}', vch_explain ='{2}',vch_type='{3}'",
                    EscapeSql(parameter.VchParameter), EscapeSql(parameter.VchValue), EscapeSql(parameter.VchExplain), EscapeSql(parameter.VchType)), null);
            }

            return _dbHelper.ExecuteNonQuery(dicSQL);
        }

        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps each value a single SQL literal, e.g. O'Neil becomes
            // O''Neil; null stays null, which string.Format renders as an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

    }
}
