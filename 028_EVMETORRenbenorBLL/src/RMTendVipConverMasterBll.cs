/*
 * Business layer for card-bound sheets. On top of the inherited sheet operations that go through
 * CommDal, it offers card-keyed queries, a count of pending sheets, batch saving of a DataTable
 * for a card, item deletion and an item-existence check. These calls forward to a separate
 * RMTendVipConverMasterDal held in _dal. BatchSave, DeleteItem and IsExistsItem rethrow DAL
 * failures as a plain Exception. The IBaseBll members also use _dal, and DataRowToIEntity maps a
 * row onto t_rm_tend_vip_conver_master for the base GetEntity.
 */
using System;
using System.Linq;
using EVMETOR.Renbenor.Model;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL {
    public class RMTendVipConverMasterBll : BaseSheetBll, IBaseBll {
        /// <summary>
        /// Used by the custom methods and the IBaseBll members; CommDal gets a distinct object of
        /// the same type in the constructor.
        /// </summary>
        private RMTendVipConverMasterDal _dal = new RMTendVipConverMasterDal();
        public RMTendVipConverMasterBll() {
            // Must be set here because BaseSheetBll dereferences CommDal without a null check.
            this.CommDal = new RMTendVipConverMasterDal();
        }

        #region 自定义方法
        /// <summary>
        /// 冲值积分查询
        /// * 冲值表与会员表关联
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <returns></returns>
        public DataTable GetVipInfo(string sqlWhere)
        {
            // The where text is handed to the DAL unchanged; its required form is set there.
            return _dal.GetVipInfo(sqlWhere);
        }
        public DataTable GetTendVipInfo(string card_id)
        {
            return _dal.GetTendVipInfo(card_id);
        }
        /// <summary>
        /// 获取明细数据
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetProjectDataByCardId(string cardId) {
            // Takes a card id rather than a sheet number, so the rows can span every sheet for
            // that card.
            return _dal.GetProjectDataByCardId(cardId);
        }

        /// <summary>
        /// 检查是否存在尚未结单的单据
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public int CheckNotApprovedSheet(string cardId) {
            // Returns the DAL's integer as is, with no conversion to a yes-or-no answer here.
            return _dal.CheckNotApprovedSheet(cardId);
        }

        /// <summary>
        /// 按单据编号和卡号查询明细
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetDataBySheetNoCardID(string sheetNo,string cardId) {
            // Narrows the detail query to rows matching both the sheet number and the card.
            return _dal.GetDetailsBySheetNoCardID(sheetNo, cardId);
        }

        /// <summary>
        /// 批量保存
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="card_id"></param>
        /// <param name="card_no"></param>
        public void BatchSave(DataTable dt, string card_id,string card_no) {
            try {
                // The whole table is passed with the card id and card number, so every row is
                // saved under that one card.
                _dal.BatchSave(dt, card_id,  card_no);
            }
            catch (Exception ex) {
                // Only the message survives the rethrow; the original type, stack trace and inner
                // exception are dropped, so callers can catch nothing more specific than
                // Exception.
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="item_no"></param>
        /// <param name="card_id"></param>
        public void DeleteItem(string item_no,string card_id) {
            try {
                // Removes the item only in the context of the given card, and wraps failures the
                // same way as BatchSave.
                _dal.DeleteItem(item_no, card_id);
            }
            catch (Exception ex) {
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// 是否已经存在商品
        /// </summary>
        /// <returns></returns>
        public bool IsExistsItem(string item_no) {
            try {
                // Checks by item number alone, with no card or sheet filter.
                return _dal.IsExistsItem(item_no);
            }
            catch (Exception ex) {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region IBaseBll 成员

        public bool Exists(IEntity entity) {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity) {
            // True only when the DAL returns a positive number; Update and Delete below follow the
            // same rule.
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity) {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity) {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms) {
            return _dal.Select(listParms);
        }

        public DataTable Select() {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row) {
            // Each column read below must be present in the row, or the DataRow indexer throws
            // ArgumentException. ori_qty, remain_qty, sale_price and sheet_amt are read as
            // decimals, print_num as an int, the two dates as date-times, and the rest as strings.
            t_rm_tend_vip_conver_master entity = new t_rm_tend_vip_conver_master();
            entity.sheet_no = SIString.TryStr(row["sheet_no"]);
            entity.card_id = SIString.TryStr(row["card_id"]);
            entity.card_no = SIString.TryStr(row["card_no"]);
            entity.oper_date = SIString.TryDateTime(row["oper_date"]);
            entity.work_date = SIString.TryDateTime(row["work_date"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.confirm_man = SIString.TryStr(row["confirm_man"]);
            entity.ori_item_no = SIString.TryStr(row["ori_item_no"]);
            entity.ori_qty = SIString.TryDec(row["ori_qty"]);
            entity.remain_qty = SIString.TryDec(row["remain_qty"]);
            entity.sale_price = SIString.TryDec(row["sale_price"]);
            entity.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            entity.approve_flag = SIString.TryStr(row["approve_flag"]);
            entity.com_flag = SIString.TryStr(row["com_flag"]);
            entity.comments = SIString.TryStr(row["comments"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.sale_man_id = SIString.TryStr(row["sale_man_id"]);
            entity.print_num = SIString.TryInt(row["print_num"]);
            return entity;
        }

        #endregion
    }
}
