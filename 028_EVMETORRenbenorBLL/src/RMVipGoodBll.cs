/*
 * Business-layer object for points-exchange gift records. Besides the IBaseBll members, it
 * forwards several gift queries and updates to one RMVipGoodDal instance and adds no logic of its
 * own. Those calls are keyed by item, branch, member and date range. Date bounds travel as strings
 * and are interpreted only in the data layer. DataRowToIEntity maps a row onto a t_rm_vip_good
 * model.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	public	class  RMVipGoodBll : IBaseBll
	{
        private RMVipGoodDal _dal = new RMVipGoodDal();

        public DataTable GetBindData(ListParams QueryParamsEntity)
        {
            return _dal.GetBindData(QueryParamsEntity);
        }

        /// <summary>
        /// The date bounds are passed as strings; this method neither parses nor checks them.
        /// </summary>
        public void DeleteGift(string item_no, string branch_no, string vg_bdate, string vg_edate)
        {
            try
            {
                _dal.DeleteGift(item_no, branch_no, vg_bdate, vg_edate);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Hands the whole table and the branch to the data layer in one call; nothing here
        /// validates the rows.
        /// </summary>
        public void BatchSave(DataTable dt, string branch_no)
        {
            _dal.BatchSave(dt,branch_no);
        }


        /// <summary>
        /// 小单判断是否在积分兑换时在该门店有适用
        /// </summary>
        public DataTable GetGiftList(decimal ralvibexNum, string branchNo, string gift)
        {
            // ralvibexNum is the points value passed to the query, and gift narrows it further; the
            // filtering is done in the data layer.
            return _dal.GetGiftList(ralvibexNum, branchNo, gift);
        }

        /// <summary>
        /// 取该会员在该门店当期积分兑换内商品的兑换总次数
        /// </summary>
        public int GetGiftNum(string vip_no, string branchNo, string vg_branchNo, string item_no, string startData, string endData)
        {
            // Returns the data layer's count as is; the member, both branch numbers, the item and
            // the date strings pass through untouched.
            return _dal.GetGiftNum(vip_no, branchNo, vg_branchNo, item_no, startData, endData);
        }

        
        #region 待定IBaseBll 接口函数
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A count of zero or less becomes false.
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


        /// <summary>
        /// vg_num and vg_limit_num are read as integers and vg_vip_num as a decimal. Only the two
        /// date conversions get an extra argument, DateTime.Now, which is read anew on every call.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_rm_vip_good model = new t_rm_vip_good();
            model.vg_no = row["vg_no"].TryStr();
            model.vg_num = row["vg_num"].TryInt();
            model.vg_vip_num = row["vg_vip_num"].TryDec();
            model.vg_bdate = row["vg_bdate"].TryDateTime(DateTime.Now);
            model.vg_edate = row["vg_edate"].TryDateTime(DateTime.Now);
            model.vg_branch_no = row["vg_branch_no"].TryStr();
            model.vg_limit_num = row["vg_limit_num"].TryInt();
            return model;
        }

        #endregion
	}
}
