/*
 * Reads the base code rows of one type from the server data layer and turns them into
 * t_bd_base_code objects. GetCodeList calls GetCodeData for the raw DataTable and maps each row
 * through DataRowToIEntity, keeping the table's row order. A type with no rows yields an empty
 * list.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class BaseCodeBll
    {
        /// <summary>
        /// 获取编码类型实体
        /// </summary>
        /// <param name="typeNo"></param>
        /// <returns></returns>
        public List<t_bd_base_code> GetCodeList(string typeNo)
        {
            DataTable dt = GetCodeData(typeNo);
            List<t_bd_base_code> retList = new List<t_bd_base_code>();
            t_bd_base_code model;
            // Assumes GetCodeData returns a table rather than null. Zero rows give an empty list.
            foreach (DataRow dr in dt.Rows)
            {
                model = DataRowToIEntity(dr);
                retList.Add(model);
            }
            return retList;
        }

        public DataTable GetCodeData(string typeNo)
        {
            return GConn.ServerDal.GetCodeData(typeNo);
        }

        public t_bd_base_code DataRowToIEntity(DataRow row)
        {
            // Copies six named columns. Each must exist in the row or the DataRow indexer throws,
            // and SIString.TryStr converts each cell to a string.
            t_bd_base_code myObj = new t_bd_base_code();

            myObj.type_no = SIString.TryStr(row["type_no"]);
            myObj.code_id = SIString.TryStr(row["code_id"]);
            myObj.code_name = SIString.TryStr(row["code_name"]);
            myObj.english_name = SIString.TryStr(row["english_name"]);
            myObj.code_type = SIString.TryStr(row["code_type"]);
            myObj.memo = SIString.TryStr(row["memo"]);

            return myObj;
        }
    }
}
