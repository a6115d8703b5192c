/*
 * Turns the base code rows for one type number into t_bd_base_code objects. GetCodeList fetches
 * the table through GetCodeData, which always queries GConn.ServerDal, then maps each row with
 * DataRowToIEntity.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 基础类型操作类
    /// </summary>
    public class BaseCodeBll
    {
        /// <summary>
        /// 基础类型集合
        /// </summary>
        /// <param name="typeNo"></param>
        /// <returns></returns>
        public List<t_bd_base_code> GetCodeList(string typeNo)
        {
            // The list keeps the row order of the table the server returns; an empty table gives
            // an empty list, not null.
            DataTable dt = GetCodeData(typeNo);
            List<t_bd_base_code> li = new List<t_bd_base_code>();
            foreach (DataRow row in dt.Rows)
            {
                t_bd_base_code entity = DataRowToIEntity(row);

                li.Add(entity);
            }
            return li;
        }
        /// <summary>
        /// 基础类型
        /// </summary>
        /// <param name="typeNo"></param>
        /// <returns></returns>
        public DataTable GetCodeData(string typeNo)
        {
            // Always goes to the server data layer, with no check of GConn.IsConnectServer.
            return GConn.ServerDal.GetCodeData(typeNo);
        }
        /// <summary>
        /// 数据行转化为实体对像
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>实体</returns>
        public t_bd_base_code DataRowToIEntity(DataRow row)
        {
            // Each of the six columns is read through SIString.TryStr, so the row must contain all
            // of them; indexing a missing column name throws.
            t_bd_base_code entity = new t_bd_base_code()
            {
                type_no = SIString.TryStr(row["type_no"]),
                code_id = SIString.TryStr(row["code_id"]),
                code_name = SIString.TryStr(row["code_name"]),
                english_name = SIString.TryStr(row["english_name"]),
                code_type = SIString.TryStr(row["code_type"]),
                memo = SIString.TryStr(row["memo"]),
            };
            return entity;
        }
    }
}
