/*
 * Business-layer wrapper for base code records. GetData asks the data layer for the codes of one
 * code type. The IBaseBll members pass entities and list parameters straight to one BDBaseCodeDal
 * instance and return its results. DataRowToIEntity turns a result row back into a t_bd_base_code.
 * Nothing here caches or validates; every call goes straight to the data layer.
 */
using System.Linq;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using System.Data;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.Renbenor.BLL
{
    ///<summary>
    ///从Model-BD-BaseCode 生成
    ///</summary>
    public class BDBaseCodeBll : IBaseBll
    {
        /// <summary>
        /// Single data-access instance, created with the object and shared by every method of this
        /// class.
        /// </summary>
        private BDBaseCodeDal _dal = new BDBaseCodeDal();

        #region 常用方法

        /// <summary>
        /// 根据代码类型编号获取代码集合
        /// </summary>
        /// <param name="type_no">代码类型编号</param>
        /// <returns></returns>
        public DataTable GetData(string type_no)
        {            
            return _dal.GetData(type_no);
        }

        #endregion
        #region Interface 接口实现

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// Insert, Update and Delete each turn the number returned by the DAL into a bool: any
        /// value above zero is true, and zero or a negative value is false.
        /// </summary>
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {            
            return _dal.Update(entity) > 0;
        }
      
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // The row must carry all six columns read below, because indexing a DataRow by a
            // column name its table lacks throws ArgumentException.
            t_bd_base_code Model = new t_bd_base_code();

            Model.type_no = SIString.TryStr(row["type_no"]);
            Model.code_id = SIString.TryStr(row["code_id"]);
            Model.code_name = SIString.TryStr(row["code_name"]);
            Model.english_name = SIString.TryStr(row["english_name"]);
            Model.code_type = SIString.TryStr(row["code_type"]);
            Model.memo = SIString.TryStr(row["memo"]);

            return Model;
        }

        #endregion
    }
}
