/*
 * Business-layer access to t_sys_plukey records. It covers generic existence checks, writes and
 * queries, plus reading and saving per-branch item key settings, all forwarded to the SYSPlukeyDal
 * in _dal. DataRowToIEntity maps a five-column row to the entity.
 */
using System.Data;
using System.Collections.Generic;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.BLL
{
    public class SYSPlukeyBll : IBaseBll
    {
        private SYSPlukeyDal _dal = new SYSPlukeyDal();

        /// <summary>
        /// 检查该记录是否存在
        /// </summary>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        /// <summary>
        /// 插入一条新录
        /// </summary>
        public bool Insert(IEntity entity)
        {
            // Returns true only when the DAL returns a value above zero; Update and Delete use the
            // same test.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 修改一条录
        /// </summary>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除录
        /// </summary>
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }
        /// <summary>
        /// 查询所有数据
        /// </summary>
        public DataTable Select()
        {
            return _dal.Select();
        }
        /// <summary>
        /// 将数据行转化成对象
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>对象</returns>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_sys_plukey model = new t_sys_plukey();
            // Columns are read by name, so a table lacking any of branch_no, item_no, item_name,
            // plu_key or memo makes the DataRow indexer throw ArgumentException.
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.item_no = SIString.TryStr(row["item_no"]);
            model.item_name = SIString.TryStr(row["item_name"]);
            model.plu_key = SIString.TryStr(row["plu_key"]);
            model.memo = SIString.TryStr(row["memo"]);
            return model;
        }



        /// <summary>
        /// 获取商品按键设置
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns>返回按键对应值（键值，商品编码，商品名称）</returns>
        public DataTable GetItemKey(string branchNo)
        {
            // Returns the DAL's table directly. Unlike RMFunctionBll.GetFuncKey, no dictionary is
            // built and keys are not trimmed or lower-cased.
            return _dal.GetItemKey(branchNo);
        }
        /// <summary>
        /// 保存商品按键设置
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="listKey">商品按键设置</param>
        /// <returns></returns>
        public bool SaveData(string branchNo, List<t_sys_plukey> listKey)
        {
            // Saves the whole list for branchNo in one DAL call and returns the DAL's boolean as
            // is.
            return _dal.SaveData(branchNo, listKey);
        }
    }
}
