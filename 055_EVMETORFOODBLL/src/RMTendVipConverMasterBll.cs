/*
 * Handles a t_rm_tend_vip_conver_master sheet tied to a card. It looks up card data and items,
 * saves or deletes item rows for a card, and implements IBaseBll by forwarding to one
 * RMTendVipConverMasterDal. BatchSave, DeleteItem and IsExistsItem catch any DAL exception and
 * throw a new plain Exception with the same message, so callers get only that message, without the
 * original type or stack trace. A second DAL instance goes to the base class through CommDal.
 */
using System;
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class RMTendVipConverMasterBll : BaseSheetBll, IBaseBll
    {

        /// <summary>
        /// Shared by every member of this class; it is separate from the CommDal instance set in
        /// the constructor.
        /// </summary>
        private RMTendVipConverMasterDal _dal = new RMTendVipConverMasterDal();

        public RMTendVipConverMasterBll()
            : base()
        {
            CommDal = new RMTendVipConverMasterDal();
        }

        /// <summary>
        /// 获取商品档案信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetProjectDataByCardId(string cardId)
        {
            return _dal.GetProjectDataByCardId(cardId);
        }

        /// <summary>
        /// 是否存在未审核的服务卡统消单
        /// </summary>
        /// <returns></returns>
        public int CheckNotApprovedSheet(string cardId)
        {
            return _dal.CheckNotApprovedSheet(cardId);            
        }

        /// <summary>
        /// 根据卡ID查询出明细
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetDataBySheetNoCardID(string sheetNo, string cardId)
        {
            // Both sheetNo and cardId go unchanged to the DAL's GetDetailsBySheetNoCardID.
            return _dal.GetDetailsBySheetNoCardID(sheetNo, cardId);
        }

        public void BatchSave(DataTable dt, string card_id, string card_no)
        {
            try
            {
                _dal.BatchSave(dt, card_id, card_no);
            }
            catch (Exception ex)
            {
                // After this rewrap, a caller's catch block for a specific exception type no
                // longer matches; only a catch on Exception sees it, carrying the original
                // Message.
                throw new Exception(ex.Message);
            }
        }

        public void DeleteItem(string item_no, string card_id)
        {
            try
            {
                _dal.DeleteItem(item_no, card_id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public bool IsExistsItem(string item_no)
        {
            try
            {
                // The bool comes straight from the DAL; if the call fails, the same message-only
                // rethrow as in BatchSave applies.
                return _dal.IsExistsItem(item_no);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #region IBaseBll 成员


        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // True for any positive affected count, false for zero or less.
            return _dal.Insert(entity) > 0 ? true : false;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0 ? true : false;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0 ? true : false;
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
            // Every column read here must exist in the row. ori_qty, remain_qty, sale_price and
            // sheet_amt go through the decimal helper, print_num through the int helper, and the
            // rest become text or dates.
            t_rm_tend_vip_conver_master model = new t_rm_tend_vip_conver_master();

            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.card_id = SIString.TryStr(row["card_id"]);
            model.card_no = SIString.TryStr(row["card_no"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.work_date = SIString.TryDateTime(row["work_date"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.confirm_man = SIString.TryStr(row["confirm_man"]);
            model.ori_item_no = SIString.TryStr(row["ori_item_no"]);
            model.ori_qty = SIString.TryDec(row["ori_qty"]);
            model.remain_qty = SIString.TryDec(row["remain_qty"]);
            model.sale_price = SIString.TryDec(row["sale_price"]);
            model.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            model.approve_flag = SIString.TryStr(row["approve_flag"]);
            model.com_flag = SIString.TryStr(row["com_flag"]);
            model.comments = SIString.TryStr(row["comments"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.sale_man_id = SIString.TryStr(row["sale_man_id"]);
            model.print_num = SIString.TryInt(row["print_num"]);
            model.pay_way = SIString.TryStr(row["pay_way"]);
            return model;
        }

        #endregion

        /// <summary>
        /// 根据查询条件获取VIP信息
        /// </summary>
        /// <param name="sqlWhere">查询条件</param>
        /// <returns></returns>
        public DataTable GetVipInfo(string sqlWhere)
        {
            // sqlWhere is handed to the DAL exactly as given; the caller builds the condition
            // text, and nothing here checks or changes it.
            return _dal.GetVipInfo(sqlWhere);
        }

        /// <summary>
        /// 根据VIP客户ID查询
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public DataTable GetTendVipInfo(string card_id)
        {
            // The lookup uses card_id alone; the columns of the returned table are set by the DAL
            // query.
            return _dal.GetTendVipInfo(card_id);
        }
    }
}
